// Stand-in for Debug of the P42.Utils package: the app imports it (using static, in DEBUG builds) and uses
// none of its members.
namespace P42.Utils
{
    public static class Debug
    {
    }
}
