/*
 * Request and row of the teacher page: Name matches name or user name, SchoolId narrows to one
 * school, and paging comes from PagedResultRequestDto.
 */
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.MCN.User.App.Dtos;

public class TeacherPageRequestDto : PagedResultRequestDto
{
    public string Name { get; set; }

    public Guid? SchoolId { get; set; }
}

public class TeacherPageResponseDto
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public string PhoneNumber { get; set; }

    public Guid? SchoolId { get; set; }
}
