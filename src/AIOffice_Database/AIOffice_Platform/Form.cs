/*
 * Holds a form filed by a company member: a number, a FormType reference, an integer status, an
 * optional submit time and audit fields, with collections for approvals, attachments, items,
 * snapshots and sub-records.
 */
using System.Collections.Generic;

namespace AIOffice_Database.AIOffice_Platform;

public partial class Form
{
    public System.Guid FormId { get; set; }

    public System.Guid ApplicantId { get; set; }

    public string No { get; set; } = null!;

    public int FormTypeId { get; set; }

    public int Status { get; set; }

    /// <summary>
    /// Nullable, unlike CreateTime and UpdateTime, so a form can exist without a submit time.
    /// </summary>
    public System.DateTime? SubmitTime { get; set; }

    public System.DateTime CreateTime { get; set; }

    public System.DateTime UpdateTime { get; set; }

    public string? ModifyId { get; set; }

    public string? Modifier { get; set; }

    public bool IsDelete { get; set; }

    public virtual CompanyMember Applicant { get; set; } = null!;

    /// <summary>
    /// Each collection starts as an empty list, so it is not null on a newly built Form.
    /// </summary>
    public virtual ICollection<FormApproval> FormApproval { get; set; } = new List<FormApproval>();

    public virtual ICollection<FormAttachment> FormAttachment { get; set; } = new List<FormAttachment>();

    public virtual FormType FormType { get; set; } = null!;

    public virtual ICollection<FormItem> FormItem { get; set; } = new List<FormItem>();

    public virtual ICollection<FormSnapshot> FormSnapshot { get; set; } = new List<FormSnapshot>();

    public virtual ICollection<FormSub> FormSub { get; set; } = new List<FormSub>();
}
