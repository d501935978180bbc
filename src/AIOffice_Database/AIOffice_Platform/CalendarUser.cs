/*
 * Links one user, by string UserId, to a Calendar through CalendarId.
 */
using System;

namespace AIOffice_Database.AIOffice_Platform;

public partial class CalendarUser
{
    public Guid CalendarUserId { get; set; }

    public Guid CalendarId { get; set; }

    public string UserId { get; set; } = null!;

    public virtual Calendar Calendar { get; set; } = null!;
}
