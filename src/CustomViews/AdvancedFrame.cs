/*
 * Frame subclass that adds three bindable properties: an inner background color, a border
 * thickness and which corners are rounded. The class itself only stores these values and draws
 * nothing. The defaults are Color.Default, 0 and all corners.
 */
using Xamarin.Forms;

namespace MagicCommanderLifeCounter.Core.CustomViews
{
    /// <summary>
    /// A frame with its own inner background, border thickness and a choice of rounded corners;
    /// CornerRadius and OutlineColor are the frame's.
    /// </summary>
    public class AdvancedFrame : Frame
    {
        /// <summary>
        /// Which corners the frame's CornerRadius applies to; the default is all.
        /// </summary>
        public enum Corners { all, top, bottom, none }

        public static readonly BindableProperty InnerBackgroundProperty = BindableProperty.Create(
            nameof(InnerBackground), typeof(Color), typeof(AdvancedFrame), Color.Default);

        /// <summary>
        /// The default is written as 0f because the property is declared as float, and a plain 0
        /// would be an int that does not match that type.
        /// </summary>
        public static readonly BindableProperty BorderThicknessProperty = BindableProperty.Create(
            nameof(BorderThickness), typeof(float), typeof(AdvancedFrame), 0f);

        public static readonly BindableProperty RoundedCornersProperty = BindableProperty.Create(
            nameof(RoundedCorners), typeof(Corners), typeof(AdvancedFrame), Corners.all);

        public Color InnerBackground
        {
            get { return (Color)GetValue(InnerBackgroundProperty); }
            set { SetValue(InnerBackgroundProperty, value); }
        }

        public float BorderThickness
        {
            get { return (float)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }

        public Corners RoundedCorners
        {
            get { return (Corners)GetValue(RoundedCornersProperty); }
            set { SetValue(RoundedCornersProperty, value); }
        }
    }
}
