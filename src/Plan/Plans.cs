using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// A plan of an album: one day's work.
/// </summary>
public class Plans
{
    public Guid Id { get; set; }

    public Guid PlanAlbumId { get; set; }

    public string Name { get; set; }

    public int Sort { get; set; }

    public Status Status { get; set; }

    public DateTime CreationTime { get; set; }
}
