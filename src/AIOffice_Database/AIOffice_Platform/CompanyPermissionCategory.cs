/*
 * Category that groups CompanyPermission rows, which refer back through their Category navigation;
 * both types use int ids, not Guids.
 */
using System.Collections.Generic;

namespace AIOffice_Database.AIOffice_Platform;

public partial class CompanyPermissionCategory
{
    public int PermissionCategoryId { get; set; }

    public string CategoryName { get; set; } = null!;

    public string CategoryCode { get; set; } = null!;

    public virtual ICollection<CompanyPermission> CompanyPermission { get; set; } = new List<CompanyPermission>();
}
