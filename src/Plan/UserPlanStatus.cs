/*
 * Progress of a user plan or plan item; a plan's value is derived from its items.
 */
namespace QuaviNia.XTime.MCN.Plan;

public enum UserPlanStatus
{
    NotStarted = 0,
    InProgress = 1,
    Completed = 2
}
