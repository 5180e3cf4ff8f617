// Stand-in for MvvmCross's navigation service and Forms page presenter (MvvmCross.Core.Navigation),
// which are not served.
using System;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Xamarin.Forms;

namespace MvvmCross.Core.Navigation
{
    public interface IMvxNavigationService
    {
        Task Navigate<TViewModel>() where TViewModel : IMvxViewModel;

        Task Navigate<TViewModel, TParameter>(TParameter parameter) where TViewModel : IMvxViewModel<TParameter>;

        Task<bool> Close(IMvxViewModel viewModel);
    }

    public class MvxNavigationService : IMvxNavigationService
    {
        public Task Navigate<TViewModel>() where TViewModel : IMvxViewModel
        {
            return Show((IMvxViewModel)Mvx.IocConstruct(typeof(TViewModel)));
        }

        public Task Navigate<TViewModel, TParameter>(TParameter parameter) where TViewModel : IMvxViewModel<TParameter>
        {
            var viewModel = (TViewModel)Mvx.IocConstruct(typeof(TViewModel));
            viewModel.Prepare(parameter);
            return Show(viewModel);
        }

        /// <summary>
        /// Pops the view model's page when it is the one on top.
        /// </summary>
        public async Task<bool> Close(IMvxViewModel viewModel)
        {
            var navigation = (NavigationPage)Application.Current.MainPage;
            if (navigation.CurrentPage.BindingContext != viewModel)
                return false;
            await navigation.PopAsync();
            return true;
        }

        /// <summary>
        /// FooViewModel in a ViewModels namespace is shown by FooPage in the Pages namespace beside
        /// it: as the application's main page inside a NavigationPage the first time, pushed after
        /// that.
        /// </summary>
        static async Task Show(IMvxViewModel viewModel)
        {
            await viewModel.Initialize();

            var viewModelType = viewModel.GetType();
            var pageName = viewModelType.Namespace.Substring(0, viewModelType.Namespace.LastIndexOf('.')) + ".Pages."
                + viewModelType.Name.Substring(0, viewModelType.Name.Length - "ViewModel".Length) + "Page";
            var page = (Page)Activator.CreateInstance(viewModelType.Assembly.GetType(pageName, true));
            page.BindingContext = viewModel;

            if (Application.Current.MainPage is NavigationPage navigation)
                await navigation.PushAsync(page);
            else
                Application.Current.MainPage = new NavigationPage(page);
        }
    }
}
