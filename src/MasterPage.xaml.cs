/*
 * Builds the app's side drawer and picks its starting detail page. The header and menu rows depend
 * on the logged-in user's entity type and the thread culture. The constructor fills the menu, then
 * starts, restarts or stops a timer held on App; for students its one-minute ticks fetch a pending
 * message and show it as a local notification. Selecting a row dispatches on title, then on target
 * type, to share, log out, push a page or replace the detail stack. Logout and language changes
 * assign a new MasterPage to Application.Current.MainPage, which reruns this whole setup, timer
 * logic included.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;
using CalmeTix.Menu;
using CalmeTix.Resx;
using CalmeTix.Pages.Login;
using Newtonsoft.Json;
using Plugin.LocalNotifications;
using Xamarin.Essentials;

namespace CalmeTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MasterPage : MasterDetailPage
	{
        /// <summary>
        /// Rebuilt from scratch on every FillMenuItems call and bound as the drawer list's
        /// ItemsSource, so list order is display order.
        /// </summary>
        public List<MenuItems> MenuList;

        public MasterPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it writes to lblWelcome, lblSignIn and
            // MenuDrawerList.
            FillMenuItems();

            //Timer to send message //
            CurrentUser currentUser = Helper.GetCurrentUser();

            // App.MsgTimer is reached through the type, so one timer is shared by every MasterPage
            // built after logout or a language switch.
            if (currentUser != null && currentUser.EntityType == Helper.ENTITY_TYPE.STUDENT)
            {
                if (App.MsgTimer == null)
                {
                    App.MsgTimer = new MyTimer(TimeSpan.FromMinutes(1), StartTimerMessage);
                    App.MsgTimer.Start();
                }
                else
                {
                    // An existing timer is restarted, not replaced, so rebuilding the page never
                    // leaves a second timer ticking.
                    App.MsgTimer.Stop();
                    App.MsgTimer.Start();
                }

            }
            else
            {
                if (App.MsgTimer != null)
                {
                    // Guests and non-students stop the shared timer, so notifications end once a
                    // student logs out.
                    App.MsgTimer.Stop();
                }
            }
            
        }

        public async void StartTimerMessage()
        {
            // Any failure is ignored, including a missing user (currentUser.UserID on null
            // throws), a network error or bad JSON. The next tick simply tries again.
            try
            {
                CurrentUser currentUser = Helper.GetCurrentUser();

                // The user id is appended to the query string as is. The call and the deserialize
                // must both succeed, or the catch drops this tick.
                string _msg = await new RestService().ApiGetAsyncParameter("Data", "GetStudentMessageToSend", "?Id=" + currentUser.UserID);
                var _StudentMsg = JsonConvert.DeserializeObject<System.Data.DataTable>(_msg);

                // Only the first row is turned into a notification on each tick. MsgId must parse
                // as Int64, or the catch drops the tick.
                if (_StudentMsg.Rows.Count > 0)
                {
                        long  id= Int64.Parse(_StudentMsg.Rows[0]["MsgId"].ToString());
                        string sub = _StudentMsg.Rows[0]["Subject"].ToString();
                        string msg = _StudentMsg.Rows[0]["Message"].ToString();

                    // Scheduled two seconds ahead with a fixed notification id of 1.
                    CrossLocalNotifications.Current.Show(sub, msg, 1, DateTime.Now.AddSeconds(2));

                }
            }
            catch 
            {
                
            } 
        }

        /// <summary>
        /// Row order follows the Add calls. A student gets Dashboard, Graduation Card, Home,
        /// Language, About Us, Contact Us, Share, Logout. An admin gets Home, Dashboard, Profile,
        /// Review, then the shared rows. A guest gets Home, Language, About Us, Contact Us and
        /// Share, with no Logout.
        /// </summary>
        private void FillMenuItems()
        {
            //SET CURRENT USER NAME //
            CurrentUser entity = Helper.GetCurrentUser();

            //Menu Header//
            if (entity == null)
            {
                lblWelcome.Text = AppResources.lblWelcomeGuest;
                // The sign-in label shows only for a logged-in user; tapping it opens
                // ResetPassword.
                lblSignIn.IsVisible = false;
            }
            if (entity != null)
            {
                lblWelcome.Text = entity.Name;
                lblSignIn.IsVisible = true;
            }

            //Menu Items//
            MenuList = new List<MenuItems>();

            //Dashboard STUDENT//
            if (entity != null)
            {
                if (entity.EntityType == Helper.ENTITY_TYPE.STUDENT)
                {
                    MenuList.Add(new MenuItems { Title = AppResources.lblDashboard, Icon = "icon_Dashboard_Black_24.png", TargetPage = typeof(Pages.Student.Dashboard) , IsOtherVisible =false });
                    // Its TargetPage is Student.Dashboard, but the selection handler matches this
                    // title first and pushes GraduationCard instead.
                    MenuList.Add(new MenuItems { Title = AppResources.lblGraduationCard, Icon = "icon_GraduationCard_24.png", TargetPage = typeof(Pages.Student.Dashboard), IsOtherVisible = false });

                }
            }
            if (entity != null)
            {
                if (entity.EntityType == Helper.ENTITY_TYPE.TEACHER)
                {
                    MenuList.Add(new MenuItems { Title = AppResources.lblDashboard, Icon = "icon_Dashboard_Black_24.png", TargetPage = typeof(Pages.Teacher.Dashboard), IsOtherVisible = false });
                }
            }

            MenuList.Add(new MenuItems { Title = AppResources.lblHome, Icon = "icon_home.png", TargetPage = typeof(MainPage), IsOtherVisible = false });

            //Other Menu//
            if (entity != null)
            {
                if (entity.EntityType == Helper.ENTITY_TYPE.ADMIN)
                {
                    // The admin dashboard row points at the student dashboard type.
                    MenuList.Add(new MenuItems { Title = AppResources.lblDashboard, Icon = "icon_Dashboard_Black_24.png", TargetPage = typeof(Pages.Student.Dashboard), IsOtherVisible = false });

                    MenuList.Add(new MenuItems { Title = AppResources.lblProfile, Icon = "icon_Profile_Black_24.png", TargetPage = typeof(MainPage), IsOtherVisible = false });
                    MenuList.Add(new MenuItems { Title = AppResources.lblReview, Icon = "icon_Review_Black_24.png", TargetPage = typeof(MainPage), IsOtherVisible = false });
                }
            }

            // The culture name must be exactly "ar". The two branches swap Color1 and Color2 for
            // the language row.
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name == "ar")
            {
                MenuList.Add(new MenuItems { Title = AppResources.lblLanguage, Icon = "icon_Globe_24.png", TargetPage = typeof(MainPage) , IsOtherVisible =true ,  Color1 = Color.LightGray ,Color2 = Color.FromHex("31C8D6")   });
            }
            else
            {
                MenuList.Add(new MenuItems { Title = AppResources.lblLanguage, Icon = "icon_Globe_24.png", TargetPage = typeof(MainPage), IsOtherVisible = true, Color1 = Color.FromHex("31C8D6"), Color2 = Color.LightGray });
            }
            
            MenuList.Add(new MenuItems { Title = AppResources.lblAboutUs, Icon = "icon_AboutUs_Black_24.png", TargetPage = typeof(AboutUs), IsOtherVisible = false });
            MenuList.Add(new MenuItems { Title = AppResources.lblContactUs, Icon = "icon_ContatUs_Black_24.png", TargetPage = typeof(ContactUs), IsOtherVisible = false });
            
            MenuList.Add(new MenuItems { Title = AppResources.lblShare, Icon = "icon_Share_Black_24.png", TargetPage = typeof(MainPage), IsOtherVisible = false });
            
            if (entity != null)
            {
                MenuList.Add(new MenuItems { Title = AppResources.lblLogout, Icon = "icon_Logout_Black_24.png", TargetPage = typeof(MainPage), IsOtherVisible = false });
            }

            //SET ITEM SOURCE//
            MenuDrawerList.ItemsSource = MenuList;

            //Set default detail page//
            FlowDirection = (Helper.GetLanguagePreferred() == "ar") ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
            // FlowDirection comes from the saved preference, while the language row above reads
            // the thread culture.
            Detail = new NavigationPage((Page)Activator.CreateInstance(typeof(MainPage)));

            //Check if Student is logged In//
            if (entity != null)
            {
                if (entity.EntityType == Helper.ENTITY_TYPE.STUDENT)
                {
                    Detail = new NavigationPage((Page)Activator.CreateInstance(typeof(Pages.Student.Dashboard)));
                    // Returning here keeps the final assignment to Start from replacing the
                    // student dashboard.
                    return;
                }
            }
            //Check if Teacher is logged //
            if (entity != null)
            {
                if (entity.EntityType == Helper.ENTITY_TYPE.TEACHER)
                {
                    Detail = new NavigationPage((Page)Activator.CreateInstance(typeof(Pages.Teacher.Dashboard)));
                    return;
                }
            }
            // Reached by guests, admins and any other entity type.
            Detail = new NavigationPage((Page)Activator.CreateInstance(typeof(Start)));
        }

        /// <summary>
        /// Several rows share MainPage or Student.Dashboard as TargetPage, so Share, Logout and
        /// Graduation Card are matched by title before any type check. The Language row's target is
        /// MainPage, so selecting it falls into that branch.
        /// </summary>
        async void MenuDrawerList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                // Setting SelectedItem to null at the end fires this handler again; this return
                // stops that second call.
                if (e.SelectedItem == null)
                    return;

                var menu = (MenuItems)e.SelectedItem;
                Type page = menu.TargetPage;

                CurrentUser currentUser = Helper.GetCurrentUser();
                //SHARE ///
                if (menu.Title == AppResources.lblShare)
                {
                    await Share.RequestAsync(new ShareTextRequest
                    {
                        Text = @"Hi, Use PriviVex Application to track your college activities

                        https://play.google.com/store/apps/details?id=com.companyname.CalmeTix

                        https://www.college-app.example
                            ",
                        Title = "Share Text"
                    });
                }
                ///LOGOUT///
                else if (menu.Title == AppResources.lblLogout)
                {
                    Application.Current.Properties.Remove("CurrentUser");
                    // The new page reads the user again, now null, so it builds the guest menu and
                    // stops the timer.
                    Application.Current.MainPage = new MasterPage();
                }
                ///Graduation Card///
                else if (menu.Title == AppResources.lblGraduationCard)
                {
                    await Detail.Navigation.PushAsync(new Pages.Student.GraduationCard());
                }
                else if (menu.TargetPage == typeof(MainPage))
                {
                    // A guest's detail stack is replaced. A logged-in user gets MainPage pushed on
                    // top, so Back returns to the dashboard.
                    if (currentUser == null)
                        Detail = new NavigationPage((Page)Activator.CreateInstance(typeof(MainPage)));
                    else
                        await Detail.Navigation.PushAsync((Page)Activator.CreateInstance(typeof(MainPage)));
                }
                /// DASHBOARD STUDENT//
                else if (page == typeof(Pages.Student.Dashboard))
                {
                        // Dashboards replace the navigation stack, so earlier pages are dropped.
                        Detail = new NavigationPage((Page)Activator.CreateInstance(typeof(Pages.Student.Dashboard)));

                }
                /// DASHBOARD TEACHER//
                else if (page == typeof(Pages.Teacher.Dashboard))
                {
                   
                    Detail = new NavigationPage((Page)Activator.CreateInstance(typeof(Pages.Teacher.Dashboard)));

                }
                else
                {
                    await Detail.Navigation.PushAsync((Page)Activator.CreateInstance(page));
                }

                // Closing the drawer and clearing the selection lets the same row be picked again.
                // On logout this runs on the page being discarded.
                IsPresented = false;
                MenuDrawerList.SelectedItem = null;

            }
            catch (Exception ex){
                // After an exception the drawer stays open and the selection is not cleared.
                await DisplayAlert("ERROR", ex.Message.ToString(), "OK");
            }
        }
        private void BtnLng_Clicked(object sender, EventArgs e)
        {
            String currentLng = Helper.GetLanguagePreferred();
            Button btn = (Button)sender;
            
            // Picking the language already in use saves nothing, but the page is still rebuilt
            // below.
            if ((btn.ClassId.Equals("btnEng")) && (currentLng != "en"))
            {
                    Helper.SaveLanguagePreferred("en");
                    Helper.SetCulture("en");
            }
            else if((btn.ClassId.Equals("btnArb"))&& (currentLng != "ar"))
            {
                    Helper.SaveLanguagePreferred("ar");
                    Helper.SetCulture("ar");
            }
            
            IsPresented = false;
            // A fresh MasterPage reloads the AppResources strings, the header, the row colors and
            // FlowDirection under the new culture.
            Application.Current.MainPage = new MasterPage();
            
        }

        private void Instagram_Tapped(object sender, EventArgs e)
        {
            // The social links open outside the app and then close the drawer.
            Device.OpenUri(new Uri("https://www.instagram.com/sample_college/"));
            IsPresented = false;
        }

        private void Whatsapp_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("whatsapp://send?phone=+10000000000"));
            IsPresented = false;
        }

        private void twitter_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://twitter.com/sample_college"));
            IsPresented = false;
        }

        private void SignIn_Tapped(object sender, EventArgs e)
        {
            // PushAsync is not awaited, so the drawer closes at once, and a failed push is not
            // reported here.
            Detail.Navigation.PushAsync((Page)Activator.CreateInstance(typeof(ResetPassword)));
            IsPresented = false;
        }

    }
}
