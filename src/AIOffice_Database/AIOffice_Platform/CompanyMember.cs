/*
 * Member of one Company, tied to a user by the string UserId and optionally placed in a department
 * and a role. JWTAuthAttribute finds a member by UserId and CompanyId and then checks its
 * Permissions list.
 */
using System;
using System.Collections.Generic;

namespace AIOffice_Database.AIOffice_Platform;

public partial class CompanyMember
{
    public Guid CompanyMemberId { get; set; }

    public Guid CompanyId { get; set; }

    public string UserId { get; set; } = null!;

    public string No { get; set; } = null!;

    /// <summary>
    /// DepartmentId and RoleId are nullable, to match the nullable Department and Role navigations.
    /// </summary>
    public Guid? DepartmentId { get; set; }

    public Guid? RoleId { get; set; }

    public bool IsDelete { get; set; }

    public string? ModifyId { get; set; }

    public string? Modifier { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime UpdateTime { get; set; }

    public string Username { get; set; } = null!;

    public virtual Company Company { get; set; } = null!;

    public virtual CompanyDepartment? Department { get; set; }

    public virtual CompanyRole? Role { get; set; }

    /// <summary>
    /// Permissions is a plain list, not a virtual navigation. "Admin" in this list satisfies every
    /// permission check, and any member passes a "Member" check whatever the list holds.
    /// </summary>
    public List<string> Permissions { get; set; } = new List<string>();

    public virtual ICollection<Announcement> Announcement { get; set; } = new List<Announcement>();

    public virtual ICollection<Document> Document { get; set; } = new List<Document>();

    public virtual ICollection<Form> Form { get; set; } = new List<Form>();

    public virtual ICollection<FormApproval> FormApproval { get; set; } = new List<FormApproval>();

    public virtual ICollection<TimeCard> TimeCard { get; set; } = new List<TimeCard>();
}
