/*
 * Records one member's clock-in and clock-out times, each with a separate adjusted value, an
 * integer status and audit fields.
 */
namespace AIOffice_Database.AIOffice_Platform;

public partial class TimeCard
{
    public System.Guid TimeCardId { get; set; }

    public System.Guid MemberId { get; set; }

    public System.DateTime? ClockInTime { get; set; }

    /// <summary>
    /// All four times are nullable, so any of them can be absent; adjusted values sit apart from
    /// the raw ones.
    /// </summary>
    public System.DateTime? AdjustedClockInTime { get; set; }

    public System.DateTime? ClockOutTime { get; set; }

    public System.DateTime? AdjustedClockOutTime { get; set; }

    public int Status { get; set; }

    public string? ModifyId { get; set; }

    public string? Modifier { get; set; }

    public System.DateTime CreateTime { get; set; }

    public System.DateTime UpdateTime { get; set; }

    public virtual CompanyMember Member { get; set; } = null!;
}
