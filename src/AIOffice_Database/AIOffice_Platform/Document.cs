/*
 * Holds a document record with a number, title, integer type and state codes, optional content,
 * audit fields and a deletion flag, tied to a publishing member and a list of files.
 */
using System.Collections.Generic;

namespace AIOffice_Database.AIOffice_Platform;

public partial class Document
{
    public System.Guid DocumentId { get; set; }

    public string? DepartmentName { get; set; }

    public System.Guid PublisherId { get; set; }

    public string? PublisherName { get; set; }

    /// <summary>
    /// Starts as null despite its non-nullable type, so set it before the object is used.
    /// </summary>
    public string No { get; set; } = null!;

    public string Title { get; set; } = null!;

    public int Type { get; set; }

    public int State { get; set; }

    public string? Content { get; set; }

    public string? ModifyId { get; set; }

    public string? Modifier { get; set; }

    public System.DateTime CreateTime { get; set; }

    public System.DateTime UpdateTime { get; set; }

    public bool IsDelete { get; set; }

    public virtual ICollection<DocumentFile> DocumentFile { get; set; } = new List<DocumentFile>();

    public virtual CompanyMember Publisher { get; set; } = null!;
}
