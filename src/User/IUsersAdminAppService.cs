/*
 * Admin contract over students: a filtered page, one student by id, and an update of Status and
 * SchoolId, each wrapped in ResponseData.
 */
using QuaviNia.XTime.MCN.User.Admin.Dtos;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.MCN.User;

public interface IUsersAdminAppService
{
    Task<ResponseData<PagedResultDto<StudentPageResponseDto>>> GetStudentPageAsync(StudentPageRequestDto input);

    Task<ResponseData<StudentResponseDto>> GetStudentAsync(Guid id);

    Task<ResponseData<UpdateStudentResponseDto>> UpdateStudentAsync(Guid id, UpdateStudentRequestDto input);
}
