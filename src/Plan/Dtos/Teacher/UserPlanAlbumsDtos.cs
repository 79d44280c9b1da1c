/*
 * Teacher-side names for the admin assignment request and response, with no added members.
 */
namespace QuaviNia.XTime.MCN.Plan.Dtos.Teacher;

public class UserPlanAlbumsCreateRequestDto : Admin.Dtos.UserPlanAlbumsCreateRequestDto
{
}

public class UserPlanAlbumsCreateResponseDto : Admin.Dtos.UserPlanAlbumsCreateResponseDto
{
}
