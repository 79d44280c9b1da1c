/*
 * Learner-side shapes. Several derive from the admin types with no added members, so both sides
 * share fields under their own names. The learner requests carry no UserId, unlike the admin ones.
 */
namespace QuaviNia.XTime.MCN.Plan.App.Dtos;

public class PlanAlbumsDto
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }

    public int Grade { get; set; }

    /// <summary>
    /// The caller's plans under the album.
    /// </summary>
    public List<UserTodayPlanResponseDto> Plans { get; set; } = new();
}

public class UserTodayPlanRequestDto
{
    /// <summary>
    /// Today when empty.
    /// </summary>
    public DateTime? Date { get; set; }
}

/// <summary>
/// Inherits ItemCount and CompletedItemCount, which are computed from Items each time they are
/// read.
/// </summary>
public class UserTodayPlanResponseDto : Admin.Dtos.UserTodayPlanResponseDto
{
}

public class UserPlanRequestDto
{
    public Guid? PlanAlbumId { get; set; }
}

public class UserPlanResponseDto : Admin.Dtos.UserPlanResponseDto
{
}

public class UserPlanItemInfoRequestDto
{
    public Guid UserPlanItemId { get; set; }
}

/// <summary>
/// Unlike the teacher item response, this has no LastScore but carries the exam's questions.
/// </summary>
public class UserPlanItemInfoResponseDto
{
    public Guid UserPlanItemId { get; set; }

    public Guid PlanItemId { get; set; }

    public string Name { get; set; }

    public string Content { get; set; }

    public UserPlanStatus Status { get; set; }

    public DateTime? CompletionTime { get; set; }

    public Guid? ExamId { get; set; }

    /// <summary>
    /// The exam's enabled questions, without their answers.
    /// </summary>
    public List<UserPlanItemQuestionDto> Questions { get; set; } = new();
}

/// <summary>
/// Has no Answer or Status member, so a serialized question can include neither.
/// </summary>
public class UserPlanItemQuestionDto
{
    public Guid Id { get; set; }

    public string Title { get; set; }

    public string Options { get; set; }

    public int Score { get; set; }
}

public class UserPlanItemStatusUpdateRequestDto : Admin.Dtos.UserPlanItemStatusUpdateRequestDto
{
}

public class UserPlanItemStatusUpdateResponseDto : Admin.Dtos.UserPlanItemStatusUpdateResponseDto
{
}
