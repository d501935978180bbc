/*
 * Ties a user to a Plan from a start date to an optional end date, and lists its PlanMember rows.
 */
using System.Collections.Generic;

namespace AIOffice_Database.AIOffice_Platform;

public partial class UserPlan
{
    public System.Guid UserPlanId { get; set; }

    /// <summary>
    /// UserId is a string here, while the other records use Guid ids.
    /// </summary>
    public string UserId { get; set; } = null!;

    public int PlanId { get; set; }

    public System.DateTime StartDate { get; set; }

    public System.DateTime? EndDate { get; set; }

    public virtual Plan Plan { get; set; } = null!;

    public virtual ICollection<PlanMember> PlanMember { get; set; } = new List<PlanMember>();
}
