/*
 * Child row of a Calendar, linked by CalendarId, that carries an integer notification type code
 * and a DateTime.
 */
using System;

namespace AIOffice_Database.AIOffice_Platform;

public partial class CalendarNotification
{
    public Guid CalendarNotificationId { get; set; }

    public Guid CalendarId { get; set; }

    public int NotificationType { get; set; }

    public DateTime NotificationTime { get; set; }

    public virtual Calendar Calendar { get; set; } = null!;
}
