using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using CalmeTix;
using CalmeTix.Pages.Login;
using CalmeTix.Resx;
using Host;
using Newtonsoft.Json;
using Server;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalmeTix.Tests
{
    /// <summary>
    /// Drives the app as a user does, on the stand-in phone, against the stand-in college server;
    /// each test starts a fresh phone on the seed data.
    /// </summary>
    public abstract class Driver
    {
        static readonly string server = StartServer();

        protected Driver()
        {
            College.Reset();
            Phone.Setup(server);
            Do(() => Phone.Start());
        }

        static string StartServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}";
            probe.Stop();
            College.Build(url).StartAsync().Wait();
            return url;
        }

        protected static void Do(Action action) => Phone.Loop.Run(action);

        /// <summary>
        /// Runs a call on the app's main loop and gives its result; what it throws comes back out.
        /// </summary>
        protected static T Await<T>(Func<Task<T>> call)
        {
            T result = default;
            Do(async () => result = await call());
            return result;
        }

        protected static MasterPage Master => Assert.IsType<MasterPage>(Application.Current.MainPage);

        protected static T On<T>() where T : Page => Assert.IsType<T>(Phone.CurrentPage());

        protected static T Find<T>(string name) where T : Element => Assert.IsAssignableFrom<T>(Phone.CurrentPage().FindByName(name));

        protected static string Text(string label) => Find<Label>(label).Text;

        protected static void Type(string entry, string text) => Do(() => Find<InputView>(entry).Text = text);

        protected static void Click(string button) => Do(() => Find<Button>(button).SendClicked());

        protected static void Tap(View view) => Do(() => Touch.Tap(view));

        protected static void Pick(string picker, int index) => Do(() => Find<Picker>(picker).SelectedIndex = index);

        protected static string[] Printed(string prefix) => Phone.Output.Where(line => line.StartsWith(prefix)).ToArray();

        /// <summary>
        /// The tour from Start to SignIn: Welcome, then the carousel's Sign-in button.
        /// </summary>
        protected static SignIn OpenSignIn()
        {
            Click("btnSeeTour");
            Do(() => Application.Current.MainPage.FindByName<StackLayout>("stackButton").Children.OfType<Button>().Single().SendClicked());
            return On<SignIn>();
        }

        protected static void SignIn(string userId, string password)
        {
            OpenSignIn();
            Type("TxtUserID", userId);
            Type("TxtPassword", password);
            Click("BtnLogin");
        }

        protected static void Menu(string title) => Do(() => Touch.Menu(title));

        protected static IEnumerable<Element> Descendants(Element element) => Phone.Descendants(element);

        /// <summary>
        /// Taps each dashboard tile, sees its page come without an error alert, and goes back.
        /// </summary>
        protected static void TilesOpenTheirPages(params (string tile, Type page)[] tiles)
        {
            foreach ((string tile, Type page) in tiles)
            {
                Tap(Find<Image>(tile));
                Assert.IsType(page, Phone.CurrentPage());
                Back();
            }
            Assert.Empty(Printed("[alert]"));
        }

        protected static void Back() => Do(() => Phone.CurrentPage().Navigation.PopAsync());

        protected static void Logout() => Menu(AppResources.lblLogout);

        /// <summary>
        /// A teacher's message to a group, posted as NewMessage posts it.
        /// </summary>
        protected static void SendGroupMessage(string teacher, string group, string subject, string text) =>
            Await(() => new RestService().ApiPostAsync(JsonConvert.SerializeObject(new Model.Message { InstructorId = teacher, GrpCode = group, Subject = subject, Msg = text }), "Data", "PostGrpMsg"));

        protected static string[] MenuTitles() => Master.MenuList.Select(item => item.Title).ToArray();
    }
}
