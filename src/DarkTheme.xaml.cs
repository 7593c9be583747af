/*
 * Code-behind for a class defined in XAML, compiled at build time, with no logic of its own.
 */
using Xamarin.Forms.Xaml;

namespace CalmeTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DarkTheme
    {
        public DarkTheme()
        {
            // Without this call, none of the contents declared in the XAML file are loaded into
            // the instance.
            InitializeComponent();
        }
    }
}
