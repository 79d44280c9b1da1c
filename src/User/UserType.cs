/*
 * Kinds of UserInfos record; queries filter on these to keep students and teachers apart.
 */
namespace QuaviNia.XTime.MCN.User;

public enum UserType
{
    Student = 1,
    Teacher = 2,
    Admin = 3
}
