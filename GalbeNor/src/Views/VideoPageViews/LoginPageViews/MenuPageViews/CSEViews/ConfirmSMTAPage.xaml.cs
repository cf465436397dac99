/*
 * Shows the view model's Summary as HTML at the top of the page and opens tapped links in the
 * device browser. When the page gets a new BindingContext it keeps that view model and listens for
 * its Summary changes. Each change replaces the HTML label at index 0 of mainStack. The menu
 * button opens the flyout menu of the enclosing MasterDetailPage.
 */
using Forms9Patch;
using GalbeNor.Resources.Translations;
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.CSEViewModels;
using GalbeNor.Views.CustomViews;
using GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSEViews;
using System;
using System.ComponentModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSEViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmSMTAPage : LoadingPage
    {
        ConfirmSMTAPageViewModel vm;
        /// <summary>
        /// Null until the first Summary change; after that it is replaced on each change rather
        /// than updated.
        /// </summary>
        Forms9Patch.Label htmlLabel;
        public ConfirmSMTAPage()
        {
            InitializeComponent();
            PropertyChanged += DetailedNewsPage_PropertyChanged;

        }

        private void DetailedNewsPage_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The view model is only picked up here, so Summary changes raised before a
            // BindingContext is set are not shown.
            if (e.PropertyName == "BindingContext")
            {
                vm = (BindingContext as ConfirmSMTAPageViewModel);
                vm.PropertyChanged += Vm_PropertyChanged;
            }
        }

        private void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Summary")
            {
                // Marshalled to the UI thread because the view model can raise Summary changes
                // from a background task; each change swaps the label there in one step.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (htmlLabel != null)
                    {
                        // Unhooks the handler before the old label is dropped, so it stops routing
                        // taps to this page.
                        htmlLabel.ActionTagTapped -= HtmlLabel_ActionTagTapped;
                        mainStack.Children.Remove(htmlLabel);
                    }
                    htmlLabel = new Forms9Patch.Label();
                    htmlLabel.HtmlText = vm.Summary;
                    htmlLabel.ActionTagTapped += HtmlLabel_ActionTagTapped;
                    // Index 0 keeps the summary above the other children of mainStack.
                    mainStack.Children.Insert(0, htmlLabel);
                });
            }
        }

        private async void HtmlLabel_ActionTagTapped(object sender, ActionTagEventArgs e)
        {
            try
            {
                await Browser.OpenAsync(e.Href);
            }
            catch
            {
                // An unexpected error occurred.No browser may be installed on the device.
            }
        }

        /// <summary>
        /// Relies on the page's grandparent being a MasterDetailPage; setting IsPresented shows its
        /// master menu.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
        {
            (Parent.Parent as MasterDetailPage).IsPresented = true;
        }

    }
}
