/*
 * Request and response shapes for the admin student list, the student details and the student
 * update.
 */
using QuaviNia.XTime.Enum;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.MCN.User.Admin.Dtos;

/// <summary>
/// Paging fields come from PagedResultRequestDto, while SchoolId and Status are nullable filter
/// fields.
/// </summary>
public class StudentPageRequestDto : PagedResultRequestDto
{
    /// <summary>
    /// Matches the student's name or user name.
    /// </summary>
    public string Name { get; set; }

    public Guid? SchoolId { get; set; }

    public Status? Status { get; set; }
}

public class StudentPageResponseDto
{
    public Guid Id { get; set; }

    public string UserName { get; set; }

    public string Name { get; set; }

    public string PhoneNumber { get; set; }

    public Guid? SchoolId { get; set; }

    public int Grade { get; set; }

    public Status Status { get; set; }

    public DateTime CreationTime { get; set; }
}

/// <summary>
/// The details add CourseStatus to the list fields.
/// </summary>
public class StudentResponseDto : StudentPageResponseDto
{
    public Status CourseStatus { get; set; }
}

/// <summary>
/// Only Status and SchoolId can be changed through this request.
/// </summary>
public class UpdateStudentRequestDto
{
    public Status Status { get; set; }

    public Guid? SchoolId { get; set; }
}

public class UpdateStudentResponseDto
{
    public Guid Id { get; set; }
}
