/*
 * Company row at the top of the organisation data: CompanyDepartment, CompanyInvitation,
 * CompanyMember and CompanyRole rows hang off it. JWTAuthAttribute looks up a company by CompanyId
 * before it checks a member's permissions.
 */
using System;
using System.Collections.Generic;

namespace AIOffice_Database.AIOffice_Platform;

public partial class Company
{
    public Guid CompanyId { get; set; }

    /// <summary>
    /// OwnerId is a string, like CompanyMember.UserId, not a Guid.
    /// </summary>
    public string OwnerId { get; set; } = null!;

    public string? No { get; set; }

    public string CompanyName { get; set; } = null!;

    public string? CompanyTax { get; set; }

    public string? Address { get; set; }

    public string? CompanyTel { get; set; }

    /// <summary>
    /// CompanyOwner, ContactsName and ContactsTel are required text, while the tax number, address
    /// and phone may be null.
    /// </summary>
    public string CompanyOwner { get; set; } = null!;

    public string ContactsName { get; set; } = null!;

    public string ContactsTel { get; set; } = null!;

    public string? Remark { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime UpdateTime { get; set; }

    public bool IsDelete { get; set; }

    public virtual ICollection<CompanyDepartment> CompanyDepartment { get; set; } = new List<CompanyDepartment>();

    public virtual ICollection<CompanyInvitation> CompanyInvitation { get; set; } = new List<CompanyInvitation>();

    public virtual ICollection<CompanyMember> CompanyMember { get; set; } = new List<CompanyMember>();

    public virtual ICollection<CompanyRole> CompanyRole { get; set; } = new List<CompanyRole>();
}
