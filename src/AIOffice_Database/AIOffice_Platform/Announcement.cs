/*
 * Announcement row published by a company member: it references a CompanyMember through the
 * Publisher navigation, and that member lists it in its Announcement collection. It also owns
 * AnnouncementFile rows, each of which points back through AnnouncementId.
 */
using System;
using System.Collections.Generic;

namespace AIOffice_Database.AIOffice_Platform;

public partial class Announcement
{
    public Guid AnnouncementId { get; set; }

    public string? DepartmentName { get; set; }

    public Guid PublisherId { get; set; }

    /// <summary>
    /// The null! initializer only silences the nullable warning, so a newly built instance still
    /// holds null here until a value is assigned.
    /// </summary>
    public string PublisherName { get; set; } = null!;

    public string No { get; set; } = null!;

    /// <summary>
    /// AnnouncementType and State are plain integers, and this class defines no meaning for their
    /// values.
    /// </summary>
    public int AnnouncementType { get; set; }

    public string Title { get; set; } = null!;

    public int State { get; set; }

    public DateTime StartDate { get; set; }

    public DateTime? EndDate { get; set; }

    public string Content { get; set; } = null!;

    public string? ModifyId { get; set; }

    public string? Modifier { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime UpdateTime { get; set; }

    public bool IsDelete { get; set; }

    public virtual CompanyMember Publisher { get; set; } = null!;

    public virtual ICollection<AnnouncementFile> AnnouncementFile { get; set; } = new List<AnnouncementFile>();
}
