/*
 * Links one approver to one form, with an optional approval date, a nullable status and creation
 * and update times.
 */
namespace AIOffice_Database.AIOffice_Platform;

public partial class FormApproval
{
    public System.Guid FormApprovalId { get; set; }

    public System.Guid FormId { get; set; }

    public System.Guid ApproverId { get; set; }

    public System.DateTime? ApprovalDate { get; set; }

    public string? Modifier { get; set; }

    public string? ModifyId { get; set; }

    public System.DateTime CreateTime { get; set; }

    public System.DateTime UpdateTime { get; set; }

    /// <summary>
    /// Nullable, unlike Form.Status, so an approval row can carry no status at all.
    /// </summary>
    public int? Status { get; set; }

    public virtual CompanyMember Approver { get; set; } = null!;

    public virtual Form Form { get; set; } = null!;
}
