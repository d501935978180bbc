/*
 * A field row shaped like FormItem, but kept as a separate collection of one Form and linked
 * through FormId.
 */
namespace AIOffice_Database.AIOffice_Platform;

public partial class FormSub
{
    public System.Guid FormSubId { get; set; }

    public System.Guid FormId { get; set; }

    public string FieldKey { get; set; } = null!;

    public string FieldLabel { get; set; } = null!;

    public string FieldType { get; set; } = null!;

    public virtual Form Form { get; set; } = null!;
}
