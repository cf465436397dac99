/*
 * Plays an embedded splash video and moves to the login page when its end command runs.
 */
using System.Reflection;
using Octane.Xamarin.Forms.VideoPlayer;
using Prism.Commands;
using Prism.Navigation;
using Xamarin.Forms;

namespace GalbeNor.ViewModels
{
    public class VideoPageViewModel : ViewModelBase
    {
        VideoSource _source;
        public VideoSource Source 
        {
            get => _source;
            set => SetProperty(ref _source, value);
        }

        public DelegateCommand EndVideoCommand
        {
            get;
            private set;
        }

        public VideoPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            EndVideoCommand = new DelegateCommand(ExecuteEndVideoCommand);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            var assembly = typeof(VideoPageViewModel).GetTypeInfo().Assembly;
            // The video is read as an embedded resource of this assembly and is reloaded on every
            // navigation to the page.
            Source = VideoSource.FromResource("GalbeNor.Resources.Video.splash_video.mp4", assembly);
        }

        void ExecuteEndVideoCommand()
        {
            // IsBusy blocks a second trigger, and the absolute path replaces the whole stack with
            // the login page.
            if (!IsBusy)
            {
                IsBusy = true;
                NavigationService.NavigateAsync("/LoginPage");
            }
        }
    }
}
