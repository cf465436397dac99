// Stands in for Prism (Prism.Forms): {prism:GoBack}, a command that goes back from the page holding the element it is set on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prism.Navigation.Xaml
{
    public class GoBackExtension : IMarkupExtension<ICommand>, ICommand
    {
        Element _targetElement;
        IEnumerable<object> _parentObjects;

        /// <summary>The page to go back from; when null it is looked up when the command runs.</summary>
        public Page SourcePage { get; set; }

        // Never raised: the command can always run.
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public async void Execute(object parameter)
        {
            var page = FindPage();
            if (page == null)
            {
                Console.Error.WriteLine("navigation failed: GoBack: no page holds the GoBack command");
                return;
            }

            await Navigation.GetNavigationService(page).GoBackAsync();
        }

        public ICommand ProvideValue(IServiceProvider serviceProvider)
        {
            var valueTarget = serviceProvider?.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            _targetElement = valueTarget?.TargetObject as Element;
            // Xamarin.Forms keeps IProvideParentValues internal, so its ParentObjects is read by name.
            _parentObjects = valueTarget?.GetType().GetInterfaces().FirstOrDefault(i => i.Name == "IProvideParentValues")
                ?.GetProperty("ParentObjects")?.GetValue(valueTarget) as IEnumerable<object>;
            return this;
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);

        // The target is often not attached yet when the value is provided, so its parents are walked when the command runs;
        // the parent objects given by the XAML (or by code-behind) are the fallback.
        Page FindPage()
        {
            if (SourcePage != null)
                return SourcePage;
            for (var element = _targetElement; element != null; element = element.Parent)
                if (element is Page page)
                    return page;
            return _parentObjects?.OfType<Page>().FirstOrDefault();
        }
    }
}
