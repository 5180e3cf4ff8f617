/*
 * View model for the about screen; it picks a random background image once, at construction.
 */
using System;
using Xamarin.Forms;

namespace MagicCommanderLifeCounter.Core.ViewModels
{
    public class AboutViewModel : ViewModelBase
    {
        public AboutViewModel()
        {
            // Next(1, 37) excludes 37, so the image number is from 1 to 36.
            Background = ImageSource.FromResource(
                string.Format("MagicCommanderLifeCounter.Core.Images.LargeBack ({0}).jpg", new Random().Next(1, 37)));
        }

        public ImageSource Background { get; private set; }
    }
}
