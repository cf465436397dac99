// The stand-in phone (a stand-in for the Android head and device): the Xamarin.Forms platform
// services an Android phone sets up, all work going onto the one UI thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    static class Platform
    {
        public static void Init(UiThread ui)
        {
            // Loaded now, so the DependencyService scan finds the XAML services.
            _ = typeof(Xamarin.Forms.Xaml.Extensions).Assembly;
            Device.PlatformServices = new PlatformServices(ui);
            Device.Info = new PhoneInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
        }

        sealed class PlatformServices : IPlatformServices
        {
            static readonly HttpClient Http = new HttpClient();
            readonly UiThread _ui;
            readonly HashSet<Timer> _timers = new HashSet<Timer>();

            public PlatformServices(UiThread ui) => _ui = ui;

            public bool IsInvokeRequired => !_ui.IsCurrent;

            /// <summary>
            /// The theme is always Light here, unlike Android, which reports Dark when the device
            /// is in night mode.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public string RuntimePlatform => Device.Android;

            public void BeginInvokeOnMainThread(Action action) => _ui.Enqueue(action);

            public Ticker CreateTicker() => new NoAnimationTicker();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                using (var md5 = MD5.Create())
                    return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "").ToLowerInvariant();
            }

            // Android's sizes in sp.
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 14;
                    case NamedSize.Medium: return 17;
                    case NamedSize.Large: return 22;
                    case NamedSize.Body: return 16;
                    case NamedSize.Caption: return 12;
                    case NamedSize.Header: return 96;
                    case NamedSize.Subtitle: return 16;
                    case NamedSize.Title: return 24;
                    default: return 14;
                }
            }

            public Color GetNamedColor(string name) => Color.Default;

            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Http.GetStreamAsync(uri, cancellationToken);

            public IIsolatedStorageFile GetUserStoreForApplication() => new IsolatedStorage();

            public void OpenUriAction(Uri uri) => Xamarin.Essentials.Launcher.OpenAsync(uri.ToString());

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => _ui.Enqueue(() =>
                {
                    if (callback())
                        timer.Change(interval, Timeout.InfiniteTimeSpan);
                    else
                        lock (_timers)
                            _timers.Remove(timer);
                }));
                // Held here: a timer that nothing references can be collected before it fires.
                lock (_timers)
                    _timers.Add(timer);
                timer.Change(interval, Timeout.InfiniteTimeSpan);
            }

            public void QuitApplication()
            {
            }

            /// <summary>
            /// Every view measures as zero size here, unlike Android, which measures the native
            /// view of its renderer.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);
        }

        /// <summary>The app's isolated storage (UriImageSource's image cache): a folder under the app's data directory.</summary>
        sealed class IsolatedStorage : IIsolatedStorageFile
        {
            static string Full(string path) => Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, "IsolatedStorage", path);

            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }

        /// <summary>Reports animations as switched off, so each one jumps to its end.</summary>
        sealed class NoAnimationTicker : Ticker
        {
            /// <summary>
            /// Android reports animations as enabled unless the device has switched them off; here
            /// they are always off, so Finish is sent on the next UI turn and each animation ends
            /// at once.
            /// </summary>
            public override bool SystemEnabled => false;

            protected override void EnableTimer() => Device.BeginInvokeOnMainThread(SendFinish);

            protected override void DisableTimer()
            {
            }
        }

        // The screen that Xamarin.Essentials' DeviceDisplay reports.
        sealed class PhoneInfo : DeviceInfo
        {
            static readonly Xamarin.Essentials.DisplayInfo Display = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo;

            public override Size PixelScreenSize => new Size(Display.Width, Display.Height);

            public override Size ScaledScreenSize => new Size(Display.Width / Display.Density, Display.Height / Display.Density);

            public override double ScalingFactor => Display.Density;
        }

        sealed class SystemResources : ISystemResourcesProvider
        {
            /// <summary>
            /// The dictionary is empty, so Device.Styles keys find no style here, unlike Android,
            /// which fills them from its text appearances.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }
    }
}
