/*
 * Row that pairs a file name with one Announcement. AnnouncementId and the Announcement navigation
 * point to the parent, whose AnnouncementFile collection holds this row.
 */
using System;

namespace AIOffice_Database.AIOffice_Platform;

public partial class AnnouncementFile
{
    public Guid AnnouncementFileId { get; set; }

    public Guid AnnouncementId { get; set; }

    public string? FileName { get; set; }

    public string Modifier { get; set; } = null!;

    public string ModifyId { get; set; } = null!;

    public DateTime CreateTime { get; set; }

    public bool IsDelete { get; set; }

    public virtual Announcement Announcement { get; set; } = null!;
}
