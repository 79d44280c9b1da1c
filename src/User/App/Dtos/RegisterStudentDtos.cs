/*
 * Input and output of student self-registration, where Required marks the three fields that
 * validation demands.
 */
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.MCN.User.App.Dtos;

public class RegisterStudentRequestDto
{
    [Required]
    public string UserName { get; set; }

    [Required]
    public string Password { get; set; }

    [Required]
    public string Name { get; set; }

    public string PhoneNumber { get; set; }

    public Guid? SchoolId { get; set; }

    /// <summary>
    /// Grade is a non-nullable int, so it is 0 when omitted.
    /// </summary>
    public int Grade { get; set; }
}

public class RegisterStudentResponseDto
{
    public Guid Id { get; set; }

    public string UserName { get; set; }
}
