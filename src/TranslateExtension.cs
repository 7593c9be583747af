using System;
using CalmeTix.Resx;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CalmeTix
{
    /// <summary>
    /// {trns:Translate key} gives the AppResources string of that key in the current culture.
    /// </summary>
    [ContentProperty(nameof(Text))]
    public class TranslateExtension : IMarkupExtension
    {
        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return AppResources.ResourceManager.GetString(Text, AppResources.Culture);
        }
    }
}
