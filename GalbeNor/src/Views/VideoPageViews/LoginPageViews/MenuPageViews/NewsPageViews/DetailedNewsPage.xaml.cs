/*
 * Shows a news article's HTML in a Forms9Patch label and keeps it in step with the page's view
 * model. The label starts with the static LastHtmlContent. Once a BindingContext is set, the page
 * subscribes to that view model and replaces the text whenever its News property changes. Tapped
 * links are handed to the system launcher.
 */
using System;
using System.ComponentModel;

using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.NewsPageViewModels;
using GalbeNor.Views.CustomViews;
using Forms9Patch;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.NewsPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailedNewsPage : LoadingPage
    {
        DetailedNewsPageViewModel vm;
 
        public DetailedNewsPage()
        {
            InitializeComponent();

            htmlLabel.HtmlText = LastHtmlContent;
            htmlLabel.ActionTagTapped += HtmlLabel_ActionTagTapped;
            PropertyChanged += DetailedNewsPage_PropertyChanged;
        }

        void DetailedNewsPage_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(DetailedNewsPage.BindingContext))
            {
                vm = BindingContext as DetailedNewsPageViewModel;
                vm.PropertyChanged += Vm_PropertyChanged;
            }
        }

        void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == nameof(vm.News))
            {
                // Only a change to News refreshes the label; other view model properties are
                // ignored.
                htmlLabel.HtmlText = vm.News.ContentHtml;
            }
        }

        //Launch url to browser
        async void HtmlLabel_ActionTagTapped(object sender, ActionTagEventArgs e)
        {
            try
            {
                // Any exception from the launch is swallowed below, so a link that fails to open
                // leaves the page as it was.
                await Launcher.TryOpenAsync(e.Href);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shared by all instances and read only in the constructor, so changing it later doesn't
        /// affect pages already built.
        /// </summary>
        public static string LastHtmlContent = "";
	}
}
