/*
 * Base view model that takes the navigation and dialog services from the Mvx container and lets
 * only one navigation run at a time per instance. GuardedNavigationAsync sets a flag and shows a
 * shared loading dialog before running its action. The flag is cleared by ViewDisappeared or
 * CancelNavigation, and the dialog is closed by ViewAppeared or CancelNavigation. BackCommand
 * sends Back through this guard.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace MagicCommanderLifeCounter.Core.ViewModels
{
    public abstract class ViewModelBase : MvxViewModel
    {
        /// <summary>
        /// Static, so all view models share one loading dialog, and any instance can dismiss a
        /// dialog that another instance opened.
        /// </summary>
        static IProgressDialog busyDialog;
        protected readonly IMvxNavigationService _navigationService;
        protected readonly IUserDialogs _userDialogs;
        private bool _isNavigating;

        protected ViewModelBase()
        {
#pragma warning disable CS0618 // Type or member is obsolete
            _navigationService = Mvx.Resolve<IMvxNavigationService>();
            _userDialogs = Mvx.Resolve<IUserDialogs>();
#pragma warning restore CS0618 // Type or member is obsolete
        }

        public IMvxAsyncCommand BackCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    await GuardedNavigationAsync(async () =>
                    {
                        await Back();
                    });
                });
            }
        }

        protected async Task GuardedNavigationAsync(Func<Task> navigationAction)
        {
            // A call made while the flag is set returns at once and its action never runs, so a
            // double tap on Back closes the view only once.
            if (_isNavigating)
            {
                return;
            }
            _isNavigating = true;
            SetBusy();
            // The flag stays set after the await; it is cleared only by ViewDisappeared or
            // CancelNavigation, which also runs when the navigation throws.
            try
            {
                await navigationAction();
            }
            catch
            {
                CancelNavigation();
                throw;
            }
        }

        protected void CancelNavigation()
        {
            SetBusy(false);
            _isNavigating = false;
        }

        protected void SetBusy(bool isBusy = true)
        {
            // A dialog opens only when none is shown, so repeated calls do not stack dialogs.
            if (isBusy && busyDialog == null)
                busyDialog = _userDialogs.Loading("Please wait...");
            if (!isBusy && busyDialog != null)
            {
                busyDialog.Dispose();
                busyDialog = null;
            }
        }

        public override void ViewAppeared()
        {
            // The view that appears dismisses the dialog left open by the navigation that led to
            // it.
            SetBusy(false);
            base.ViewAppeared();
        }

        public override void ViewDisappeared()
        {
            _isNavigating = false;
            base.ViewDisappeared();
        }

        protected virtual async Task Back()
        {
            // Closing is skipped for MainViewModel, so the guard and dialog are released here,
            // since no view will disappear.
            if (this is MainViewModel)
            {
                CancelNavigation();
                return;
            }

            // A refused close leaves this view on screen, so the busy dialog and guard are released.
            if (!await _navigationService.Close(this))
                CancelNavigation();
        }
    }
}
