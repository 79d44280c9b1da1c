/*
 * Teacher contract: the same student page and single read as the admin one, over teacher-namespace
 * DTO subclasses.
 */
using QuaviNia.XTime.MCN.User.Teacher.Dtos;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.MCN.User;

public interface IUsersTeacherAppService
{
    Task<ResponseData<PagedResultDto<StudentPageResponseDto>>> GetStudentPageAsync(StudentPageRequestDto input);

    Task<ResponseData<StudentResponseDto>> GetStudentAsync(Guid id);
}
