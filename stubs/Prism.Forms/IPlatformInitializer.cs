// Stands in for Prism (Prism.Forms): the platform head's registrations, run before the app's own.
using Prism.Ioc;

namespace Prism
{
    public interface IPlatformInitializer
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
    }
}
