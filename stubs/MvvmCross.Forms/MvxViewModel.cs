// Stand-in for MvvmCross's view model base (MvvmCross.Core.ViewModels), which is not served.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MvvmCross.Core.Navigation;
using MvvmCross.Platform;

namespace MvvmCross.Core.ViewModels
{
    public interface IMvxViewModel
    {
        Task Initialize();
        void ViewAppearing();
        void ViewAppeared();
        void ViewDisappearing();
        void ViewDisappeared();
    }

    public interface IMvxViewModel<TParameter> : IMvxViewModel
    {
        void Prepare(TParameter parameter);
    }

    public abstract class MvxViewModel : IMvxViewModel, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// In this stub the event is raised on the caller's thread, unlike MvvmCross, which by
        /// default raises property changes on the main thread.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises the name of the expression's last member, so () => Players[i].IsPlayerTurn
        /// raises IsPlayerTurn.
        /// </summary>
        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            RaisePropertyChanged(((MemberExpression)property.Body).Member.Name);
        }

        /// <summary>
        /// An empty name tells bindings that every property changed.
        /// </summary>
        public void RaiseAllPropertiesChanged()
        {
            RaisePropertyChanged(string.Empty);
        }

        public virtual Task Initialize()
        {
            return Task.CompletedTask;
        }

        public virtual void ViewAppearing() { }

        public virtual void ViewAppeared() { }

        public virtual void ViewDisappearing() { }

        public virtual void ViewDisappeared() { }

        protected bool Close(IMvxViewModel viewModel)
        {
            Mvx.Resolve<IMvxNavigationService>().Close(viewModel);
            return true;
        }
    }

    public interface IMvxAppStart
    {
        void Start();
    }

    public abstract class MvxApplication
    {
        public virtual void Initialize() { }

        protected void RegisterNavigationServiceAppStart<TViewModel>() where TViewModel : IMvxViewModel
        {
            Mvx.RegisterSingleton<IMvxAppStart>(new NavigationServiceAppStart<TViewModel>());
        }

        class NavigationServiceAppStart<TViewModel> : IMvxAppStart where TViewModel : IMvxViewModel
        {
            public void Start()
            {
                Mvx.Resolve<IMvxNavigationService>().Navigate<TViewModel>().GetAwaiter().GetResult();
            }
        }
    }
}
