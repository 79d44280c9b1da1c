using QuaviNia.XTime.MCN.User.App.Dtos;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.MCN.User;

public interface IUsersAppService
{
    Task<ResponseData<PagedResultDto<TeacherPageResponseDto>>> GetTeacherPageAsync(TeacherPageRequestDto input);

    /// <summary>
    /// The signed-in student's own record.
    /// </summary>
    Task<ResponseData<StudentAppResponseDto>> GetStudentAsync();

    /// <summary>
    /// Sets the signed-in student's CourseStatus and SchoolId.
    /// </summary>
    Task<ResponseData<UpdateStudentAppResponseDto>> UpdateStudentAppAsync(UpdateStudentAppRequestDto input);
}
