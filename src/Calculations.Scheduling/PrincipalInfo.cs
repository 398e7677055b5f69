/*
 * Holds a single static, settable administrator flag shared by the whole process.
 */
namespace SelraNia.Server.Logic
{
    public static class PrincipalInfo
    {
        public static bool IsApplicationAdministrator { get; set; }
    }
}
