// Stands in for Prism (Prism.DryIoc.Forms): a small container that builds types through their constructors.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Prism.Ioc;

namespace Prism.DryIoc
{
    public class DryIocContainerExtension : IContainerExtension
    {
        class Registration
        {
            public Type Type;
            public object Instance;
        }

        static readonly (Type Type, object Instance)[] NoParameters = new (Type, object)[0];

        // Keyed by service type and name; the name is null for unnamed registrations.
        readonly Dictionary<(Type, string), Registration> _registrations = new Dictionary<(Type, string), Registration>();

        public IContainerRegistry RegisterInstance(Type type, object instance)
        {
            return Add(type, null, new Registration { Instance = instance });
        }

        public IContainerRegistry Register(Type from, Type to)
        {
            return Add(from, null, new Registration { Type = to });
        }

        public IContainerRegistry Register(Type from, Type to, string name)
        {
            return Add(from, name, new Registration { Type = to });
        }

        public object Resolve(Type type)
        {
            return Resolve(type, null, NoParameters);
        }

        public object Resolve(Type type, params (Type Type, object Instance)[] parameters)
        {
            return Resolve(type, null, parameters);
        }

        public object Resolve(Type type, string name)
        {
            return Resolve(type, name, NoParameters);
        }

        IContainerRegistry Add(Type type, string name, Registration registration)
        {
            _registrations[(type, name)] = registration;
            return this;
        }

        object Resolve(Type type, string name, (Type Type, object Instance)[] parameters)
        {
            if (_registrations.TryGetValue((type, name), out var registration))
                return registration.Instance ?? Construct(registration.Type, parameters);

            if (name != null)
                throw new KeyNotFoundException($"Nothing is registered as '{name}'.");
            if (type.IsAbstract || type.IsInterface)
                throw new KeyNotFoundException($"{type} is not registered.");
            // An unregistered class (a view model) is built as it is.
            return Construct(type, parameters);
        }

        /// <summary>Calls the public constructor with the most parameters that can all be filled from parameters or the registrations.</summary>
        object Construct(Type type, (Type Type, object Instance)[] parameters)
        {
            foreach (var constructor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var constructorParameters = constructor.GetParameters();
                if (!constructorParameters.All(p => parameters.Any(o => o.Type == p.ParameterType) || _registrations.ContainsKey((p.ParameterType, null))))
                    continue;

                var arguments = constructorParameters
                    .Select(p => parameters.Any(o => o.Type == p.ParameterType) ? parameters.First(o => o.Type == p.ParameterType).Instance : Resolve(p.ParameterType))
                    .ToArray();
                try
                {
                    return constructor.Invoke(arguments);
                }
                catch (TargetInvocationException ex)
                {
                    ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                    throw;
                }
            }

            throw new InvalidOperationException($"{type} has no public constructor whose parameters are all registered.");
        }
    }
}
