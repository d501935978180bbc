/*
 * A user's notification row: text content, an integer Type, an optional reference id and link, and
 * read state kept as IsRead beside a nullable ReadTime.
 */
using System;

namespace AIOffice_Database.AIOffice_Platform;

public partial class Notification
{
    public Guid NotificationId { get; set; }

    public string UserId { get; set; } = null!;

    public int Type { get; set; }

    public Guid? RefId { get; set; }

    public string Content { get; set; } = null!;

    public string? Url { get; set; }

    public bool IsRead { get; set; }

    public DateTime? ReadTime { get; set; }

    public DateTime CreateTime { get; set; }
}
