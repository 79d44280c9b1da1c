/*
 * Holds the permission strings that are granted as claims by RolePermissions in configuration and
 * requested as policy names. Nested classes group them by audience and area. Each action name is
 * its area's Default plus a dot suffix, so a rename here must also be made in the configuration.
 */
namespace QuaviNia.XTime.MCN;

/// <summary>
/// The permission names that the controllers' policies ask for.
/// </summary>
public static class MCNPermissions
{
    public static class UserInfos
    {
        public const string Default = "MCN.UserInfos";
    }

    public static class Admin
    {
        public static class Students
        {
            public const string Default = "MCN.Admin.Students";
            /// <summary>
            /// This gives "MCN.Admin.Students.Update". Claims are compared as whole strings, so
            /// holding the Default name does not grant Update, and Update does not grant Default.
            /// </summary>
            public const string Update = Default + ".Update";
        }

        public static class PlanAlbums
        {
            public const string Default = "MCN.Admin.PlanAlbums";
            public const string Create = Default + ".Create";
            public const string Update = Default + ".Update";
            public const string Delete = Default + ".Delete";
        }

        public static class Plans
        {
            public const string Default = "MCN.Admin.Plans";
            public const string Create = Default + ".Create";
            public const string Update = Default + ".Update";
            public const string Delete = Default + ".Delete";
        }

        public static class PlanItems
        {
            public const string Default = "MCN.Admin.PlanItems";
            public const string Create = Default + ".Create";
            public const string Update = Default + ".Update";
            public const string Delete = Default + ".Delete";
        }

        public static class Exams
        {
            public const string Default = "MCN.Admin.Exams";
            public const string Update = Default + ".Update";
        }

        public static class UserPlanAlbums
        {
            /// <summary>
            /// This area has no Default; the single name is written out in full.
            /// </summary>
            public const string Create = "MCN.Admin.UserPlanAlbums.Create";
        }
    }

    public static class Teacher
    {
        public static class Students
        {
            /// <summary>
            /// The teacher area has only a Default name and no action names.
            /// </summary>
            public const string Default = "MCN.Teacher.Students";
        }
    }
}
