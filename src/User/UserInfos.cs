using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.MCN.User;

/// <summary>
/// A user of MCN: a student, a teacher or an admin.
/// </summary>
public class UserInfos
{
    public Guid Id { get; set; }

    public string UserName { get; set; }

    public string PasswordHash { get; set; }

    public string Name { get; set; }

    public string PhoneNumber { get; set; }

    public UserType UserType { get; set; }

    public Status Status { get; set; }

    public Guid? SchoolId { get; set; }

    public int Grade { get; set; }

    public Status CourseStatus { get; set; }

    public DateTime CreationTime { get; set; }
}
