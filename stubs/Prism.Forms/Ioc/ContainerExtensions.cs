// Stands in for Prism (Prism.Forms): the generic registration and resolution helpers.
using Prism.Mvvm;

namespace Prism.Ioc
{
    public static class ContainerRegistryExtensions
    {
        public static IContainerRegistry RegisterInstance<TInterface>(this IContainerRegistry containerRegistry, TInterface instance)
        {
            return containerRegistry.RegisterInstance(typeof(TInterface), instance);
        }

        /// <summary>Makes the page reachable by navigation under name (default: the class name).</summary>
        public static void RegisterForNavigation<TView>(this IContainerRegistry containerRegistry, string name = null)
        {
            containerRegistry.Register(typeof(object), typeof(TView), name ?? typeof(TView).Name);
        }

        /// <summary>As above, and autowiring gives the page a TViewModel.</summary>
        public static void RegisterForNavigation<TView, TViewModel>(this IContainerRegistry containerRegistry, string name = null)
        {
            ViewModelLocationProvider.Register(typeof(TView).ToString(), typeof(TViewModel));
            containerRegistry.RegisterForNavigation<TView>(name);
        }
    }

    public static class ContainerProviderExtensions
    {
        public static T Resolve<T>(this IContainerProvider containerProvider)
        {
            return (T)containerProvider.Resolve(typeof(T));
        }
    }
}
