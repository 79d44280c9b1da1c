using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// An exam project (album): a course of plans for one grade.
/// </summary>
public class PlanAlbums
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }

    public int Grade { get; set; }

    public int Sort { get; set; }

    public Status Status { get; set; }

    public DateTime CreationTime { get; set; }
}
