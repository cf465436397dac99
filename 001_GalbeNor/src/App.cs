using GalbeNor.Interfaces;
using GalbeNor.Manager;
using GalbeNor.Manager.Local;
using GalbeNor.Manager.Server;
using GalbeNor.ViewModels;
using GalbeNor.ViewModels.VideoPageViewModels;
using GalbeNor.Views;
using GalbeNor.Views.VideoPageViews;
using Prism;
using Prism.DryIoc;
using Prism.Ioc;
using System.Globalization;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;

namespace GalbeNor
{
    public partial class App : PrismApplication
    {
        /// <summary>
        /// Set once in the constructor and read through the type, so pages and view models share
        /// one instance of each manager.
        /// </summary>
        public static ILocalDataManager LocalDataManager { get; private set; }

        public static IServerDataManager ServerDataManager { get; private set; }

        public static IPhotoManager PhotoManager { get; private set; }

        public App(IPlatformInitializer initializer) : base(initializer)
        {
            LocalDataManager = new LocalDataManager();
            ServerDataManager = new ServerDataManager();
            PhotoManager = new PhotoManager();
            // Sets the culture that resource string lookups use.
            GalbeNor.Resources.Translations.AppResources.Culture = SetCulture();
            InitStatic();
        }

        /// <summary>
        /// Maps the installed UI language to its neutral culture, so "pt-BR" becomes "pt". Any
        /// language not listed falls back to English.
        /// </summary>
        private CultureInfo SetCulture()
        {
            var topLevelOption = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;

            switch (topLevelOption)
            {
                case "de":
                    return new CultureInfo("de");
                case "es":
                    return new CultureInfo("es");
                case "fr":
                    return new CultureInfo("fr");
                case "it":
                    return new CultureInfo("it");
                case "pl":
                    return new CultureInfo("pl");
                case "pt":
                    return new CultureInfo("pt");
                case "ro":
                    return new CultureInfo("ro");
                case "ru":
                    return new CultureInfo("ru");
                case "si":
                    return new CultureInfo("si");
                case "sl":
                    return new CultureInfo("sl");
                case "hu":
                    return new CultureInfo("hu");
                case "nl":
                    //Dutch
                    return new CultureInfo("nl");
                default:
                    return new CultureInfo("en");
            }

        }

        protected override void OnInitialized()
        {
            // Loads the converters and font keys from App.xaml, which pages opened after this can
            // then use.
            InitializeComponent();

            // Wraps VideoPage in a NavigationPage so later pages can be pushed onto it.
            NavigationService.NavigateAsync("NavigationPage/VideoPage");
        }


        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Page names are the class names; the view models don't follow Prism's naming
            // convention, so each page is paired with its view model here.
            containerRegistry.RegisterForNavigation<NavigationPage>();
            containerRegistry.RegisterForNavigation<VideoPage, VideoPageViewModel>();
            containerRegistry.RegisterForNavigation<LoginPage, LoginPageViewModel>();
        }

        private void InitStatic()
        {
            Converters.CountryConverter.Init();
            Converters.SeedExchangeMaterialDetailsConverter.Init();
        }
    }
}
