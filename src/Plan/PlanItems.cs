/*
 * Holds one plan item row; PlanId ties it to a Plans row, and listings order items by Sort, then
 * CreationTime.
 */
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// An item of a plan.
/// </summary>
public class PlanItems
{
    public Guid Id { get; set; }

    public Guid PlanId { get; set; }

    public string Name { get; set; }

    public string Content { get; set; }

    public int Sort { get; set; }

    public Status Status { get; set; }

    public DateTime CreationTime { get; set; }
}
