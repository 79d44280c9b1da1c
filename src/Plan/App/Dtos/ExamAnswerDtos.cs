/*
 * Shapes for submitting answers to a plan item's exam and for the graded sheet that comes back.
 * The request and the result use the same item type, so the sheet's fields sit beside the answer.
 */
namespace QuaviNia.XTime.MCN.Plan.App.Dtos;

public class ExamAnswerRequestDto
{
    public Guid UserPlanItemId { get; set; }

    public List<ExamAnswerItemDto> Answers { get; set; } = new();
}

public class ExamAnswerItemDto
{
    public Guid QuestionId { get; set; }

    public string Answer { get; set; }

    public string CorrectAnswer { get; set; }

    public bool IsCorrect { get; set; }

    public int Score { get; set; }
}

public class ExamAnswerResponseDto
{
    /// <summary>
    /// The id of the answer sheet.
    /// </summary>
    public Guid Id { get; set; }

    public Guid UserPlanItemId { get; set; }

    public Guid ExamId { get; set; }

    public int Score { get; set; }

    public int TotalScore { get; set; }

    public int PassScore { get; set; }

    public bool IsPassed { get; set; }

    /// <summary>
    /// Holds the graded items, one per question, using the same type as the request's Answers.
    /// </summary>
    public List<ExamAnswerItemDto> Items { get; set; } = new();

    public DateTime CreationTime { get; set; }
}
