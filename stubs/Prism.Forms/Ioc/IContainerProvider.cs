// Stands in for Prism (Prism.Forms): resolving types from the container.
using System;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        object Resolve(Type type);

        /// <summary>Resolves type; a constructor parameter of one of the given types gets the given instance.</summary>
        object Resolve(Type type, params (Type Type, object Instance)[] parameters);

        object Resolve(Type type, string name);
    }

    public interface IContainerExtension : IContainerRegistry, IContainerProvider
    {
    }
}
