/*
 * A member of one UserPlan, identified by email, with an integer StatusId, an optional message, a
 * creation time and an IsDelete flag.
 */
namespace AIOffice_Database.AIOffice_Platform;

public partial class PlanMember
{
    public System.Guid PlanMemberId { get; set; }

    public System.Guid UserPlanId { get; set; }

    public string Email { get; set; } = null!;

    public int StatusId { get; set; }

    public string? Message { get; set; }

    public System.DateTime CreateTime { get; set; }

    public bool IsDelete { get; set; }

    public virtual UserPlan UserPlan { get; set; } = null!;
}
