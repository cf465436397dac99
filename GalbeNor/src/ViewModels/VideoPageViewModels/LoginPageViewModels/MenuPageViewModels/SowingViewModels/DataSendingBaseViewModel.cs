/*
 * Loads the sowing layout and then the stored data from the server, builds one DataRowVM per plot,
 * and sends the rows back. Initialize fetches the layout first and the data second, and stops at
 * the first failed answer, leaving DataRows null. PopulateDataRows creates the rows and fills each
 * one from the data with Exchange(data, true). SendData checks every row with the page's
 * ValidateRow, copies each row into a fresh SowingData with Exchange(data, false), lets FilterData
 * keep the page's part and posts it. DataRowVM holds every value any page shows, keyed by plot
 * number, with the code lists and prompts its Select commands use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GalbeNor.Enumerations;
using GalbeNor.Manager.Server;
using GalbeNor.Model;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Shared base for the per-plot data pages: loads the layout and the stored data, shows one row
    /// per plot, and sends what the page's FilterData keeps of the rows.
    /// </summary>
    public abstract class DataSendingBaseViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Set from the "user" parameter and handed back to the main page after a successful send;
        /// it stays null when none was passed.
        /// </summary>
        private User _user;
        /// <summary>
        /// Null until Initialize succeeds; SendData treats null or empty as nothing to send.
        /// </summary>
        private List<DataRowVM> _dataRows;

        #endregion

        #region Properties

        /// <summary>
        /// Each derived page supplies its own title and instruction text.
        /// </summary>
        public abstract string PageTitle { get; }

        public abstract string InstructionText { get; }

        /// <summary>
        /// Null hides the tutorial button.
        /// </summary>
        public abstract string TutorialPath { get; }

        /// <summary>
        /// Read from ServerDataManager on every get; no change notification is raised here when it
        /// changes.
        /// </summary>
        public Round CurrentRound => App.ServerDataManager.CurrentRound;

        public List<DataRowVM> DataRows
        {
            get => _dataRows;
            set => SetProperty(ref _dataRows, value);
        }

        /// <summary>
        /// Opens the online tutorial, as TutorialBaseViewModel does.
        /// </summary>
        public ICommand TutorialCommand => new DelegateCommand(async () =>
        {
            if (!IsBusy)
            {
                // IsBusy blocks a second tap from opening a second web view; it is cleared once
                // NavigateAsync completes.
                IsBusy = true;
                NavigationParameters parameters = new NavigationParameters();
                // The address is the server base, then TutorialPath, then the two-letter UI
                // language, so a TutorialPath ending in "/" on a French device ends the address
                // with "/fr". A null TutorialPath adds nothing, since interpolating null gives an
                // empty text.
                parameters.Add("url", Helpers.Constants.Strings.ServerBaseUrl +
                                      $"{TutorialPath}" +
                                      $"{CultureInfo.InstalledUICulture.TwoLetterISOLanguageName}");
                parameters.Add("title", AppResources.TUTORIAL);
                parameters.Add("arrow", null);
                await NavigationService.NavigateAsync("WebViewPage", parameters);
                IsBusy = false;
            }
        });

        /// <summary>
        /// Sends nothing while a row fails ValidateRow; otherwise sends the rows' values, filtered by
        /// the page, and returns to the main page on success.
        /// </summary>
        public ICommand SendData => new DelegateCommand(async () =>
        {
            // Nothing happens when the page is busy or has no rows, e.g. after a failed load.
            if (IsBusy || DataRows == null || DataRows.Count == 0)
                return;

            IsBusy = true;

            // Any stops at the first row that fails, and nothing is sent while one row fails.
            if (DataRows.Any(row => !ValidateRow(row)))
            {
                await DialogService.DisplayAlertAsync(AppResources.ERROR_GENERIC_TITLE, AppResources.REQUIRED_FIELDS, AppResources.OK_TEXT);
                // Cleared so the person can fill the missing fields and send again.
                IsBusy = false;
                return;
            }

            IsLoading = true;

            // A fresh object, initialized first because Exchange writes straight into its
            // dictionaries; a row value that is null is left out of it.
            SowingData data = new SowingData();
            data.Initialize();
            foreach (DataRowVM row in DataRows)
            {
                // false copies row to data, the reverse of the load in PopulateDataRows.
                row.Exchange(data, false);
            }

            // FilterData keeps only the page's own dictionaries, so this page doesn't send the
            // values of other pages.
            ServerResponse response = await App.ServerDataManager.SetDataAsync(FilterData(data));
            if (response.IsSuccessful)
            {
                // Awaited before navigating, so the person sees the success message on this page.
                await DialogService.DisplayAlertAsync(AppResources.SUCCESS_GENERIC_TITLE, AppResources.DATA_SUCCESS, AppResources.OK_TEXT);
                // The absolute path resets the navigation stack to the main page.
                await NavigationService.NavigateAsync("/MenuPage/NavigationPage/MyCSEPage", ("user", _user));
            }
            else
            {
                // On failure the page and its rows stay as they were, so the same values can be
                // sent again.
                HandleResponse(response.Status);
            }

            // Reached after both success and failure.
            IsBusy = IsLoading = false;
        });

        #endregion

        #region Constructor

        protected DataSendingBaseViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        { }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a new SowingData holding only the page's own dictionaries.
        /// </summary>
        protected abstract SowingData FilterData(SowingData data);

        /// <summary>
        /// True when the row may be sent.
        /// </summary>
        protected abstract bool ValidateRow(DataRowVM row);

        /// <summary>
        /// One row per plot of the layout, numbered from 1, holding the values stored for that plot
        /// number; once DataRows holds them all, IsRowEditable decides which rows can be edited.
        /// </summary>
        protected virtual void PopulateDataRows(SowingLayout layout, SowingData data)
        {
            // Rows are built in a local list and assigned to DataRows once, so the view gets one
            // change notification.
            List<DataRowVM> rows = new List<DataRowVM>();
            // A null layout gives no rows; DataRows then becomes an empty list and SendData does
            // nothing.
            List<string> assignments = layout?.Assignments ?? new List<string>();
            for (int i = 0; i < assignments.Count; i++)
            {
                // Plot numbers follow the layout order from 1. Assignments "A", "" and "B" give
                // plots 1, 2 and 3, and plot 2 has an empty variety.
                DataRowVM row = new DataRowVM(DialogService) { Plot = i + 1, Variety = assignments[i] };
                // Fills every value of the row from the data for its plot number; missing entries
                // leave the value null.
                row.Exchange(data, true);
                rows.Add(row);
            }

            DataRows = rows;
            // Editable is false on a new row until this line sets it.
            rows.ForEach(row => row.Editable = IsRowEditable(row, data));
        }

        /// <summary>
        /// A plot without a variety, or whose plants are recorded dead, can't be edited.
        /// </summary>
        protected virtual bool IsRowEditable(DataRowVM row, SowingData data)
        {
            // Variety "A" with PlantDeathDead null or false is editable; PlantDeathDead true or an
            // empty variety is not.
            return !string.IsNullOrEmpty(row.Variety) && row.PlantDeathDead != true;
        }

        /// <summary>
        /// async void: the page shows the loading overlay until the layout and the data arrive.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Without a "user" parameter, _user stays null and is passed as null to the main page
            // after a send.
            if (parameters.TryGetValue("user", out User user))
            {
                _user = user;
            }

            // The overlay covers both fetches and is cleared on each exit below.
            IsLoading = true;

            // The layout is fetched first; if it fails, the data isn't fetched at all.
            ServerResponse<SowingLayout> layoutResponse = await App.ServerDataManager.GetLayoutAsync();
            if (!layoutResponse.IsSuccessful)
            {
                HandleResponse(layoutResponse.Status);
                IsLoading = false;
                return;
            }

            ServerResponse<SowingData> dataResponse = await App.ServerDataManager.GetDataAsync();
            if (!dataResponse.IsSuccessful)
            {
                HandleResponse(dataResponse.Status);
                IsLoading = false;
                return;
            }

            // Nothing stored yet (an empty answer): every row starts empty.
            SowingData data = dataResponse.Result;
            // A successful answer with no result means nothing was stored yet.
            if (data == null)
            {
                data = new SowingData();
                data.Initialize();
            }

            // layoutResponse.Result may be null, which gives an empty row list.
            PopulateDataRows(layoutResponse.Result, data);

            IsLoading = false;
        }

        private void HandleResponse(ResponseStatus status)
        {
            // A status from an error carries the app's own error status; any other failure is
            // judged by its HTTP status.
            if (status.IsFromError)
                HandleErrorResponse(status.ErrorStatus);
            else
                HandleHttpResponse(status.HttpStatus);
        }

        #endregion

        /// <summary>
        /// One plot of a data page. Each page binds only its own values and Select commands; every
        /// command asks the person for the value and keeps the old one when they cancel.
        /// Photos are stored as the picture itself, its JPEG bytes in base64; choices from a fixed list are stored
        /// as codes where the page shows a *Name property, else as the name shown; other choices,
        /// scores and measures are typed in a prompt.
        /// </summary>
        public class DataRowVM : BindableBase
        {
            /// <summary>
            /// Used for the action sheets; text prompts go through the main page instead.
            /// </summary>
            private readonly IPageDialogService _dialogService;

            /// <summary>
            /// Each field matches one SowingData dictionary, apart from plot, variety and editable.
            /// A null field means no value, and Exchange doesn't write it to the data.
            /// </summary>
            private int _plot;
            private string _variety;
            private bool _editable;
            private DateTime? _sowingDate;
            private int? _sowingSeed;
            private string _emergenceImage, _resowingEmergenceImage;
            private DateTime? _emergenceDate, _resowingEmergenceDate;
            private int? _seedlingPlants;
            private string _hypocotylPigmentationImage, _hypocotylPigmentationColor;
            private string _leafImage, _leafShape;
            private string _leafColorChlorophyllImage, _leafColorChlorophyllColor;
            private string _leafColorAnthocyaninImage, _leafColorAnthocyaninColor;
            private string _plantHealthImage, _plantHealthType, _plantHealthNotes;
            private bool? _plantDeathDead;
            private string _plantDeathWhen, _plantDeathWhy;
            private string _growthImage, _growthType;
            private string _floweringStartImage, _floweringMaximumImage;
            private DateTime? _floweringStartDate, _floweringMaximumDate;
            private string _flowerColorImage, _flowerColorStandard, _flowerColorWing;
            private string _noFloweringImage;
            private DateTime? _noFloweringDate;
            private string _podFormationStartImage, _podFormationMaximumImage;
            private DateTime? _podFormationStartDate, _podFormationMaximumDate;
            private string _determinacyImage, _determinacyType;
            private string _podCrossSectionImage, _podCrossSectionType, _podCurvatureImage, _podCurvatureType;
            private string _podColorFreshImage, _podColorFreshColor, _podColorDryImage, _podColorDryColor;
            private string _stemDiameterImage;
            private double? _stemDiameterLength;
            private string _harvestImage;
            private DateTime? _harvestDate;
            private int? _harvestAmountPodNumber, _harvestAmountSeedNumber;
            private double? _harvestAmountSeedMass, _harvestAmountSeedWeight50;
            private string _podAndSeedImage, _podWallFibre, _podLengthImage;
            private double? _podLength, _podWidth;
            private string _seedCoatPatternImage, _seedCoatPatternScore, _seedCoatGroundColorScore, _seedCoatSecondaryColorScore;
            private string _seedVeiningScore, _seedBrillianceScore, _seedShapeScore;
            private string _seedLengthImage, _seedHeightImage;
            private double? _seedLength, _seedWidth, _seedHeight;
            private string _usedAsSeedsImmature, _usedAsSeedsDry, _usedAsFreshPodsGreen, _usedAsFreshPodsYellow;
            private string _ranking;

            public DataRowVM(IPageDialogService dialogService)
            {
                _dialogService = dialogService;
            }

            #region Common

            /// <summary>
            /// The plot number, from 1; also the key of the row's values in every SowingData dictionary.
            /// </summary>
            public int Plot { get => _plot; set => SetProperty(ref _plot, value); }
            /// <summary>
            /// Taken from the layout assignment of this plot; an empty one makes the row
            /// non-editable.
            /// </summary>
            public string Variety { get => _variety; set => SetProperty(ref _variety, value); }
            /// <summary>
            /// Set by the page after the row is created, from IsRowEditable.
            /// </summary>
            public bool Editable { get => _editable; set => SetProperty(ref _editable, value); }

            #endregion

            #region Values

            public DateTime? SowingDate { get => _sowingDate; set => SetProperty(ref _sowingDate, value); }
            /// <summary>
            /// Stored as a number, but chosen from the SeedCounts texts "1" to "10".
            /// </summary>
            public int? SowingSeed { get => _sowingSeed; set => SetProperty(ref _sowingSeed, value); }
            public string EmergenceImage { get => _emergenceImage; set => SetProperty(ref _emergenceImage, value); }
            public DateTime? EmergenceDate { get => _emergenceDate; set => SetProperty(ref _emergenceDate, value); }
            public string ResowingEmergenceImage { get => _resowingEmergenceImage; set => SetProperty(ref _resowingEmergenceImage, value); }
            public DateTime? ResowingEmergenceDate { get => _resowingEmergenceDate; set => SetProperty(ref _resowingEmergenceDate, value); }
            public int? SeedlingPlants { get => _seedlingPlants; set => SetProperty(ref _seedlingPlants, value); }
            public string HypocotylPigmentationImage { get => _hypocotylPigmentationImage; set => SetProperty(ref _hypocotylPigmentationImage, value); }
            public string HypocotylPigmentationColor { get => _hypocotylPigmentationColor; set => SetProperty(ref _hypocotylPigmentationColor, value); }
            public string LeafImage { get => _leafImage; set => SetProperty(ref _leafImage, value); }
            public string LeafShape { get => _leafShape; set => SetProperty(ref _leafShape, value); }
            public string LeafColorChlorophyllImage { get => _leafColorChlorophyllImage; set => SetProperty(ref _leafColorChlorophyllImage, value); }
            public string LeafColorChlorophyllColor { get => _leafColorChlorophyllColor; set => SetProperty(ref _leafColorChlorophyllColor, value); }
            public string LeafColorAnthocyaninImage { get => _leafColorAnthocyaninImage; set => SetProperty(ref _leafColorAnthocyaninImage, value); }
            public string LeafColorAnthocyaninColor { get => _leafColorAnthocyaninColor; set => SetProperty(ref _leafColorAnthocyaninColor, value); }
            public string PlantHealthImage { get => _plantHealthImage; set => SetProperty(ref _plantHealthImage, value); }
            public string PlantHealthType { get => _plantHealthType; set => SetProperty(ref _plantHealthType, value); }
            public string PlantHealthNotes { get => _plantHealthNotes; set => SetProperty(ref _plantHealthNotes, value); }
            /// <summary>
            /// Three states: null for unanswered, true for dead and false for alive; only true
            /// locks the row.
            /// </summary>
            public bool? PlantDeathDead { get => _plantDeathDead; set => SetProperty(ref _plantDeathDead, value); }
            public string PlantDeathWhen { get => _plantDeathWhen; set => SetProperty(ref _plantDeathWhen, value); }
            public string PlantDeathWhy { get => _plantDeathWhy; set => SetProperty(ref _plantDeathWhy, value); }
            public string GrowthImage { get => _growthImage; set => SetProperty(ref _growthImage, value); }
            /// <summary>
            /// SetProperty runs the callback only when the value changed; the callback updates
            /// GrowthTypeName, so the shown name follows the stored code.
            /// </summary>
            public string GrowthType { get => _growthType; set => SetProperty(ref _growthType, value, () => RaisePropertyChanged(nameof(GrowthTypeName))); }
            /// <summary>
            /// "bush" shows the GROWTH_BUSH text, a code not in the list shows as it is, and null
            /// shows nothing.
            /// </summary>
            public string GrowthTypeName => NameOf(GrowthTypes, GrowthType);
            public string FloweringStartImage { get => _floweringStartImage; set => SetProperty(ref _floweringStartImage, value); }
            public DateTime? FloweringStartDate { get => _floweringStartDate; set => SetProperty(ref _floweringStartDate, value); }
            public string FloweringMaximumImage { get => _floweringMaximumImage; set => SetProperty(ref _floweringMaximumImage, value); }
            public DateTime? FloweringMaximumDate { get => _floweringMaximumDate; set => SetProperty(ref _floweringMaximumDate, value); }
            public string FlowerColorImage { get => _flowerColorImage; set => SetProperty(ref _flowerColorImage, value); }
            public string FlowerColorStandard { get => _flowerColorStandard; set => SetProperty(ref _flowerColorStandard, value); }
            public string FlowerColorWing { get => _flowerColorWing; set => SetProperty(ref _flowerColorWing, value); }
            public string NoFloweringImage { get => _noFloweringImage; set => SetProperty(ref _noFloweringImage, value); }
            public DateTime? NoFloweringDate { get => _noFloweringDate; set => SetProperty(ref _noFloweringDate, value); }
            public string PodFormationStartImage { get => _podFormationStartImage; set => SetProperty(ref _podFormationStartImage, value); }
            public DateTime? PodFormationStartDate { get => _podFormationStartDate; set => SetProperty(ref _podFormationStartDate, value); }
            public string PodFormationMaximumImage { get => _podFormationMaximumImage; set => SetProperty(ref _podFormationMaximumImage, value); }
            public DateTime? PodFormationMaximumDate { get => _podFormationMaximumDate; set => SetProperty(ref _podFormationMaximumDate, value); }
            public string DeterminacyImage { get => _determinacyImage; set => SetProperty(ref _determinacyImage, value); }
            public string DeterminacyType { get => _determinacyType; set => SetProperty(ref _determinacyType, value, () => RaisePropertyChanged(nameof(DeterminacyTypeName))); }
            public string DeterminacyTypeName => NameOf(DeterminacyTypes, DeterminacyType);
            public string PodCrossSectionImage { get => _podCrossSectionImage; set => SetProperty(ref _podCrossSectionImage, value); }
            public string PodCrossSectionType { get => _podCrossSectionType; set => SetProperty(ref _podCrossSectionType, value); }
            public string PodCurvatureImage { get => _podCurvatureImage; set => SetProperty(ref _podCurvatureImage, value); }
            public string PodCurvatureType { get => _podCurvatureType; set => SetProperty(ref _podCurvatureType, value); }
            public string PodColorFreshImage { get => _podColorFreshImage; set => SetProperty(ref _podColorFreshImage, value); }
            public string PodColorFreshColor { get => _podColorFreshColor; set => SetProperty(ref _podColorFreshColor, value); }
            public string PodColorDryImage { get => _podColorDryImage; set => SetProperty(ref _podColorDryImage, value); }
            public string PodColorDryColor { get => _podColorDryColor; set => SetProperty(ref _podColorDryColor, value); }
            public string StemDiameterImage { get => _stemDiameterImage; set => SetProperty(ref _stemDiameterImage, value); }
            public double? StemDiameterLength { get => _stemDiameterLength; set => SetProperty(ref _stemDiameterLength, value); }
            public string HarvestImage { get => _harvestImage; set => SetProperty(ref _harvestImage, value); }
            public DateTime? HarvestDate { get => _harvestDate; set => SetProperty(ref _harvestDate, value); }
            public int? HarvestAmountPodNumber { get => _harvestAmountPodNumber; set => SetProperty(ref _harvestAmountPodNumber, value); }
            public double? HarvestAmountSeedMass { get => _harvestAmountSeedMass; set => SetProperty(ref _harvestAmountSeedMass, value); }
            public int? HarvestAmountSeedNumber { get => _harvestAmountSeedNumber; set => SetProperty(ref _harvestAmountSeedNumber, value); }
            public double? HarvestAmountSeedWeight50 { get => _harvestAmountSeedWeight50; set => SetProperty(ref _harvestAmountSeedWeight50, value); }
            public string PodAndSeedImage { get => _podAndSeedImage; set => SetProperty(ref _podAndSeedImage, value); }
            public string PodWallFibre { get => _podWallFibre; set => SetProperty(ref _podWallFibre, value); }
            public string PodLengthImage { get => _podLengthImage; set => SetProperty(ref _podLengthImage, value); }
            public double? PodLength { get => _podLength; set => SetProperty(ref _podLength, value); }
            public double? PodWidth { get => _podWidth; set => SetProperty(ref _podWidth, value); }
            public string SeedCoatPatternImage { get => _seedCoatPatternImage; set => SetProperty(ref _seedCoatPatternImage, value); }
            public string SeedCoatPatternScore { get => _seedCoatPatternScore; set => SetProperty(ref _seedCoatPatternScore, value); }
            public string SeedCoatGroundColorScore { get => _seedCoatGroundColorScore; set => SetProperty(ref _seedCoatGroundColorScore, value); }
            public string SeedCoatSecondaryColorScore { get => _seedCoatSecondaryColorScore; set => SetProperty(ref _seedCoatSecondaryColorScore, value); }
            public string SeedVeiningScore { get => _seedVeiningScore; set => SetProperty(ref _seedVeiningScore, value); }
            public string SeedBrillianceScore { get => _seedBrillianceScore; set => SetProperty(ref _seedBrillianceScore, value); }
            public string SeedShapeScore { get => _seedShapeScore; set => SetProperty(ref _seedShapeScore, value); }
            public string SeedLengthImage { get => _seedLengthImage; set => SetProperty(ref _seedLengthImage, value); }
            public double? SeedLength { get => _seedLength; set => SetProperty(ref _seedLength, value); }
            public double? SeedWidth { get => _seedWidth; set => SetProperty(ref _seedWidth, value); }
            public string SeedHeightImage { get => _seedHeightImage; set => SetProperty(ref _seedHeightImage, value); }
            public double? SeedHeight { get => _seedHeight; set => SetProperty(ref _seedHeight, value); }
            /// <summary>
            /// Same pattern with the Ratings list: "not_tried" shows the NOT_TRIED text and "1" to
            /// "5" show the rank names.
            /// </summary>
            public string UsedAsSeedsImmature { get => _usedAsSeedsImmature; set => SetProperty(ref _usedAsSeedsImmature, value, () => RaisePropertyChanged(nameof(UsedAsSeedsImmatureName))); }
            public string UsedAsSeedsImmatureName => NameOf(Ratings, UsedAsSeedsImmature);
            public string UsedAsSeedsDry { get => _usedAsSeedsDry; set => SetProperty(ref _usedAsSeedsDry, value, () => RaisePropertyChanged(nameof(UsedAsSeedsDryName))); }
            public string UsedAsSeedsDryName => NameOf(Ratings, UsedAsSeedsDry);
            public string UsedAsFreshPodsGreen { get => _usedAsFreshPodsGreen; set => SetProperty(ref _usedAsFreshPodsGreen, value, () => RaisePropertyChanged(nameof(UsedAsFreshPodsGreenName))); }
            public string UsedAsFreshPodsGreenName => NameOf(Ratings, UsedAsFreshPodsGreen);
            public string UsedAsFreshPodsYellow { get => _usedAsFreshPodsYellow; set => SetProperty(ref _usedAsFreshPodsYellow, value, () => RaisePropertyChanged(nameof(UsedAsFreshPodsYellowName))); }
            public string UsedAsFreshPodsYellowName => NameOf(Ratings, UsedAsFreshPodsYellow);
            /// <summary>
            /// Ranks holds the same five rank names as Ratings, with "na" instead of "not_tried".
            /// </summary>
            public string Ranking { get => _ranking; set => SetProperty(ref _ranking, value, () => RaisePropertyChanged(nameof(RankingName))); }
            public string RankingName => NameOf(Ranks, Ranking);

            #endregion

            #region Commands

            // Dates bound to a date picker receive the picked date.
            public ICommand SelectSowingDate => new DelegateCommand<DateTime?>(date => SowingDate = date);
            /// <summary>
            /// The picker's date arrives as the command parameter; a null parameter clears the
            /// value.
            /// </summary>
            public ICommand SelectEmergenceDate => new DelegateCommand<DateTime?>(date => EmergenceDate = date);
            public ICommand SelectResowingEmergenceDate => new DelegateCommand<DateTime?>(date => ResowingEmergenceDate = date);
            public ICommand SelectNoFloweringDate => new DelegateCommand<DateTime?>(date => NoFloweringDate = date);

            // Dates bound to a plain tap are typed in a prompt.
            public ICommand SelectFloweringStartDate => new DelegateCommand(async () => FloweringStartDate = await AskDateAsync(FloweringStartDate));
            /// <summary>
            /// The prompt starts with the current date or today; a cancel or unreadable answer
            /// keeps the current date.
            /// </summary>
            public ICommand SelectFloweringMaximumDate => new DelegateCommand(async () => FloweringMaximumDate = await AskDateAsync(FloweringMaximumDate));
            public ICommand SelectPodFormationStartDate => new DelegateCommand(async () => PodFormationStartDate = await AskDateAsync(PodFormationStartDate));
            public ICommand SelectPodFormationMaximumDate => new DelegateCommand(async () => PodFormationMaximumDate = await AskDateAsync(PodFormationMaximumDate));
            public ICommand SelectHarvestDate => new DelegateCommand(async () => HarvestDate = await AskDateAsync(HarvestDate));

            /// <summary>
            /// Each image command stores a whole picture as base64 text, replacing the previous one
            /// only when a new photo comes back.
            /// </summary>
            public ICommand SelectEmergenceImage => new DelegateCommand(async () => EmergenceImage = await AskImageAsync(EmergenceImage));
            public ICommand SelectResowingEmergenceImage => new DelegateCommand(async () => ResowingEmergenceImage = await AskImageAsync(ResowingEmergenceImage));
            public ICommand SelectHypocotylPigmentationImage => new DelegateCommand(async () => HypocotylPigmentationImage = await AskImageAsync(HypocotylPigmentationImage));
            public ICommand SelectLeafImage => new DelegateCommand(async () => LeafImage = await AskImageAsync(LeafImage));
            public ICommand SelectLeafColorChlorophyllImage => new DelegateCommand(async () => LeafColorChlorophyllImage = await AskImageAsync(LeafColorChlorophyllImage));
            public ICommand SelectLeafColorAnthocyaninImage => new DelegateCommand(async () => LeafColorAnthocyaninImage = await AskImageAsync(LeafColorAnthocyaninImage));
            public ICommand SelectPlantHealthImage => new DelegateCommand(async () => PlantHealthImage = await AskImageAsync(PlantHealthImage));
            public ICommand SelectGrowthImage => new DelegateCommand(async () => GrowthImage = await AskImageAsync(GrowthImage));
            public ICommand SelectFloweringStartImage => new DelegateCommand(async () => FloweringStartImage = await AskImageAsync(FloweringStartImage));
            public ICommand SelectFloweringMaximumImage => new DelegateCommand(async () => FloweringMaximumImage = await AskImageAsync(FloweringMaximumImage));
            public ICommand SelectFlowerColorImage => new DelegateCommand(async () => FlowerColorImage = await AskImageAsync(FlowerColorImage));
            public ICommand SelectNoFloweringImage => new DelegateCommand(async () => NoFloweringImage = await AskImageAsync(NoFloweringImage));
            public ICommand SelectPodFormationStartImage => new DelegateCommand(async () => PodFormationStartImage = await AskImageAsync(PodFormationStartImage));
            public ICommand SelectPodFormationMaximumImage => new DelegateCommand(async () => PodFormationMaximumImage = await AskImageAsync(PodFormationMaximumImage));
            public ICommand SelectDeterminacyImage => new DelegateCommand(async () => DeterminacyImage = await AskImageAsync(DeterminacyImage));
            public ICommand SelectPodCrossSectionImage => new DelegateCommand(async () => PodCrossSectionImage = await AskImageAsync(PodCrossSectionImage));
            public ICommand SelectPodCurvatureImage => new DelegateCommand(async () => PodCurvatureImage = await AskImageAsync(PodCurvatureImage));
            public ICommand SelectPodColorFreshImage => new DelegateCommand(async () => PodColorFreshImage = await AskImageAsync(PodColorFreshImage));
            public ICommand SelectPodColorDryImage => new DelegateCommand(async () => PodColorDryImage = await AskImageAsync(PodColorDryImage));
            public ICommand SelectStemDiameterImage => new DelegateCommand(async () => StemDiameterImage = await AskImageAsync(StemDiameterImage));
            public ICommand SelectHarvestImage => new DelegateCommand(async () => HarvestImage = await AskImageAsync(HarvestImage));
            public ICommand SelectPodAndSeedImage => new DelegateCommand(async () => PodAndSeedImage = await AskImageAsync(PodAndSeedImage));
            public ICommand SelectPodLengthImage => new DelegateCommand(async () => PodLengthImage = await AskImageAsync(PodLengthImage));
            public ICommand SelectSeedCoatPatternImage => new DelegateCommand(async () => SeedCoatPatternImage = await AskImageAsync(SeedCoatPatternImage));
            public ICommand SelectSeedLengthImage => new DelegateCommand(async () => SeedLengthImage = await AskImageAsync(SeedLengthImage));
            public ICommand SelectSeedHeightImage => new DelegateCommand(async () => SeedHeightImage = await AskImageAsync(SeedHeightImage));

            // Choices from a fixed list: an action sheet of their names; the code is stored.
            public ICommand SelectSowingSeed => new DelegateCommand(async () =>
                SowingSeed = ToInt(await AskChoiceAsync(AppResources.SEEDS_SEEDLINGS, SowingSeed?.ToString(), SeedCounts)));
            public ICommand SelectGrowthType => new DelegateCommand(async () => GrowthType = await AskChoiceAsync(AppResources.GROWTH_TYPE, GrowthType, GrowthTypes));
            public ICommand SelectDeterminacyType => new DelegateCommand(async () => DeterminacyType = await AskChoiceAsync(AppResources.DETERMINACY_TYPE, DeterminacyType, DeterminacyTypes));
            /// <summary>
            /// Health type and death cause share the Causes list; their name is stored.
            /// </summary>
            public ICommand SelectPlantHealthType => new DelegateCommand(async () => PlantHealthType = await AskChoiceAsync(AppResources.HEALTH, PlantHealthType, Causes));
            /// <summary>
            /// The month name itself is stored, in the language the app showed it in.
            /// </summary>
            public ICommand SelectDeathWhen => new DelegateCommand(async () => PlantDeathWhen = await AskChoiceAsync(AppResources.PLANT_DEATH_WHEN, PlantDeathWhen, Months));
            public ICommand SelectDeathWhy => new DelegateCommand(async () => PlantDeathWhy = await AskChoiceAsync(AppResources.PLANT_DEATH_WHY, PlantDeathWhy, Causes));
            /// <summary>
            /// The yes or no text is stored as it is shown.
            /// </summary>
            public ICommand SelectPodWallFibre => new DelegateCommand(async () => PodWallFibre = await AskChoiceAsync(AppResources.FIBRE, PodWallFibre, YesNo));
            public ICommand SelectUsedAsSeedsImmature => new DelegateCommand(async () => UsedAsSeedsImmature = await AskChoiceAsync(AppResources.USE_AS_SEEDS_IMMATURE, UsedAsSeedsImmature, Ratings));
            public ICommand SelectUsedAsSeedsDry => new DelegateCommand(async () => UsedAsSeedsDry = await AskChoiceAsync(AppResources.USE_AS_SEEDS_DRY, UsedAsSeedsDry, Ratings));
            public ICommand SelectUsedAsFreshPodsGreen => new DelegateCommand(async () => UsedAsFreshPodsGreen = await AskChoiceAsync(AppResources.USE_AS_FRESH_PODS_GREEN, UsedAsFreshPodsGreen, Ratings));
            public ICommand SelectUsedAsFreshPodsYellow => new DelegateCommand(async () => UsedAsFreshPodsYellow = await AskChoiceAsync(AppResources.USE_AS_FRESH_PODS_YELLOW, UsedAsFreshPodsYellow, Ratings));
            public ICommand SelectRanking => new DelegateCommand(async () => Ranking = await AskChoiceAsync(AppResources.MY_PREFERENCES_VARIETIES_RANK, Ranking, Ranks));

            /// <summary>
            /// The sheet shows the two texts the page shows for true and false.
            /// </summary>
            public ICommand SelectDeathDead => new DelegateCommand(async () =>
            {
                // current is null, so a cancel returns null and the old value is kept. The
                // affirmative text gives true, and the other text gives false.
                string answer = await AskChoiceAsync(AppResources.PLANT_DEATH_DEAD, null, YesNo);
                if (answer != null)
                {
                    PlantDeathDead = answer == AppResources.DETAILEDPHOTO_DELETE_AFFERMATIVE;
                }
            });

            // Free choices and notes: typed in a prompt.
            public ICommand SelectHypocotylPigmentationColor => new DelegateCommand(async () => HypocotylPigmentationColor = await AskTextAsync(AppResources.HYPOCOTYL_COLOR, HypocotylPigmentationColor));
            /// <summary>
            /// Free text; cancel or a blank answer keeps the old text, so a prompt can't empty a
            /// value.
            /// </summary>
            public ICommand SelectLeafShape => new DelegateCommand(async () => LeafShape = await AskTextAsync(AppResources.LEAF_SHAPE, LeafShape));
            public ICommand SelectLeafColorChlorophyllColor => new DelegateCommand(async () => LeafColorChlorophyllColor = await AskTextAsync(AppResources.LEAF_COLOR_CHLOROPHYLL, LeafColorChlorophyllColor));
            public ICommand SelectLeafColorAnthocyaninColor => new DelegateCommand(async () => LeafColorAnthocyaninColor = await AskTextAsync(AppResources.LEAF_COLOR_ANTHOCYANIN, LeafColorAnthocyaninColor));
            public ICommand SelectPlantHealthNotes => new DelegateCommand(async () => PlantHealthNotes = await AskTextAsync(AppResources.CSE_NOTES_FIELD, PlantHealthNotes));
            public ICommand SelectFlowerColorStandard => new DelegateCommand(async () => FlowerColorStandard = await AskTextAsync(AppResources.FLOWER_COLOR_STANDARD, FlowerColorStandard));
            public ICommand SelectFlowerColorWing => new DelegateCommand(async () => FlowerColorWing = await AskTextAsync(AppResources.FLOWER_COLOR_WINGS, FlowerColorWing));
            public ICommand SelectPodCrossSectionType => new DelegateCommand(async () => PodCrossSectionType = await AskTextAsync(AppResources.POD_CROSS_SECTION, PodCrossSectionType));
            public ICommand SelectPodCurvatureType => new DelegateCommand(async () => PodCurvatureType = await AskTextAsync(AppResources.POD_CURVATURE, PodCurvatureType));
            public ICommand SelectPodColorFreshColor => new DelegateCommand(async () => PodColorFreshColor = await AskTextAsync(AppResources.POD_COLOR, PodColorFreshColor));
            public ICommand SelectPodColorDryColor => new DelegateCommand(async () => PodColorDryColor = await AskTextAsync(AppResources.POD_COLOR, PodColorDryColor));

            // Scores: a whole number typed in a prompt, stored as its text.
            public ICommand SelectSeedCoatPatternScore => new DelegateCommand(async () => SeedCoatPatternScore = (await AskIntAsync(AppResources.SEED_COAT_PATTERN, ToInt(SeedCoatPatternScore)))?.ToString());
            public ICommand SelectSeedCoatGroundColor => new DelegateCommand(async () => SeedCoatGroundColorScore = (await AskIntAsync(AppResources.SEED_COAT_GROUND_COLOR, ToInt(SeedCoatGroundColorScore)))?.ToString());
            public ICommand SelectSeedCoatSecondaryColor => new DelegateCommand(async () => SeedCoatSecondaryColorScore = (await AskIntAsync(AppResources.SEED_COAT_SECONDARY_COLOR, ToInt(SeedCoatSecondaryColorScore)))?.ToString());
            public ICommand SelectSeedVeiningScore => new DelegateCommand(async () => SeedVeiningScore = (await AskIntAsync(AppResources.SEED_VEINING, ToInt(SeedVeiningScore)))?.ToString());
            public ICommand SelectSeedBrillianceScore => new DelegateCommand(async () => SeedBrillianceScore = (await AskIntAsync(AppResources.SEED_BRILLIANCE, ToInt(SeedBrillianceScore)))?.ToString());
            public ICommand SelectSeedShapeScore => new DelegateCommand(async () => SeedShapeScore = (await AskIntAsync(AppResources.SEED_SHAPE, ToInt(SeedShapeScore)))?.ToString());

            // Counts and measures: typed in a prompt with a numeric keyboard.
            public ICommand SelectSeedlingPlants => new DelegateCommand(async () => SeedlingPlants = await AskIntAsync(AppResources.PLANTS, SeedlingPlants));
            public ICommand SelectHarvestAmountPodNumber => new DelegateCommand(async () => HarvestAmountPodNumber = await AskIntAsync(AppResources.POD_NUMBER, HarvestAmountPodNumber));
            public ICommand SelectHarvestAmountSeedNumber => new DelegateCommand(async () => HarvestAmountSeedNumber = await AskIntAsync(AppResources.SEED_NUMBER, HarvestAmountSeedNumber));
            /// <summary>
            /// Decimal measures: "2,5" and "2.5" both give 2.5.
            /// </summary>
            public ICommand SelectHarvestAmountSeedMass => new DelegateCommand(async () => HarvestAmountSeedMass = await AskDoubleAsync(AppResources.WEIGHT_IN_G, HarvestAmountSeedMass));
            public ICommand SelectHarvestAmountSeedWeight50 => new DelegateCommand(async () => HarvestAmountSeedWeight50 = await AskDoubleAsync(AppResources.WEIGHT_50, HarvestAmountSeedWeight50));
            public ICommand SelectStemDiameterLength => new DelegateCommand(async () => StemDiameterLength = await AskDoubleAsync(AppResources.WIDTH_IN_MM, StemDiameterLength));
            public ICommand SelectPodLength => new DelegateCommand(async () => PodLength = await AskDoubleAsync(AppResources.LENGTH_IN_CM, PodLength));
            public ICommand SelectPodWidth => new DelegateCommand(async () => PodWidth = await AskDoubleAsync(AppResources.WIDTH_IN_MM, PodWidth));
            public ICommand SelectSeedLength => new DelegateCommand(async () => SeedLength = await AskDoubleAsync(AppResources.LENGTH_IN_MM, SeedLength));
            public ICommand SelectSeedWidth => new DelegateCommand(async () => SeedWidth = await AskDoubleAsync(AppResources.WIDTH_IN_MM, SeedWidth));
            public ICommand SelectSeedHeight => new DelegateCommand(async () => SeedHeight = await AskDoubleAsync(AppResources.HEIGHT_IN_MM, SeedHeight));

            #endregion

            #region Data exchange

            /// <summary>
            /// Copies every value between the row and the data, key Plot: fromData fills the row
            /// from the data (a missing dictionary or key gives an empty value); otherwise the row's
            /// non-empty values are written into the data, whose dictionaries must exist.
            /// </summary>
            internal void Exchange(SowingData data, bool fromData)
            {
                // Every line reads or writes one dictionary and assigns the result back. When
                // writing, the result is the current value itself, so the row doesn't change. When
                // reading, every property is overwritten, and a value absent from the data becomes
                // null.
                SowingDate = Exchange(data.SowingDates, SowingDate, fromData);
                SowingSeed = Exchange(data.SowingSeeds, SowingSeed, fromData);
                EmergenceImage = Exchange(data.EmergenceImages, EmergenceImage, fromData);
                EmergenceDate = Exchange(data.EmergenceDates, EmergenceDate, fromData);
                ResowingEmergenceImage = Exchange(data.ResowingEmergenceImages, ResowingEmergenceImage, fromData);
                ResowingEmergenceDate = Exchange(data.ResowingEmergenceDates, ResowingEmergenceDate, fromData);
                SeedlingPlants = Exchange(data.SeedlingPlants, SeedlingPlants, fromData);
                HypocotylPigmentationImage = Exchange(data.HypocotylPigmentationImages, HypocotylPigmentationImage, fromData);
                HypocotylPigmentationColor = Exchange(data.HypocotylPigmentationColors, HypocotylPigmentationColor, fromData);
                LeafImage = Exchange(data.LeafImages, LeafImage, fromData);
                LeafShape = Exchange(data.LeafShapes, LeafShape, fromData);
                LeafColorChlorophyllImage = Exchange(data.LeafColorChlorophyllImages, LeafColorChlorophyllImage, fromData);
                LeafColorChlorophyllColor = Exchange(data.LeafColorChlorophyllColors, LeafColorChlorophyllColor, fromData);
                LeafColorAnthocyaninImage = Exchange(data.LeafColorAnthocyaninImages, LeafColorAnthocyaninImage, fromData);
                LeafColorAnthocyaninColor = Exchange(data.LeafColorAnthocyaninColors, LeafColorAnthocyaninColor, fromData);
                PlantHealthImage = Exchange(data.PlantHealthImages, PlantHealthImage, fromData);
                PlantHealthType = Exchange(data.PlantHealthTypes, PlantHealthType, fromData);
                PlantHealthNotes = Exchange(data.PlantHealthNotes, PlantHealthNotes, fromData);
                // A null PlantDeathDead isn't written, so the data then holds no entry for this
                // plot.
                PlantDeathDead = Exchange(data.PlantDeathDead, PlantDeathDead, fromData);
                PlantDeathWhen = Exchange(data.PlantDeathWhen, PlantDeathWhen, fromData);
                PlantDeathWhy = Exchange(data.PlantDeathWhy, PlantDeathWhy, fromData);
                GrowthImage = Exchange(data.GrowthImages, GrowthImage, fromData);
                // Setting the code also updates GrowthTypeName through the setter's callback.
                GrowthType = Exchange(data.GrowthTypes, GrowthType, fromData);
                FloweringStartImage = Exchange(data.FloweringStartImages, FloweringStartImage, fromData);
                FloweringStartDate = Exchange(data.FloweringStartDates, FloweringStartDate, fromData);
                FloweringMaximumImage = Exchange(data.FloweringMaximumImages, FloweringMaximumImage, fromData);
                FloweringMaximumDate = Exchange(data.FloweringMaximumDates, FloweringMaximumDate, fromData);
                FlowerColorImage = Exchange(data.FlowerColorImages, FlowerColorImage, fromData);
                FlowerColorStandard = Exchange(data.FlowerColorStandards, FlowerColorStandard, fromData);
                FlowerColorWing = Exchange(data.FlowerColorWings, FlowerColorWing, fromData);
                NoFloweringImage = Exchange(data.NoFloweringImages, NoFloweringImage, fromData);
                NoFloweringDate = Exchange(data.NoFloweringDates, NoFloweringDate, fromData);
                PodFormationStartImage = Exchange(data.PodFormationStartImages, PodFormationStartImage, fromData);
                PodFormationStartDate = Exchange(data.PodFormationStartDates, PodFormationStartDate, fromData);
                PodFormationMaximumImage = Exchange(data.PodFormationMaximumImages, PodFormationMaximumImage, fromData);
                PodFormationMaximumDate = Exchange(data.PodFormationMaximumDates, PodFormationMaximumDate, fromData);
                DeterminacyImage = Exchange(data.DeterminacyImages, DeterminacyImage, fromData);
                DeterminacyType = Exchange(data.DeterminacyTypes, DeterminacyType, fromData);
                PodCrossSectionImage = Exchange(data.PodCrossSectionImages, PodCrossSectionImage, fromData);
                PodCrossSectionType = Exchange(data.PodCrossSectionTypes, PodCrossSectionType, fromData);
                PodCurvatureImage = Exchange(data.PodCurvatureImages, PodCurvatureImage, fromData);
                PodCurvatureType = Exchange(data.PodCurvatureTypes, PodCurvatureType, fromData);
                PodColorFreshImage = Exchange(data.PodColorFreshImages, PodColorFreshImage, fromData);
                PodColorFreshColor = Exchange(data.PodColorFreshColors, PodColorFreshColor, fromData);
                PodColorDryImage = Exchange(data.PodColorDryImages, PodColorDryImage, fromData);
                PodColorDryColor = Exchange(data.PodColorDryColors, PodColorDryColor, fromData);
                StemDiameterImage = Exchange(data.StemDiameterImages, StemDiameterImage, fromData);
                StemDiameterLength = Exchange(data.StemDiameterLengths, StemDiameterLength, fromData);
                HarvestImage = Exchange(data.HarvestImages, HarvestImage, fromData);
                HarvestDate = Exchange(data.HarvestDates, HarvestDate, fromData);
                HarvestAmountPodNumber = Exchange(data.HarvestAmountPodNumbers, HarvestAmountPodNumber, fromData);
                HarvestAmountSeedMass = Exchange(data.HarvestAmountSeedMasses, HarvestAmountSeedMass, fromData);
                HarvestAmountSeedNumber = Exchange(data.HarvestAmountSeedNumbers, HarvestAmountSeedNumber, fromData);
                HarvestAmountSeedWeight50 = Exchange(data.HarvestAmountSeedWeight50, HarvestAmountSeedWeight50, fromData);
                PodAndSeedImage = Exchange(data.PodAndSeedImages, PodAndSeedImage, fromData);
                PodWallFibre = Exchange(data.PodWallFibres, PodWallFibre, fromData);
                PodLengthImage = Exchange(data.PodLengthsImages, PodLengthImage, fromData);
                PodLength = Exchange(data.PodLengths, PodLength, fromData);
                PodWidth = Exchange(data.PodWidths, PodWidth, fromData);
                SeedCoatPatternImage = Exchange(data.SeedCoatPatternImages, SeedCoatPatternImage, fromData);
                SeedCoatPatternScore = Exchange(data.SeedCoatPatternScores, SeedCoatPatternScore, fromData);
                SeedCoatGroundColorScore = Exchange(data.SeedCoatGroundColorScores, SeedCoatGroundColorScore, fromData);
                SeedCoatSecondaryColorScore = Exchange(data.SeedCoatSecondaryColorScores, SeedCoatSecondaryColorScore, fromData);
                SeedVeiningScore = Exchange(data.SeedVeiningScores, SeedVeiningScore, fromData);
                SeedBrillianceScore = Exchange(data.SeedBrillianceScores, SeedBrillianceScore, fromData);
                SeedShapeScore = Exchange(data.SeedShapeScores, SeedShapeScore, fromData);
                SeedLengthImage = Exchange(data.SeedLengthImages, SeedLengthImage, fromData);
                SeedLength = Exchange(data.SeedLengths, SeedLength, fromData);
                SeedWidth = Exchange(data.SeedWidths, SeedWidth, fromData);
                SeedHeightImage = Exchange(data.SeedHeightImages, SeedHeightImage, fromData);
                SeedHeight = Exchange(data.SeedHeights, SeedHeight, fromData);
                UsedAsSeedsImmature = Exchange(data.UsedAsSeedsImmature, UsedAsSeedsImmature, fromData);
                UsedAsSeedsDry = Exchange(data.UsedAsSeedsDry, UsedAsSeedsDry, fromData);
                UsedAsFreshPodsGreen = Exchange(data.UsedAsFreshPodsGreen, UsedAsFreshPodsGreen, fromData);
                UsedAsFreshPodsYellow = Exchange(data.UsedAsFreshPodsYellow, UsedAsFreshPodsYellow, fromData);
                Ranking = Exchange(data.Rankings, Ranking, fromData);
            }

            /// <summary>
            /// T is a reference type or a nullable value type here, so default is null. Reading
            /// plot 2 from {2: 5} gives 5; a missing key or a null dictionary gives null. Writing 7
            /// for plot 2 stores {2: 7}.
            /// </summary>
            private T Exchange<T>(Dictionary<int, T> values, T current, bool fromData)
            {
                if (fromData)
                {
                    // With fromData set, current is ignored.
                    return values != null && values.TryGetValue(Plot, out T value) ? value : default;
                }

                // For a nullable value type with no value this test is false, so an empty int?,
                // double?, bool? or DateTime? isn't written.
                if (current != null)
                {
                    // The indexer adds the key or replaces its value; a null dictionary throws
                    // here. Plot numbers are unique per page, so rows don't overwrite each other.
                    values[Plot] = current;
                }

                return current;
            }

            #endregion

            #region Choices

            // Each choice is (code, name): the code is stored, the name is shown.
            private static (string Code, string Name)[] GrowthTypes => new[]
            {
                ("bush", AppResources.GROWTH_BUSH), ("climbing", AppResources.GROWTH_CLIMBING)
            };

            /// <summary>
            /// Codes "determinate" and "indeterminate" are stored; their texts are shown through
            /// DeterminacyTypeName.
            /// </summary>
            private static (string Code, string Name)[] DeterminacyTypes => new[]
            {
                ("determinate", AppResources.DETERMINACY_DETERMINATE), ("indeterminate", AppResources.DETERMINACY_INDETERMINATE)
            };

            // The pages show these values as they are stored (PlantDeathWhen/Why, PlantHealthType,
            // PodWallFibre), so each is stored as its name.
            private static (string Code, string Name)[] Causes => new[]
            {
                AppResources.ACCIDENT, AppResources.DISEASE, AppResources.DROUGHT, AppResources.HEAT, AppResources.OTHER
            }.Select(name => (name, name)).ToArray();

            /// <summary>
            /// Twelve month names, January to December, each stored as its name.
            /// </summary>
            private static (string Code, string Name)[] Months => new[]
            {
                AppResources.JANUARY, AppResources.FEBRUARY, AppResources.MARCH, AppResources.APRIL, AppResources.MAY,
                AppResources.JUNE, AppResources.JULY, AppResources.AUGUST, AppResources.SEPTEMBER, AppResources.OCTOBER,
                AppResources.NOVEMBER, AppResources.DECEMBER
            }.Select(name => (name, name)).ToArray();

            /// <summary>
            /// The yes and no texts the app's other action sheets use; the plant death page shows
            /// them for true and false.
            /// </summary>
            private static (string Code, string Name)[] YesNo => new[]
            {
                AppResources.DETAILEDPHOTO_DELETE_AFFERMATIVE, AppResources.DETAILEDPHOTO_DELETE_NEGATIVE
            }.Select(name => (name, name)).ToArray();

            /// <summary>
            /// The five rank names, then "na"; the sheet lists them in that order.
            /// </summary>
            private static (string Code, string Name)[] Ranks => RankScale.Concat(new[] { ("na", AppResources.MY_PREFERENCES_VARIETIES_RANK_NA) }).ToArray();

            /// <summary>
            /// The five rank names, then "not_tried".
            /// </summary>
            private static (string Code, string Name)[] Ratings => RankScale.Concat(new[] { ("not_tried", AppResources.NOT_TRIED) }).ToArray();

            /// <summary>
            /// Shared by Ranks and Ratings, so both show the same five names with the codes "1" to
            /// "5". As an expression-bodied property, it builds a new array with the current texts
            /// on every read.
            /// </summary>
            private static (string Code, string Name)[] RankScale => new[]
            {
                ("1", AppResources.MY_PREFERENCES_VARIETIES_RANK_1), ("2", AppResources.MY_PREFERENCES_VARIETIES_RANK_2),
                ("3", AppResources.MY_PREFERENCES_VARIETIES_RANK_3), ("4", AppResources.MY_PREFERENCES_VARIETIES_RANK_4),
                ("5", AppResources.MY_PREFERENCES_VARIETIES_RANK_5)
            };

            /// <summary>
            /// 1 to 10 seeds or seedlings, the range the re-sowing page offers.
            /// </summary>
            private static (string Code, string Name)[] SeedCounts =>
                Enumerable.Range(1, 10).Select(n => (n.ToString(), n.ToString())).ToArray();

            /// <summary>
            /// The name of a code; a code not in the list is shown as it is.
            /// </summary>
            private static string NameOf((string Code, string Name)[] choices, string code) =>
                code == null ? null : choices.Where(c => c.Code == code).Select(c => c.Name).DefaultIfEmpty(code).First();

            #endregion

            #region Asking

            /// <summary>
            /// An action sheet of the names; returns the code of the one picked, or current on cancel.
            /// </summary>
            private async Task<string> AskChoiceAsync(string title, string current, (string Code, string Name)[] choices)
            {
                // The sheet returns the tapped button text, which on cancel is the cancel text and
                // not a name.
                string answer = await _dialogService.DisplayActionSheetAsync(title, AppResources.POPUP_CANCEL, null,
                    choices.Select(c => c.Name).ToArray());
                // The tapped name is looked up, and the first matching choice's code is returned.
                // Tapping the GROWTH_BUSH text returns "bush"; no match returns current.
                return choices.Where(c => c.Name == answer).Select(c => c.Code).DefaultIfEmpty(current).First();
            }

            /// <summary>
            /// Asks camera or gallery, then takes or picks the photo; returns the picture PhotoManager
            /// saved, in base64, or current when the person cancels or no photo comes back.
            /// </summary>
            private async Task<string> AskImageAsync(string current)
            {
                string answer = await _dialogService.DisplayActionSheetAsync(AppResources.POPUP_TITLE, AppResources.POPUP_CANCEL, null,
                    AppResources.POPUP_PHOTO, AppResources.POPUP_GALLERY);
                // Any answer other than the two options, cancel included, keeps the current
                // picture.
                if (answer != AppResources.POPUP_PHOTO && answer != AppResources.POPUP_GALLERY)
                {
                    return current;
                }

                // The first option takes a photo with the camera, the second picks one from the
                // gallery; a null path means none came back.
                string path = await App.PhotoManager.TakePhotoAsync(answer == AppResources.POPUP_PHOTO ? PhotoEnum.WITHOUT_FLOWER : PhotoEnum.GALLERY);
                // The whole file is read into memory and encoded: base64 turns every 3 bytes into
                // 4 characters, so a 3,000-byte JPEG becomes 4,000 characters.
                return path == null ? current : Convert.ToBase64String(File.ReadAllBytes(path));
            }

            /// <summary>
            /// A prompt that starts with the current text; cancel or a blank answer keeps current.
            /// </summary>
            private static async Task<string> AskTextAsync(string title, string current) =>
                await PromptAsync(title, current, Keyboard.Default) ?? current;

            /// <summary>
            /// A whole number; cancel or an answer that is not one keeps current.
            /// </summary>
            private static async Task<int?> AskIntAsync(string title, int? current) =>
                ToInt(await PromptAsync(title, current?.ToString(CultureInfo.InvariantCulture), Keyboard.Numeric)) ?? current;

            /// <summary>
            /// A decimal number, with a point or a comma; cancel or an answer that is not one keeps
            /// current.
            /// </summary>
            private static async Task<double?> AskDoubleAsync(string title, double? current)
            {
                // The prompt starts with the invariant text of the current value, e.g. 2.5 as
                // "2.5", whatever the device language.
                string answer = await PromptAsync(title, current?.ToString(CultureInfo.InvariantCulture), Keyboard.Numeric);
                // Commas become points before parsing, so "2,5" gives 2.5. Float allows no
                // thousands separator, so "1,234.5" becomes "1.234.5", which fails and keeps
                // current.
                return double.TryParse(answer?.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double value)
                    ? value
                    : current;
            }

            /// <summary>
            /// A date typed as day/month/year (as the pages show dates) or year-month-day; the prompt
            /// starts with the current date, or today. Cancel or an answer that is not a date keeps
            /// current.
            /// </summary>
            private static async Task<DateTime?> AskDateAsync(DateTime? current)
            {
                // The prompt starts in "dd/MM/yyyy" form, with two-digit day and month.
                string answer = await PromptAsync(AppResources.DATE,
                    (current ?? DateTime.Today).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), Keyboard.Default);
                // "d/M/yyyy" accepts one or two digits for day and month, so the prefilled text
                // and shorter forms both parse. A two-digit year matches neither format and keeps
                // current.
                return DateTime.TryParseExact(answer, new[] { "d/M/yyyy", "yyyy-M-d" }, CultureInfo.InvariantCulture,
                    DateTimeStyles.None, out DateTime date)
                    ? date
                    : current;
            }

            /// <summary>
            /// The typed text, trimmed, or null on cancel or a blank answer. The page dialog service
            /// has no prompt, so it is shown on the main page.
            /// </summary>
            private static async Task<string> PromptAsync(string title, string initialValue, Keyboard keyboard)
            {
                // A maximum length of -1 sets no limit; a null initial value starts the entry
                // empty, and cancel returns null.
                string answer = await Application.Current.MainPage.DisplayPromptAsync(title, null, AppResources.OK_TEXT,
                    AppResources.POPUP_CANCEL, null, -1, keyboard, initialValue ?? "");
                // Blank and cancel both become null, which every Ask method reads as "keep
                // current".
                return string.IsNullOrWhiteSpace(answer) ? null : answer.Trim();
            }

            /// <summary>
            /// Integer accepts an optional sign and surrounding white space; "3.0", text and null
            /// give null.
            /// </summary>
            private static int? ToInt(string text) =>
                int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : (int?)null;

            #endregion
        }
    }
}
