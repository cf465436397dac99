// Stand-in for XCT of the Xamarin.CommunityToolkit package: Init() prepares the toolkit's renderers on a
// device; there are none here.
namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        public static void Init()
        {
        }
    }
}
