// Stands in for Prism (Prism.DryIoc.Forms): the application base the app derives from, over the small container beside it.
using Prism.Ioc;

namespace Prism.DryIoc
{
    public abstract class PrismApplication : PrismApplicationBase
    {
        protected PrismApplication(IPlatformInitializer initializer) : base(initializer)
        {
        }

        protected override IContainerExtension CreateContainerExtension()
        {
            return new DryIocContainerExtension();
        }
    }
}
