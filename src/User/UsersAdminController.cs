/*
 * Admin endpoints for listing, reading and changing students, each forwarding to the admin user
 * service. The class-level policy MCN.Admin.Students guards every action. The update action also
 * needs MCN.Admin.Students.Update, because ASP.NET Core requires every Authorize attribute that
 * applies to pass.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.MCN.User.Admin.Dtos;

namespace QuaviNia.XTime.MCN.User;

[Area("mCN")]
[RemoteService(Name = "MCN")]
[Route("api/mcn/admin/user")]
[Authorize("MCN.Admin.Students")]
public class UsersAdminController : MCNController
{
    private readonly IUsersAdminAppService _usersAdminAppService;

    public UsersAdminController(IUsersAdminAppService usersAdminAppService)
    {
        _usersAdminAppService = usersAdminAppService;
    }

    /// <summary>
    /// 学生分页
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [HttpGet("student/page")]
    public async Task<PagedResultDto<StudentPageResponseDto>> GetStudentPageAsync(StudentPageRequestDto input)
    {
        // Paging and filter values arrive in input, and the paged result from the service is
        // returned unchanged. The controller adds no filtering of its own.
        return await _usersAdminAppService.GetStudentPageAsync(input);
    }
    
    /// <summary>
    /// 获取学生信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    [HttpGet("{id}")]
    public async Task<StudentResponseDto> GetStudentAsync(Guid id)
    {
        return await _usersAdminAppService.GetStudentAsync(id);
    }

    /// <summary>
    /// 修改学生状态
    /// </summary>
    /// <param name="id"></param>
    /// <param name="input"></param>
    /// <returns></returns>
    [Authorize("MCN.Admin.Students.Update")]
    [HttpPut("{id}")]
    public async Task UpdateStudentAsync(Guid id, UpdateStudentRequestDto input)
    {
        // The id comes from the route and the new values from input. The service call returns
        // nothing, so the client sees only success or an error status.
        await _usersAdminAppService.UpdateStudentAsync(id, input);
    }
}
