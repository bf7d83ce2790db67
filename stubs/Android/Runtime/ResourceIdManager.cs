// Stand-in for Mono.Android's Android.Runtime.ResourceIdManager. The apps' resource ids are the
// constants of their own Resource classes here; there are no library resources to renumber.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
