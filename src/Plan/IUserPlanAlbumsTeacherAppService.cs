/*
 * Declares the teacher routes that insert a user plan album and read one user's plans under an
 * album, with teacher DTO types.
 */
using QuaviNia.XTime.MCN.Plan.Dtos.Teacher;
using QuaviNia.XTime.MCN.Plan.Teacher.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

public interface IUserPlanAlbumsTeacherAppService
{
    Task<ResponseData<UserPlanAlbumsCreateResponseDto>> InsertAsync(UserPlanAlbumsCreateRequestDto input);

    /// <summary>
    /// input.UserId's plans under the album id.
    /// </summary>
    Task<ResponseData<UserPlanResponseDto>> GetUserPlanAsync(Guid id, UserPlanRequestDto input);
}
