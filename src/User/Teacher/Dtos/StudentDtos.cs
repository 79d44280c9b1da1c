/*
 * Empty subclasses of the admin student DTOs, giving teacher routes distinct types with the same
 * fields.
 */
namespace QuaviNia.XTime.MCN.User.Teacher.Dtos;

public class StudentPageRequestDto : Admin.Dtos.StudentPageRequestDto
{
}

public class StudentPageResponseDto : Admin.Dtos.StudentPageResponseDto
{
}

public class StudentResponseDto : Admin.Dtos.StudentResponseDto
{
}
