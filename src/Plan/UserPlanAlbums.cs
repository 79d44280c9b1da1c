namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// An album assigned to a user.
/// </summary>
public class UserPlanAlbums
{
    public Guid Id { get; set; }

    public Guid UserId { get; set; }

    public Guid PlanAlbumId { get; set; }

    public DateTime StartDate { get; set; }

    public DateTime CreationTime { get; set; }
}
