// Stands in for Prism (Prism.Forms): the application's container, reachable from anywhere.
namespace Prism.Ioc
{
    public static class ContainerLocator
    {
        public static IContainerProvider Container { get; private set; }

        /// <summary>Called by the application base; a later application replaces the container of an earlier one.</summary>
        public static void SetContainerExtension(IContainerExtension container)
        {
            Container = container;
        }
    }
}
