/*
 * Calendar entry owned by the user in the string UserId, with dates and times kept apart as
 * DateOnly and TimeOnly pairs. It holds child CalendarNotification and CalendarUser rows, each of
 * which points back through CalendarId.
 */
using System;
using System.Collections.Generic;

namespace AIOffice_Database.AIOffice_Platform;

public partial class Calendar
{
    public Guid CalendarId { get; set; }

    public string UserId { get; set; } = null!;

    /// <summary>
    /// CalendarTypeId and TimeTypeId are bare integer codes, and no values for them are defined
    /// here.
    /// </summary>
    public int CalendarTypeId { get; set; }

    public string Title { get; set; } = null!;

    public int TimeTypeId { get; set; }

    public DateOnly StartDate { get; set; }

    public DateOnly EndDate { get; set; }

    public TimeOnly StartTime { get; set; }

    public TimeOnly EndTime { get; set; }

    public string Color { get; set; } = null!;

    public string? Location { get; set; }

    public string? Remark { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime UpdateTime { get; set; }

    public bool IsDelete { get; set; }

    public virtual ICollection<CalendarNotification> CalendarNotification { get; set; } = new List<CalendarNotification>();

    public virtual ICollection<CalendarUser> CalendarUser { get; set; } = new List<CalendarUser>();
}
