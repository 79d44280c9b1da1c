namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// The exam of a plan item.
/// </summary>
public class Exams
{
    public Guid Id { get; set; }

    public Guid PlanItemId { get; set; }

    public string Name { get; set; }

    public int PassScore { get; set; }

    public DateTime CreationTime { get; set; }
}
