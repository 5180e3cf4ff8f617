/*
 * Code-behind for an MvvmCross Forms page that builds its layout from XAML and hides the
 * navigation bar.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MvvmCross.Forms.Views;
using MagicCommanderLifeCounter.Core.CustomViews;
using MagicCommanderLifeCounter.Core.Converters;
using MagicCommanderLifeCounter.Core.Helpers;

namespace MagicCommanderLifeCounter.Core.Pages {
    public partial class AboutPage : MvxContentPage {
        public AboutPage() {
            InitializeComponent();
			// The attached property only takes effect when this page is shown inside a
			// NavigationPage.
			NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
