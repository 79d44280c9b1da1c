/*
 * Teacher-side DTOs: most subclass the admin DTO of the same role and add nothing, so teacher
 * routes carry the admin fields under their own type names.
 */
namespace QuaviNia.XTime.MCN.Plan.Teacher.Dtos;

public class PlanAlbumsPageRequestDto : Admin.Dtos.PlanAlbumsPageRequestDto
{
}

public class PlanAlbumsPageResponseDto : Admin.Dtos.PlanAlbumsPageResponseDto
{
}

public class UserPlanRequestDto : Admin.Dtos.UserPlanRequestDto
{
}

public class UserPlanResponseDto : Admin.Dtos.UserPlanResponseDto
{
}

public class UserTodayPlanRequestDto : Admin.Dtos.UserTodayPlanRequestDto
{
}

public class UserTodayPlanResponseDto : Admin.Dtos.UserTodayPlanResponseDto
{
}

public class UserPlanItemInfoTeacherRequestDto : Admin.Dtos.UserPlanItemInfoTeacherRequestDto
{
}

public class UserPlanItemInfoTeacherResponseDto : Admin.Dtos.UserPlanItemInfoTeacherResponseDto
{
}

public class UserPlanItemStatusUpdateRequestDto : Admin.Dtos.UserPlanItemStatusUpdateRequestDto
{
}

public class UserPlanItemStatusUpdateResponseDto : Admin.Dtos.UserPlanItemStatusUpdateResponseDto
{
}

/// <summary>
/// Derives from the same admin request as UserTodayPlanRequestDto above, adding nothing.
/// </summary>
public class UserTodayPlanTeacherRequestDto : Admin.Dtos.UserTodayPlanRequestDto
{
}

/// <summary>
/// Wraps the list of today's plans in Items, which starts as an empty list rather than null.
/// </summary>
public class UserTodayPlanTeacherResponseDto
{
    public List<UserTodayPlanResponseDto> Items { get; set; } = new();
}

/// <summary>
/// Declares its own fields instead of deriving: the user, plus an optional album id.
/// </summary>
public class UserPlanTeacherRequestDto
{
    public Guid UserId { get; set; }

    public Guid? PlanAlbumId { get; set; }
}

public class UserPlanTeacherResponseDto : Admin.Dtos.UserPlanResponseDto
{
}

public class UserPlanItemStatusUpdateTeacherRequestDto : Admin.Dtos.UserPlanItemStatusUpdateRequestDto
{
}

public class UserPlanItemStatusUpdateTeacherResponseDto : Admin.Dtos.UserPlanItemStatusUpdateResponseDto
{
}
