// Stand-in for the phone and its Xamarin.Forms platform (no renderer runs here). It sets
// Device.PlatformServices and the services Xamarin.Forms asks DependencyService for, enables every
// page so that alerts are sent, answers each alert by printing it and pressing its single (or
// accept) button, prints opened links, each page that comes on screen and what it shows, finishes
// pushes and pops on a later turn as a phone's animation does, and points RestService at the
// college server. Every line printed is also kept in Output, for a driver to read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CalmeTix;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public static class Phone
    {
        public static readonly Loop Loop = new Loop();
        static readonly List<string> output = new List<string>();
        static readonly List<PhoneTimer> timers = new List<PhoneTimer>();
        static readonly object alertSubscriber = new object();
        static bool ready;

        /// <summary>
        /// Lines printed so far: pages, alerts, opened links, notifications, shares.
        /// </summary>
        public static string[] Output { get { lock (output) return output.ToArray(); } }

        public static void Setup(string server)
        {
            if (!ready)
            {
                ready = true;
                Console.SetOut(new Recorder(Console.Out));
                Device.PlatformServices = new Platform();
                Device.Info = new Display();
                Device.SetIdiom(TargetIdiom.Phone);
                DependencyService.Register<ISystemResourcesProvider, SystemResources>();
                DependencyService.Register<IDeserializer, Storage>();
                DependencyService.Register<IStatusBar, StatusBar>();
                MessagingCenter.Subscribe<Page, AlertArguments>(alertSubscriber, Page.AlertSignalName, (page, alert) =>
                {
                    Console.WriteLine($"[alert] {alert.Title}: {alert.Message}");
                    // Alerts are answered at once and nothing is shown: the result is true, as if
                    // accept were pressed, when there is an accept button, and otherwise false,
                    // for the lone cancel button; on a phone the task waits for the user.
                    alert.SetResult(alert.Accept != null);
                });
            }
            RestService.RestURL = server.TrimEnd('/') + "/api/{0}/{1}";
        }

        /// <summary>
        /// A fresh phone: nothing saved, no timers, then the app started as the phone head does.
        /// </summary>
        public static App Start()
        {
            Storage.Saved.Clear();
            lock (timers)
            {
                timers.ForEach(timer => timer.Dispose());
                timers.Clear();
            }
            lock (output) output.Clear();
            App.density = 3f;
            var app = new App();
            app.DescendantAdded += (sender, e) => Show(e.Element, false);
            app.PropertyChanged += (sender, e) => { if (e.PropertyName == nameof(Application.MainPage)) Show(app.MainPage, true); };
            Show(app.MainPage, true);
            app.SendStart();
            return app;
        }

        /// <summary>
        /// Lets every running timer's interval pass once.
        /// </summary>
        public static void ElapseTimers()
        {
            PhoneTimer[] running;
            lock (timers) running = timers.ToArray();
            foreach (PhoneTimer timer in running)
                timer.Fire();
        }

        /// <summary>
        /// The page on screen: the top of the detail's navigation stack, or the carousel's slide.
        /// </summary>
        public static Page CurrentPage()
        {
            Page page = Application.Current.MainPage;
            while (true)
            {
                if (page is MasterDetailPage master) page = master.Detail;
                else if (page is NavigationPage navigation) page = navigation.CurrentPage;
                else if (page is CarouselPage carousel) page = carousel.CurrentPage;
                else return page;
            }
        }

        /// <summary>
        /// The page on screen and the texts of its visible buttons and labels.
        /// </summary>
        public static string Screen()
        {
            Page page = CurrentPage();
            var texts = new List<string>();
            Collect(page, texts);
            return $"{page.GetType().FullName}: {string.Join(" | ", texts)}";
        }

        static void Collect(Element element, List<string> texts)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            string text = (element as Button)?.Text ?? (element as Label)?.Text;
            if (!string.IsNullOrWhiteSpace(text))
                texts.Add(text.Trim());
            foreach (Element child in Children(element))
                Collect(child, texts);
        }

        /// <summary>
        /// Every element under this one, the rows of its lists included.
        /// </summary>
        public static IEnumerable<Element> Descendants(Element element) =>
            Children(element).SelectMany(child => new[] { child }.Concat(Descendants(child)));

        static IEnumerable<Element> Children(Element element)
        {
            IEnumerable<Element> children = ((IElementController)element).LogicalChildren;
            if (!(element is ListView list))
                return children;
            IEnumerable<Cell> rows = list.TemplatedItems;
            if (list.IsGroupingEnabled)
                rows = rows.SelectMany((header, i) => new[] { header }.Concat(((ITemplatedItemsList<Cell>)list.TemplatedItems).GetGroup(i)));
            return children.Concat(rows.OfType<ViewCell>().Select(cell => cell.View));
        }

        static void Show(Element element, bool withChildren)
        {
            if (element is INavigationPageController navigation)
            {
                navigation.PushRequested -= Animate;
                navigation.PushRequested += Animate;
                navigation.PopRequested -= Animate;
                navigation.PopRequested += Animate;
            }
            if (element is Page page)
            {
                page.IsPlatformEnabled = true;
                if (page.GetType().Namespace.StartsWith(nameof(CalmeTix)))
                    Console.WriteLine($"[page] {page.GetType().FullName}");
            }
            if (withChildren)
                foreach (Element child in ((IElementController)element).LogicalChildren)
                    Show(child, true);
        }

        /// <summary>
        /// A push or pop finishes on a later turn of the loop, as a phone's page animation does.
        /// </summary>
        static void Animate(object sender, NavigationRequestedEventArgs e)
        {
            var shown = new TaskCompletionSource<bool>();
            Loop.Post(_ => shown.SetResult(true), null);
            e.Task = shown.Task;
        }

        class Recorder : TextWriter
        {
            readonly TextWriter screen;
            public Recorder(TextWriter screen) { this.screen = screen; }
            public override Encoding Encoding => screen.Encoding;
            public override void Write(char value) => screen.Write(value);
            public override void Write(string value) => screen.Write(value);
            public override void WriteLine(string value)
            {
                lock (output) output.Add(value);
                screen.WriteLine(value);
            }
        }

        class PhoneTimer : IDisposable
        {
            readonly Func<bool> callback;
            readonly Timer timer;

            public PhoneTimer(TimeSpan interval, Func<bool> callback)
            {
                this.callback = callback;
                timer = new Timer(_ => Loop.Post(__ => Fire(), null), null, interval, interval);
            }

            public void Fire()
            {
                if (callback())
                    return;
                Dispose();
                lock (timers) timers.Remove(this);
            }

            public void Dispose() => timer.Dispose();
        }

        class FrameTicker : Ticker
        {
            Timer timer;
            /// <summary>
            /// Frames tick every 16 ms from a thread timer, posted to Loop, rather than from the
            /// display's refresh.
            /// </summary>
            protected override void EnableTimer() => timer = new Timer(_ => Loop.Post(__ => SendSignals(), null), null, 16, 16);
            protected override void DisableTimer() => timer?.Dispose();
        }

        class Platform : IPlatformServices
        {
            public bool IsInvokeRequired => !Loop.IsMainThread;
            /// <summary>
            /// Theme and platform are fixed at Light and Android in this stub; a phone reports its
            /// own platform and the theme its user chose.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            public string RuntimePlatform => Device.Android;
            public void BeginInvokeOnMainThread(Action action) => Loop.Post(_ => action(), null);
            public Ticker CreateTicker() => new FrameTicker();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public void OpenUriAction(Uri uri) => Console.WriteLine($"[open] {uri.OriginalString}");

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                lock (timers) timers.Add(new PhoneTimer(interval, callback));
            }

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: case NamedSize.Caption: return 12;
                    case NamedSize.Large: return 22;
                    case NamedSize.Title: return 24;
                    default: return 16;
                }
            }

            /// <summary>
            /// These throw in this stub, where a phone platform would hash, look up a colour,
            /// measure a native view, download a stream or quit.
            /// </summary>
            public string GetHash(string input) => throw new NotSupportedException();
            public string GetMD5Hash(string input) => throw new NotSupportedException();
            public Color GetNamedColor(string name) => throw new NotSupportedException();
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
            public IIsolatedStorageFile GetUserStoreForApplication() => new NoStorage();
            public void QuitApplication() => throw new NotSupportedException();
        }

        class Display : DeviceInfo
        {
            /// <summary>
            /// A fixed 1080 by 1920 pixel screen at scale 3, which gives 360 by 640 units; a phone
            /// reports its real screen.
            /// </summary>
            public override Size PixelScreenSize => new Size(1080, 1920);
            public override Size ScaledScreenSize => new Size(360, 640);
            public override double ScalingFactor => 3;
        }

        /// <summary>
        /// The image cache UriImageSource keeps: images are never loaded here (no renderer), so it
        /// holds folders and no file.
        /// </summary>
        class NoStorage : IIsolatedStorageFile
        {
            readonly HashSet<string> folders = new HashSet<string>();
            public Task CreateDirectoryAsync(string path) => Task.FromResult(folders.Add(path));
            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(folders.Contains(path));
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(false);
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => throw new FileNotFoundException(path);
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => throw new NotSupportedException();
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => throw new NotSupportedException();
        }

        class SystemResources : ISystemResourcesProvider
        {
            /// <summary>
            /// Empty here, so system style keys such as the Device.Styles ones resolve to nothing,
            /// unlike a phone platform's provider.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class Storage : IDeserializer
        {
            /// <summary>
            /// Saved properties live only in memory in this static dictionary, which Start clears;
            /// a phone writes them to a file and keeps them across launches.
            /// </summary>
            public static readonly Dictionary<string, object> Saved = new Dictionary<string, object>();

            public Task<IDictionary<string, object>> DeserializePropertiesAsync() =>
                Task.FromResult<IDictionary<string, object>>(new Dictionary<string, object>(Saved));

            public Task SerializePropertiesAsync(IDictionary<string, object> properties)
            {
                Saved.Clear();
                foreach (KeyValuePair<string, object> property in properties)
                    Saved[property.Key] = property.Value;
                return Task.CompletedTask;
            }
        }

        class StatusBar : IStatusBar
        {
            public int GetHeight() => 72;
        }
    }
}
