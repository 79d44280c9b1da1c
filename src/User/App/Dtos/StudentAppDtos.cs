/*
 * Shapes the app side of a student's own record: the read copied from UserInfos, and an update
 * that overwrites CourseStatus and SchoolId and answers only the Id.
 */
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.MCN.User.App.Dtos;

public class StudentAppResponseDto
{
    public Guid Id { get; set; }

    public string UserName { get; set; }

    public string Name { get; set; }

    public string PhoneNumber { get; set; }

    public Guid? SchoolId { get; set; }

    public int Grade { get; set; }

    public Status CourseStatus { get; set; }
}

public class UpdateStudentAppRequestDto
{
    public Status CourseStatus { get; set; }

    /// <summary>
    /// Assigned as given, so null clears the school.
    /// </summary>
    public Guid? SchoolId { get; set; }
}

public class UpdateStudentAppResponseDto
{
    public Guid Id { get; set; }
}
