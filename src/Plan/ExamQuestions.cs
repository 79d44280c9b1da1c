/*
 * Stored row of one exam question. Sort orders the questions within an exam. Status decides
 * whether the question counts in the exam's total and question count.
 */
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// A question of an exam.
/// </summary>
public class ExamQuestions
{
    public Guid Id { get; set; }

    public Guid ExamId { get; set; }

    public string Title { get; set; }

    public string Options { get; set; }

    public string Answer { get; set; }

    public int Score { get; set; }

    public int Sort { get; set; }

    public Status Status { get; set; }

    public DateTime CreationTime { get; set; }
}
