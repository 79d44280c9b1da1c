/*
 * Declares the older teacher operations on one user's plans: today's plans, plans by album, an
 * item's details and an item status change.
 */
using QuaviNia.XTime.MCN.Plan.Teacher.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// The older teacher plan service.
/// </summary>
public interface IUserPlanTeacherService
{
    /// <summary>
    /// Returns today's plans wrapped in an Items list rather than as a bare list.
    /// </summary>
    Task<ResponseData<UserTodayPlanTeacherResponseDto>> GetUserTodayPlanAsync(UserTodayPlanTeacherRequestDto input);

    Task<ResponseData<UserPlanTeacherResponseDto>> GetUserPlanAsync(UserPlanTeacherRequestDto input);

    Task<ResponseData<UserPlanItemInfoTeacherResponseDto>> GetUserPlanItemInfoAsync(UserPlanItemInfoTeacherRequestDto input);

    Task<ResponseData<UserPlanItemStatusUpdateTeacherResponseDto>> UpdateUserPlanItemStatusAsync(UserPlanItemStatusUpdateTeacherRequestDto input);
}
