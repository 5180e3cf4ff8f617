// Stand-in for MvvmCross.Forms's application and page bases, which are not served.
using MvvmCross.Core.ViewModels;
using Xamarin.Forms;

namespace MvvmCross.Forms.Platform
{
    public class MvxFormsApplication : Application { }
}

namespace MvvmCross.Forms.Views
{
    /// <summary>
    /// Hands the page's appearing and disappearing on to its view model.
    /// </summary>
    public class MvxContentPage : ContentPage
    {
        protected override void OnAppearing()
        {
            base.OnAppearing();
            var viewModel = BindingContext as IMvxViewModel;
            viewModel?.ViewAppearing();
            viewModel?.ViewAppeared();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            var viewModel = BindingContext as IMvxViewModel;
            viewModel?.ViewDisappearing();
            viewModel?.ViewDisappeared();
        }
    }
}
