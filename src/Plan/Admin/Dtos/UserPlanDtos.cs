namespace QuaviNia.XTime.MCN.Plan.Admin.Dtos;

public class UserPlanAlbumsCreateRequestDto
{
    public Guid PlanAlbumId { get; set; }

    public List<Guid> UserIds { get; set; } = new();

    /// <summary>
    /// The day of the first plan; today when empty.
    /// </summary>
    public DateTime? StartDate { get; set; }
}

public class UserPlanAlbumsCreateResponseDto
{
    /// <summary>
    /// The ids of the assignments made.
    /// </summary>
    public List<Guid> Ids { get; set; } = new();
}

public class UserPlanRequestDto
{
    public Guid UserId { get; set; }
}

public class UserPlanResponseDto
{
    public List<UserTodayPlanResponseDto> Items { get; set; } = new();

    public int CompletedCount { get; set; }
}

public class UserTodayPlanRequestDto
{
    public Guid UserId { get; set; }

    /// <summary>
    /// Today when empty.
    /// </summary>
    public DateTime? Date { get; set; }
}

public class UserTodayPlanResponseDto
{
    public Guid UserPlanId { get; set; }

    public Guid PlanId { get; set; }

    public string PlanName { get; set; }

    public Guid PlanAlbumId { get; set; }

    public string PlanAlbumName { get; set; }

    public DateTime PlanDate { get; set; }

    public UserPlanStatus Status { get; set; }

    public int ItemCount => Items.Count;

    public int CompletedItemCount => Items.Count(x => x.Status == UserPlanStatus.Completed);

    /// <summary>
    /// The plan's items, by the plan item's Sort.
    /// </summary>
    public List<UserPlanItemDto> Items { get; set; } = new();
}

public class UserPlanItemDto
{
    public Guid UserPlanItemId { get; set; }

    public Guid PlanItemId { get; set; }

    public string Name { get; set; }

    public UserPlanStatus Status { get; set; }
}

public class UserPlanItemInfoTeacherRequestDto
{
    public Guid UserPlanItemId { get; set; }
}

public class UserPlanItemInfoTeacherResponseDto
{
    public Guid UserPlanItemId { get; set; }

    public Guid PlanItemId { get; set; }

    public string Name { get; set; }

    public string Content { get; set; }

    public UserPlanStatus Status { get; set; }

    public DateTime? CompletionTime { get; set; }

    public Guid? ExamId { get; set; }

    /// <summary>
    /// The score of the user's latest answer sheet for the item's exam.
    /// </summary>
    public int? LastScore { get; set; }
}

public class UserPlanItemStatusUpdateRequestDto
{
    public Guid UserPlanItemId { get; set; }

    public UserPlanStatus Status { get; set; }
}

public class UserPlanItemStatusUpdateResponseDto
{
    public Guid Id { get; set; }

    public UserPlanStatus Status { get; set; }

    /// <summary>
    /// The status of the item's plan after the change.
    /// </summary>
    public UserPlanStatus PlanStatus { get; set; }
}
