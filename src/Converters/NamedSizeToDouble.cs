using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MagicCommanderLifeCounter.Core.Converters
{
    /// <summary>
    /// Gives the platform's font size of a named size for a label.
    /// </summary>
    public class NamedSizeToDouble : IMarkupExtension<double>
    {
        public NamedSize NamedSize { get; set; }

        public double ProvideValue(IServiceProvider serviceProvider)
        {
            return Device.GetNamedSize(NamedSize, typeof(Label));
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }
}
