/*
 * Request and response shapes for the admin exam and exam-question routes; the write responses
 * carry only an id.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.MCN.Plan.Admin.Dtos;

public class ExamsDto
{
    public Guid Id { get; set; }

    public Guid PlanItemId { get; set; }

    public string Name { get; set; }

    public int PassScore { get; set; }

    /// <summary>
    /// The sum of the scores of the exam's enabled questions.
    /// </summary>
    public int TotalScore { get; set; }

    /// <summary>
    /// Counts the same enabled questions that TotalScore sums, so disabling a question lowers both.
    /// </summary>
    public int QuestionCount { get; set; }
}

public class ExamsCreateDto
{
    [Required]
    public string Name { get; set; }

    /// <summary>
    /// PassScore has no range attribute, so any int is accepted, including zero and negatives.
    /// </summary>
    public int PassScore { get; set; }
}

public class ExamsUpdateResponseDto
{
    public Guid Id { get; set; }
}

public class ExamQuestionsDto
{
    public Guid Id { get; set; }

    public Guid ExamId { get; set; }

    public string Title { get; set; }

    public string Options { get; set; }

    /// <summary>
    /// The admin view returns the stored answer with each question.
    /// </summary>
    public string Answer { get; set; }

    public int Score { get; set; }

    public int Sort { get; set; }

    /// <summary>
    /// The create shape has no Status; new questions start enabled and change through the status
    /// route.
    /// </summary>
    public Status Status { get; set; }
}

public class ExamQuestionsCreateDto
{
    [Required]
    public string Title { get; set; }

    public string Options { get; set; }

    [Required]
    public string Answer { get; set; }

    public int Score { get; set; }

    public int Sort { get; set; }
}

public class ExamQuestionsCreateResponseDto
{
    public Guid Id { get; set; }
}

public class ExamQuestionsUpdateResponseDto
{
    public Guid Id { get; set; }
}

public class ExamQuestionsDeleteResponseDto
{
    public Guid Id { get; set; }
}
