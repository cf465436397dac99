/*
 * Bootstraps a Prism application on the DryIoc container for Xamarin.Forms. The constructor
 * creates the local data, server data and photo managers and publishes them through static
 * properties, so other code can reach them without the container. It then fixes the culture used
 * for translated resources and runs static setup for two converters. Prism drives the rest:
 * RegisterTypes tells the container which page class to build for each navigation name and which
 * view model to bind to it. OnInitialized loads the application XAML and opens the first screen,
 * and every navigation string used in the app must match a registered name.
 */
using GalbeNor.Interfaces;
using GalbeNor.Manager;
using GalbeNor.Manager.Local;
using GalbeNor.Manager.Server;
using GalbeNor.ViewModels;
using GalbeNor.ViewModels.VideoPageViewModels;
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels;
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels;
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.CSERound2ViewModels;
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.CSEViewModels;
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels;
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.NewsPageViewModels;
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.PhotosPageViewModels;
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.PhotosPageViewModels.DetailedPhotoPageViewModels;
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels;
using GalbeNor.Views;
using GalbeNor.Views.VideoPageViews;
using GalbeNor.Views.VideoPageViews.LoginPageViews;
using GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews;
using GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSERound2Views;
using GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSEViews;
using GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews;
using GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.NewsPageViews;
using GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.PhotosPageViews;
using GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.PhotosPageViews.DetailedPhotoPageViews;
using GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.PracticeAgendaPageViews;
using GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews;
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
        /// Shared local data manager. The private setter means only App can replace it, and it is
        /// assigned in the constructor, so callers should read it only after an App has been
        /// constructed.
        /// </summary>
        public static ILocalDataManager LocalDataManager { get; private set; }

        /// <summary>
        /// Server data manager, assigned alongside the other two. Because it is static, a second
        /// App instance would overwrite the instance that every caller sees.
        /// </summary>
        public static IServerDataManager ServerDataManager { get; private set; }

        /// <summary>
        /// Photo manager, created with a parameterless constructor like the other two, so none of
        /// the three receives dependencies from the container.
        /// </summary>
        public static IPhotoManager PhotoManager { get; private set; }

        /// <summary>
        /// The initializer goes to Prism's base constructor, which lets each platform project add
        /// its own registrations. C# runs that base constructor to completion before this body, so
        /// the managers, culture and converters set below are assigned only after base
        /// initialization has returned.
        /// </summary>
        public App(IPlatformInitializer initializer) : base(initializer)
        {
            // The concrete managers are built with new rather than resolved from the container.
            // They aren't registered in RegisterTypes, and other code reaches them through these
            // static properties.
            LocalDataManager = new LocalDataManager();
            ServerDataManager = new ServerDataManager();
            // None of the three constructors takes arguments, so the order in which they are
            // created here doesn't matter.
            PhotoManager = new PhotoManager();
            // AppResources.Culture takes precedence over the thread's UI culture for lookups made
            // through the generated resource class. Strings therefore follow SetCulture's choice,
            // so a device installed in Italian gets Italian strings even if the current thread
            // culture differs.
            GalbeNor.Resources.Translations.AppResources.Culture = SetCulture();
            // Runs last, so the managers and the resource culture above are already in place when
            // the converters' Init methods execute.
            InitStatic();
        }

        /// <summary>
        /// Maps the operating system's installed UI language to a neutral culture among the
        /// translated languages, falling back to English. Only the two-letter code is compared, so
        /// the region is dropped. For example, fr-CA gives fr and returns neutral fr, while ja-JP
        /// gives ja, matches no case and returns en. A language with no case here silently falls
        /// back to en.
        /// </summary>
        private CultureInfo SetCulture()
        {
            // InstalledUICulture is the culture the OS was installed with, not CurrentUICulture,
            // so a user who later changes the display language may still get the installed one.
            var topLevelOption = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;

            // TwoLetterISOLanguageName yields lowercase codes, so these exact, case-sensitive
            // string comparisons need no case folding.
            switch (topLevelOption)
            {
                case "de":
                    // Each case builds a neutral culture from the matched code, so resource lookup
                    // uses the language-level translation rather than a regional variant.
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
                // Any language without a case lands here, including English itself and the
                // invariant culture, whose code is iv.
                default:
                    // en is also a neutral culture, so every unmatched language sees the English
                    // neutral resources.
                    return new CultureInfo("en");
            }

        }

        /// <summary>
        /// Prism calls this after the container is built and RegisterTypes has run.
        /// InitializeComponent must come first because it loads the application-level XAML
        /// resources that pages created by the navigation below may reference.
        /// </summary>
        protected override void OnInitialized()
        {
            InitializeComponent();

            // An absolute path: NavigationPage becomes the root with VideoPage pushed inside it,
            // so later relative navigations from VideoPage stack within that navigation page. Both
            // segments are names registered in RegisterTypes. A misspelled name fails at run time
            // during navigation, not at compile time.
            NavigationService.NavigateAsync("NavigationPage/VideoPage");
        }


        /// <summary>
        /// Registers each page under its class name as the navigation key and, in the two-type
        /// form, binds the given view model to the page when Prism creates it. A page renamed
        /// without updating the navigation strings that refer to it will still build but fail to
        /// navigate. Two pages with the same class name would compete for one key.
        /// </summary>
        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Page names are the class names; the view models don't follow Prism's naming
            // convention, so each page is paired with its view model here.
            containerRegistry.RegisterForNavigation<NavigationPage>();
            // VideoPage is the page OnInitialized navigates to, so removing or renaming this
            // registration breaks startup.
            containerRegistry.RegisterForNavigation<VideoPage, VideoPageViewModel>();
            containerRegistry.RegisterForNavigation<LoginPage, LoginPageViewModel>();
            containerRegistry.RegisterForNavigation<ForgotPasswordPage, ForgotPasswordPageViewModel>();
            containerRegistry.RegisterForNavigation<MenuPage, MenuPageViewModel>();
            containerRegistry.RegisterForNavigation<RegistrationAppPage, RegistrationAppPageViewModel>();
            // Registered without a view model type, so this call pairs none. Any binding context
            // must come from the page itself or from Prism's conventional lookup.
            containerRegistry.RegisterForNavigation<AlreadyValidatedPage>();
            containerRegistry.RegisterForNavigation<ContactUsPage, ContactUsPageViewModel>();
            containerRegistry.RegisterForNavigation<NewsPage, NewsPageViewModel>();
            containerRegistry.RegisterForNavigation<PhotosPage, PhotosPageViewModel>();
            containerRegistry.RegisterForNavigation<SowingPage, SowingPageViewModel>();
            containerRegistry.RegisterForNavigation<ValidationPage, ValidationPageViewModel>();
            containerRegistry.RegisterForNavigation<WebViewPage, WebViewPageViewModel>();
            containerRegistry.RegisterForNavigation<ChoosingTerrainPage, ChoosingTerrainPageViewModel>();
            containerRegistry.RegisterForNavigation<OldRegistrationPage, OldRegistrationPageViewModel>();
            containerRegistry.RegisterForNavigation<PreNewRegistrationPage, PreNewRegistrationPageViewModel>();
            containerRegistry.RegisterForNavigation<PreOldRegistrationPage, PreOldRegistrationPageViewModel>();
            containerRegistry.RegisterForNavigation<PreSeedExchangePage, PreSeedExchangePageViewModel>();
            containerRegistry.RegisterForNavigation<RegistrationPage, RegistrationPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedExchangePage, SeedExchangePageViewModel>();
            containerRegistry.RegisterForNavigation<StatusRegistrationPage, StatusRegistrationPageViewModel>();
            containerRegistry.RegisterForNavigation<UnregisterPage, UnregisterPageViewModel>();
            containerRegistry.RegisterForNavigation<AlreadyRegisteredPage, AlreadyRegisteredPageViewModel>();
            containerRegistry.RegisterForNavigation<CSEConditionsPage, CSEConditionsPageViewModel>();
            containerRegistry.RegisterForNavigation<CSEPage, CSEPageViewModel>();
            containerRegistry.RegisterForNavigation<ConfirmInfoPage, ConfirmInfoPageViewModel>();
            containerRegistry.RegisterForNavigation<ConfirmSMTAPage, ConfirmSMTAPageViewModel>();
            containerRegistry.RegisterForNavigation<RegisterForExperimentPage, RegisterForExperimentPageViewModel>();
            containerRegistry.RegisterForNavigation<RegistrationCSE2Page, RegistrationCSE2PageViewModel>();
            containerRegistry.RegisterForNavigation<SMTAInformationPage, SMTAInformationPageViewModel>();
            containerRegistry.RegisterForNavigation<StatusMessagePage, StatusMessagePageViewModel>();
            containerRegistry.RegisterForNavigation<AcceptedSeedRequestsPage, AcceptedSeedRequestsPageViewModel>();
            containerRegistry.RegisterForNavigation<CSESeedExchangePage, CSESeedExchangePageViewModel>();
            containerRegistry.RegisterForNavigation<ChangeChosenLayoutPage, ChangeChosenLayoutPageViewModel>();
            containerRegistry.RegisterForNavigation<ChangeSkillLevelPage, ChangeSkillLevelPageViewModel>();
            containerRegistry.RegisterForNavigation<DetailedSeedRequestPage, DetailedSeedRequestPageViewModel>();
            containerRegistry.RegisterForNavigation<DetailedSenderPage, DetailedSenderPageViewModel>();
            containerRegistry.RegisterForNavigation<EmergenceMenuPage, EmergenceMenuPageViewModel>();
            containerRegistry.RegisterForNavigation<FilterSendersPage, FilterSendersPageViewModel>();
            containerRegistry.RegisterForNavigation<FloweringMenuPage, FloweringMenuPageViewModel>();
            containerRegistry.RegisterForNavigation<HarvestingMenuPage, HarvestingMenuPageViewModel>();
            containerRegistry.RegisterForNavigation<MyCSEPage, MyCSEPageViewModel>();
            containerRegistry.RegisterForNavigation<PlantGrowthMenuPage, PlantGrowthMenuPageViewModel>();
            containerRegistry.RegisterForNavigation<PodRipeningMenuPage, PodRipeningMenuPageViewModel>();
            containerRegistry.RegisterForNavigation<PostPodsHarvestMenuPage, PostPodsHarvestMenuPageViewModel>();
            containerRegistry.RegisterForNavigation<PostSeedsHarvestMenuPage, PostSeedsHarvestMenuPageViewModel>();
            containerRegistry.RegisterForNavigation<PreUpdateSeedExchangePage, PreUpdateSeedExchangePageViewModel>();
            containerRegistry.RegisterForNavigation<ReceiveSeedsPage, ReceiveSeedsPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedExchangeRequestsPage, SeedExchangeRequestsPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedRequestReceiverPage, SeedRequestReceiverPageViewModel>();
            containerRegistry.RegisterForNavigation<SendersPage, SendersPageViewModel>();
            containerRegistry.RegisterForNavigation<SendingSeedsPage, SendingSeedsPageViewModel>();
            containerRegistry.RegisterForNavigation<SkillLevelBasicPage, SkillLevelBasicPageViewModel>();
            containerRegistry.RegisterForNavigation<SkillLevelChoosePage, SkillLevelChoosePageViewModel>();
            containerRegistry.RegisterForNavigation<SkillLevelExpertPage, SkillLevelExpertPageViewModel>();
            containerRegistry.RegisterForNavigation<SkillLevelIntroPage, SkillLevelIntroPageViewModel>();
            containerRegistry.RegisterForNavigation<SkillLevelMediumPage, SkillLevelMediumPageViewModel>();
            containerRegistry.RegisterForNavigation<SowingMenuPage, SowingMenuPageViewModel>();
            containerRegistry.RegisterForNavigation<UpdateSeedExchangePage, UpdateSeedExchangePageViewModel>();
            containerRegistry.RegisterForNavigation<UseBeansMenuPage, UseBeansMenuPageViewModel>();
            containerRegistry.RegisterForNavigation<DetailedNewsPage, DetailedNewsPageViewModel>();
            containerRegistry.RegisterForNavigation<AddPhotoPage, AddPhotoPageViewModel>();
            containerRegistry.RegisterForNavigation<DetailedPhotoPage, DetailedPhotoPageViewModel>();
            containerRegistry.RegisterForNavigation<FilterPhotosPage, FilterPhotosPageViewModel>();
            containerRegistry.RegisterForNavigation<ModifyPhotoPage, ModifyPhotoPageViewModel>();
            // CourseSchedulePage, BaseTutorialPage and DataRecoveryPage, like AlreadyValidatedPage
            // and NavigationPage, are registered without a paired view model.
            containerRegistry.RegisterForNavigation<CourseSchedulePage>();
            containerRegistry.RegisterForNavigation<BaseTutorialPage>();
            containerRegistry.RegisterForNavigation<DataRecoveryPage>();
            containerRegistry.RegisterForNavigation<DesignPage, DesignPageViewModel>();
            // Many of these screens come as a pair: an entry page and a matching Tutorial page,
            // each with its own view model. Adding another such pair means registering both, so
            // either can be reached by name.
            containerRegistry.RegisterForNavigation<DeterminacyPage, DeterminacyPageViewModel>();
            containerRegistry.RegisterForNavigation<DeterminacyTutorialPage, DeterminacyTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<EmergenceDatePage, EmergenceDatePageViewModel>();
            containerRegistry.RegisterForNavigation<EmergencePage, EmergencePageViewModel>();
            // This view model name drops the Page suffix its neighbours carry, so a search for
            // EnabledBeansPageViewModel finds nothing; this pairing is what connects the two.
            containerRegistry.RegisterForNavigation<EnabledBeansPage, EnabledBeansViewModel>();
            containerRegistry.RegisterForNavigation<FirstLayoutChoosingPage, FirstLayoutChoosingPageViewModel>();
            containerRegistry.RegisterForNavigation<FlowerColorPage, FlowerColorPageViewModel>();
            containerRegistry.RegisterForNavigation<FlowerColorTutorialPage, FlowerColorTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<FloweringMaximumPage, FloweringMaximumPageViewModel>();
            containerRegistry.RegisterForNavigation<FloweringMaximumTutorialPage, FloweringMaximumTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<FloweringStartPage, FloweringStartPageViewModel>();
            containerRegistry.RegisterForNavigation<FloweringStartTutorialPage, FloweringStartTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<HarvestPage, HarvestPageViewModel>();
            containerRegistry.RegisterForNavigation<HarvestTutorialPage, HarvestTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<HypocotylPigmentationPage, HypocotylPigmentationPageViewModel>();
            containerRegistry.RegisterForNavigation<HypocotylPigmentationTutorialPage, HypocotylPigmentationTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<LeafColorAnthocyaninPage, LeafColorAnthocyaninPageViewModel>();
            containerRegistry.RegisterForNavigation<LeafColorAnthocyaninTutorialPage, LeafColorAnthocyaninTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<LeafColorChlorophyllPage, LeafColorChlorophyllPageViewModel>();
            containerRegistry.RegisterForNavigation<LeafColorChlorophyllTutorialPage, LeafColorChlorophyllTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<LeafShapePage, LeafShapePageViewModel>();
            containerRegistry.RegisterForNavigation<LeafShapeTutorialPage, LeafShapeTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<MyPreferencesTraitsPage, MyPreferencesTraitsPageViewModel>();
            containerRegistry.RegisterForNavigation<MyPreferencesTutorialPage, MyPreferencesTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<MyPreferencesVarietiesPage, MyPreferencesVarietiesPageViewModel>();
            containerRegistry.RegisterForNavigation<NoFloweringPage, NoFloweringPageViewModel>();
            containerRegistry.RegisterForNavigation<NoFloweringTutorialPage, NoFloweringTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<OnePlotPerVarietyPage, OnePlotPerVarietyPageViewModel>();
            containerRegistry.RegisterForNavigation<PlantDeathPage, PlantDeathPageViewModel>();
            containerRegistry.RegisterForNavigation<PlantGrowthPage, PlantGrowthPageViewModel>();
            containerRegistry.RegisterForNavigation<PlantGrowthTutorialPage, PlantGrowthTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<PlantHealthPage, PlantHealthPageViewModel>();
            containerRegistry.RegisterForNavigation<PlantHealthTutorialPage, PlantHealthTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<PodAndSeedMorphologyPage, PodAndSeedMorphologyPageViewModel>();
            containerRegistry.RegisterForNavigation<PodAndSeedMorphologyTutorialPage, PodAndSeedMorphologyTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<PodColorDryPage, PodColorDryPageViewModel>();
            containerRegistry.RegisterForNavigation<PodColorDryTutorialPage, PodColorDryTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<PodColorFreshPage, PodColorFreshPageViewModel>();
            containerRegistry.RegisterForNavigation<PodColorFreshTutorialPage, PodColorFreshTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<PodCrossSectionPage, PodCrossSectionPageViewModel>();
            containerRegistry.RegisterForNavigation<PodCrossSectionTutorialPage, PodCrossSectionTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<PodCurvaturePage, PodCurvaturePageViewModel>();
            containerRegistry.RegisterForNavigation<PodCurvatureTutorialPage, PodCurvatureTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<PodFormationMaximumPage, PodFormationMaximumPageViewModel>();
            containerRegistry.RegisterForNavigation<PodFormationMaximumTutorialPage, PodFormationMaximumTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<PodFormationStartPage, PodFormationStartPageViewModel>();
            containerRegistry.RegisterForNavigation<PodFormationStartTutorialPage, PodFormationStartTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<PodLengthPage, PodLengthPageViewModel>();
            containerRegistry.RegisterForNavigation<PodLengthTutorialPage, PodLengthTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<PodNumberPage, PodNumberPageViewModel>();
            containerRegistry.RegisterForNavigation<PodNumberTutorialPage, PodNumberTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<PodWallFibrePage, PodWallFibrePageViewModel>();
            containerRegistry.RegisterForNavigation<PodWallFibreTutorialPage, PodWallFibreTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<PodWidthPage, PodWidthPageViewModel>();
            containerRegistry.RegisterForNavigation<PodWidthTutorialPage, PodWidthTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<PreGerminationPage, PreGerminationPageViewModel>();
            containerRegistry.RegisterForNavigation<ReEmergencePage, ReEmergencePageViewModel>();
            containerRegistry.RegisterForNavigation<ReSowingDatePage, ReSowingDatePageViewModel>();
            containerRegistry.RegisterForNavigation<ReSowingPage, ReSowingPageViewModel>();
            containerRegistry.RegisterForNavigation<ReSownPlotsPage, ReSownPlotsPageViewModel>();
            containerRegistry.RegisterForNavigation<SecondLayoutChoosingPage, SecondLayoutChoosingPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedBrilliancePage, SeedBrilliancePageViewModel>();
            containerRegistry.RegisterForNavigation<SeedBrillianceTutorialPage, SeedBrillianceTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedCoatGroundColorPage, SeedCoatGroundColorPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedCoatGroundColorTutorialPage, SeedCoatGroundColorTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedCoatPatternPage, SeedCoatPatternPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedCoatPatternTutorialPage, SeedCoatPatternTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedCoatSecondaryColorPage, SeedCoatSecondaryColorPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedCoatSecondaryColorTutorialPage, SeedCoatSecondaryColorTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedHeightPage, SeedHeightPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedHeightTutorialPage, SeedHeightTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedLengthPage, SeedLengthPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedLengthTutorialPage, SeedLengthTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedMassPage, SeedMassPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedMassTutorialPage, SeedMassTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedNumberPage, SeedNumberPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedNumberTutorialPage, SeedNumberTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedShapePage, SeedShapePageViewModel>();
            containerRegistry.RegisterForNavigation<SeedShapeTutorialPage, SeedShapeTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedVeiningPage, SeedVeiningPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedVeiningTutorialPage, SeedVeiningTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedWidthPage, SeedWidthPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedWidthTutorialPage, SeedWidthTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<SeedlingEstablishmentPage, SeedlingEstablishmentPageViewModel>();
            containerRegistry.RegisterForNavigation<SowingDatePage, SowingDatePageViewModel>();
            containerRegistry.RegisterForNavigation<StemDiameterPage, StemDiameterPageViewModel>();
            containerRegistry.RegisterForNavigation<StemDiameterTutorialPage, StemDiameterTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<TransplantationPage, TransplantationPageViewModel>();
            containerRegistry.RegisterForNavigation<TwoPlotsPerVarietyPage, TwoPlotsPerVarietyPageViewModel>();
            containerRegistry.RegisterForNavigation<UseFreshPage, UseFreshPageViewModel>();
            containerRegistry.RegisterForNavigation<UseFreshTutorialPage, UseFreshTutorialPageViewModel>();
            containerRegistry.RegisterForNavigation<UseSeedsPage, UseSeedsPageViewModel>();
            // Registration order doesn't affect lookup by name, so new entries can go anywhere in
            // this method as long as each page class name stays unique.
            containerRegistry.RegisterForNavigation<UseSeedsTutorialPage, UseSeedsTutorialPageViewModel>();
        }

        /// <summary>
        /// Static setup for the two converters. Because it runs from the constructor, each new App
        /// instance calls both Init methods again.
        /// </summary>
        private void InitStatic()
        {
            // Each Init is a static call with no arguments, so whatever the converters prepare
            // can't depend on anything passed from App.
            Converters.CountryConverter.Init();
            Converters.SeedExchangeMaterialDetailsConverter.Init();
        }
    }
}
