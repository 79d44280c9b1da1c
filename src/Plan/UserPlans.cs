namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// A user's copy of a plan, due on PlanDate.
/// </summary>
public class UserPlans
{
    public Guid Id { get; set; }

    public Guid UserId { get; set; }

    public Guid UserPlanAlbumId { get; set; }

    public Guid PlanId { get; set; }

    public DateTime PlanDate { get; set; }

    public UserPlanStatus Status { get; set; }
}
