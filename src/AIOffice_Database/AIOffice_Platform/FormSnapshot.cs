/*
 * Stores a form's department, role, applicant number and name, and approver name as plain text
 * with a creation time, rather than as links to other records.
 */
namespace AIOffice_Database.AIOffice_Platform;

public partial class FormSnapshot
{
    public System.Guid Id { get; set; }

    public System.Guid FormId { get; set; }

    public string? DepartmentName { get; set; }

    public string? RoleName { get; set; }

    public string? ApplicantNo { get; set; }

    public string? ApplicantName { get; set; }

    public string? ApproverName { get; set; }

    public System.DateTime CreateTime { get; set; }

    public virtual Form Form { get; set; } = null!;
}
