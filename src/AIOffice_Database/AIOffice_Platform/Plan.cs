/*
 * Describes a plan with a name, user limit, description and a price held as text, plus the
 * UserPlan rows that reference it.
 */
using System.Collections.Generic;

namespace AIOffice_Database.AIOffice_Platform;

public partial class Plan
{
    public int PlanId { get; set; }

    public string PlanName { get; set; } = null!;

    public int UserLimit { get; set; }

    public string Description { get; set; } = null!;

    public string Price { get; set; } = null!;

    public virtual ICollection<UserPlan> UserPlan { get; set; } = new List<UserPlan>();
}
