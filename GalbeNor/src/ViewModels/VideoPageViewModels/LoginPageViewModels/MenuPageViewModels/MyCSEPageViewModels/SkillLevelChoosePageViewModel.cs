/*
 * Lets the user pick a skill level and saves it on the server. ChooseSkillLevelCommand sends the
 * level, reads it back, stores the returned value on the shared user object, shows a success
 * message and goes to the MyCSE page with that user. A failure in either request goes to the base
 * HTTP or error handler, depending on its source, and the page stays open.
 */
namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    #region --Imports--
    using GalbeNor.Enumerations;
    using GalbeNor.Manager.Server;
    using GalbeNor.Model.User;
    using GalbeNor.Resources.Translations;
    using Prism.Commands;
    using Prism.Navigation;
    using Prism.Services;
    using System;
    #endregion

    public class SkillLevelChoosePageViewModel : ViewModelBase
    {
        private User _user;

        #region -- Public properties --

        public DelegateCommand<string> ChooseSkillLevelCommand
        {
            get
            {
                return new DelegateCommand<string>(async (level) =>
                {
                    // Only the text of a whole number from 0 to 3 passes and is cast to
                    // SkillLevel. "2" is sent as (SkillLevel)2, while "4", "-1" or "abc" are
                    // ignored without a message, as is any tap while busy.
                    if (IsBusy || !int.TryParse(level, out int skillLevel) || skillLevel < 0 || skillLevel > 3)
                    {
                        return;
                    }

                    IsBusy = IsLoading = true;

                    ServerResponse response = await App.ServerDataManager.SetSkillLevelAsync((SkillLevel)skillLevel);

                    if (response.IsSuccessful)
                    {
                        ServerResponse<SkillLevelJsonClass> newdData = await App.ServerDataManager.GetSkillLevelAsync();

                        if (newdData.IsSuccessful)
                        {
                            // The value read back from the server, not the one sent, is written to
                            // the user, so both agree.
                            _user.SkillLevel = newdData.Result.SkillLevel;

                            await DialogService.DisplayAlertAsync(AppResources.SUCCESS_GENERIC_TITLE, AppResources.DATA_SUCCESS, AppResources.OK_TEXT);
                            // The absolute path starting with "/" rebuilds the navigation stack
                            // from MenuPage instead of stepping back one page.
                            await NavigationService.NavigateAsync("/MenuPage/NavigationPage/MyCSEPage", ("user", _user));
                        }
                        else if (newdData.Status.IsFromHttp)
                        {
                            HandleHttpResponse(newdData.Status.HttpStatus);
                        }
                        else
                        {
                            HandleErrorResponse(newdData.Status.ErrorStatus);
                        }
                    }
                    else if (response.Status.IsFromHttp)
                    {
                        HandleHttpResponse(response.Status.HttpStatus);
                    }
                    else
                    {
                        HandleErrorResponse(response.Status.ErrorStatus);
                    }

                    IsBusy = IsLoading = false;
                });
            }
        }

        #endregion

        public SkillLevelChoosePageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService, pageDialogService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            if (parameters.TryGetValue("user", out User user))
            {
                _user = user;
            }
        }
    }
}
