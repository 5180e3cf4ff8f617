/*
 * Settings screen's code-behind: loads its XAML and hides the navigation bar that a NavigationPage
 * would show.
 */
using Xamarin.Forms;
using MvvmCross.Forms.Views;

namespace MagicCommanderLifeCounter.Core.Pages {
    public partial class SettingsPage : MvxContentPage {
        public SettingsPage() {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
