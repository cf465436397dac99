/*
 * Checks that each page App.RegisterTypes registers for navigation resolves from the container and
 * takes its view model. A recording IContainerRegistry keeps the names of named registrations and
 * ignores the rest. RegisterTypes is invoked through reflection on the running app, each name is
 * resolved on the UI thread, and failures are gathered so one report lists them all.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Prism.Ioc;
using Prism.Mvvm;
using Xunit;

namespace GalbeNor.Tests
{
    public class PagesTests : PhoneTest
    {
        /// <summary>Records the names App.RegisterTypes registers for navigation.</summary>
        sealed class Names : IContainerRegistry
        {
            public readonly List<string> Registered = new List<string>();

            public IContainerRegistry RegisterInstance(Type type, object instance) => this;

            public IContainerRegistry Register(Type from, Type to) => this;

            /// <summary>
            /// Only this named overload records a name; the other registrations answer this
            /// unchanged.
            /// </summary>
            public IContainerRegistry Register(Type from, Type to, string name)
            {
                Registered.Add(name);
                return this;
            }
        }

        [Fact]
        public void EveryRegisteredPageLoadsWithItsViewModel()
        {
            var phone = StartApp();
            var failures = phone.OnUiThread(() =>
            {
                var names = new Names();
                // RegisterTypes is a non-public instance method, so it is reached through
                // reflection on the app that StartApp made current.
                typeof(App).GetMethod("RegisterTypes", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(Xamarin.Forms.Application.Current, new object[] { names });
                var failed = new List<string>();
                foreach (var name in names.Registered)
                {
                    try
                    {
                        // The names are resolved from the app's own container, not from the
                        // recorder.
                        var page = (Xamarin.Forms.BindableObject)ContainerLocator.Container.Resolve(typeof(object), name);
                        ViewModelLocator.SetAutowireViewModel(page, true);
                    }
                    catch (Exception e)
                    {
                        // Failures inside a reflected call arrive wrapped, so the inner exception
                        // is reported.
                        failed.Add($"{name}: {(e is TargetInvocationException ? e.InnerException : e)}");
                    }
                }
                // Fewer than 101 recorded names means the recording went wrong, not that the pages
                // passed.
                Assert.True(names.Registered.Count > 100, "pages registered: " + names.Registered.Count);
                return failed;
            });

            Assert.True(failures.Count == 0, string.Join("\n\n", failures));
        }
    }
}
