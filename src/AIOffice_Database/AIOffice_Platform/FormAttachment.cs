/*
 * Stores an attached file's name, URL and upload time for the form whose FormId it holds.
 */
namespace AIOffice_Database.AIOffice_Platform;

public partial class FormAttachment
{
    public System.Guid FormAttachmentId { get; set; }

    public System.Guid FormId { get; set; }

    public string FileName { get; set; } = null!;

    public string FileUrl { get; set; } = null!;

    public System.DateTime UploadTime { get; set; }

    public virtual Form Form { get; set; } = null!;
}
