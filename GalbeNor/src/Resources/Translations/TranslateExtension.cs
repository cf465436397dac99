using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Resources.Translations
{
    /// <summary>
    /// {resources:Translate KEY} gives the text of KEY in AppResources.Culture, or the key itself
    /// when there is none.
    /// </summary>
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension<string>
    {
        public string Text { get; set; }

        public string ProvideValue(IServiceProvider serviceProvider)
        {
            return AppResources.ResourceManager.GetString(Text, AppResources.Culture) ?? Text;
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }
}
