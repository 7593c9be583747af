using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CalmeTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        /// <summary>
        /// The one client RestService shares for every request.
        /// </summary>
        public static HttpClient hClient = new HttpClient();

        /// <summary>
        /// Screen density, set by the phone's platform before any page is built.
        /// </summary>
        public static float density;

        /// <summary>
        /// Height of the custom title bar, set by MainPage and ContactUs.
        /// </summary>
        public static double NavBarHeight;

        /// <summary>
        /// MasterPage's message timer; it outlives the pages that start and stop it.
        /// </summary>
        public static MyTimer MsgTimer;

        public App()
        {
            InitializeComponent();
            Helper.SetCulture(Helper.GetLanguagePreferred());
            MainPage = new MasterPage();
        }
    }
}
