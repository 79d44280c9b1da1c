namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// A user's copy of a plan item.
/// </summary>
public class UserPlanItems
{
    public Guid Id { get; set; }

    public Guid UserId { get; set; }

    public Guid UserPlanId { get; set; }

    public Guid PlanItemId { get; set; }

    public UserPlanStatus Status { get; set; }

    public DateTime? CompletionTime { get; set; }
}
