namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// A user's answer sheet for the exam of a plan item.
/// </summary>
public class UserExamHistories
{
    public Guid Id { get; set; }

    public Guid UserId { get; set; }

    public Guid UserPlanItemId { get; set; }

    public Guid ExamId { get; set; }

    public string Answers { get; set; }

    public int Score { get; set; }

    public DateTime CreationTime { get; set; }
}
