// Stand-in for ResourceIdManager of the Mono.Android assembly (namespace Android.Runtime): on a device it
// refreshes the resource ids of the Resource designer classes; there are none to refresh here.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
