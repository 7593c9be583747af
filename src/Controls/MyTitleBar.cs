/*
 * Builds a ContentView that holds one bold, white, centred label whose text follows TitleText.
 */
using Xamarin.Forms;

namespace CalmeTix.Controls
{
    /// <summary>
    /// The pages' own title bar: TitleText on the theme's CustomBarColor, App.NavBarHeight high.
    /// </summary>
    public class MyTitleBar : ContentView
    {
        public static readonly BindableProperty TitleTextProperty =
            BindableProperty.Create(nameof(TitleText), typeof(string), typeof(MyTitleBar));

        public string TitleText
        {
            get { return (string)GetValue(TitleTextProperty); }
            set { SetValue(TitleTextProperty, value); }
        }

        public MyTitleBar()
        {
            // NavBarHeight is read only once, when the bar is constructed, so later changes to it
            // don't resize bars that already exist.
            HeightRequest = App.NavBarHeight;
            SetDynamicResource(BackgroundColorProperty, "CustomBarColor");
            var title = new Label { TextColor = Color.White, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
            // The binding's source is the bar itself, so a BindingContext set on the bar doesn't
            // redirect the label.
            title.SetBinding(Label.TextProperty, new Binding(nameof(TitleText), source: this));
            Content = title;
        }
    }
}
