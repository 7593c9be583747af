/*
 * A page that picks its reading direction from the preferred language, stores a navigation bar
 * height on App, and opens the link carried by a tapped label.
 */
using System;

using Xamarin.Forms;

namespace CalmeTix
{
    public partial class ContactUs : ContentPage
    {
        public ContactUs()
        {
            InitializeComponent();

            FlowDirection = Helper.GetLanguagePreferred() == "ar" ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;

            // For example, a status bar height of 72 with App.density 3 gives 72 / 3 * 1.4 = 33.6.
            App.NavBarHeight = DependencyService.Get<IStatusBar>().GetHeight() / App.density * 1.4f;
        }
    

    void ReassignLabels()
    {
        }

        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The sender must be a Label whose first gesture recognizer is a TapGestureRecognizer
            // holding a string URI.
            Device.OpenUri(new System.Uri((string)((TapGestureRecognizer)((Label)sender).GestureRecognizers[0]).CommandParameter));
        }
    }
}
