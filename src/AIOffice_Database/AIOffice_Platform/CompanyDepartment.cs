/*
 * Department of one Company, linked by CompanyId, that groups the CompanyMember rows whose
 * nullable DepartmentId points at it. IsDisable and IsDelete are separate flags.
 */
using System;
using System.Collections.Generic;

namespace AIOffice_Database.AIOffice_Platform;

public partial class CompanyDepartment
{
    public Guid CompanyDepartmentId { get; set; }

    public Guid CompanyId { get; set; }

    public string DepartmentName { get; set; } = null!;

    public bool IsDisable { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime UpdateTime { get; set; }

    /// <summary>
    /// Modifier and ModifyId are nullable here, unlike on AnnouncementFile.
    /// </summary>
    public string? Modifier { get; set; }

    public string? ModifyId { get; set; }

    public bool IsDelete { get; set; }

    public virtual Company Company { get; set; } = null!;

    public virtual ICollection<CompanyMember> CompanyMember { get; set; } = new List<CompanyMember>();
}
