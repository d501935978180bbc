/*
 * Records one file name attached to a document, with audit fields and a deletion flag; DocumentId
 * matches the owning Document's DocumentId.
 */
namespace AIOffice_Database.AIOffice_Platform;

public partial class DocumentFile
{
    public System.Guid DocumentFileId { get; set; }

    public System.Guid DocumentId { get; set; }

    public string FileName { get; set; } = null!;

    public string? Modifier { get; set; }

    public string? ModifyId { get; set; }

    public bool IsDelete { get; set; }

    public System.DateTime CreateTime { get; set; }

    public virtual Document Document { get; set; } = null!;
}
