/*
 * Named permission with a code that belongs to one CompanyPermissionCategory through CategoryId
 * and the Category navigation.
 */
namespace AIOffice_Database.AIOffice_Platform;

public partial class CompanyPermission
{
    public int PermissionId { get; set; }

    public int CategoryId { get; set; }

    public string PermissionName { get; set; } = null!;

    public string PermissionCode { get; set; } = null!;

    public virtual CompanyPermissionCategory Category { get; set; } = null!;
}
