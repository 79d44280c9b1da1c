/*
 * Contract for registering a student account, answered in a ResponseData wrapper.
 */
using QuaviNia.XTime.MCN.User.App.Dtos;

namespace QuaviNia.XTime.MCN.User;

public interface IAccountAppService
{
    Task<ResponseData<RegisterStudentResponseDto>> RegisterStudentAsync(RegisterStudentRequestDto input);
}
