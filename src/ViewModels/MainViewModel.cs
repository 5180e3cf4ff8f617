/*
 * Drives the start screen. The constructor resolves the settings service and sets a fixed embedded
 * background image. Six player-count entries are built, each paired with a player-selection
 * command. Choosing an entry runs navigation to the in-game screen through the base class's
 * guarded helper and passes the chosen count. The settings and about commands use the same
 * wrapper. A one-time hint about player names depends on the per-instance _isFirstStart flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MagicCommanderLifeCounter.Core.Services;
using MvvmCross.Platform;
using Xamarin.Forms;

namespace MagicCommanderLifeCounter.Core.ViewModels
{
    public class MainViewModel : ViewModelBase
    {
        #region Private/protected fields

        readonly IAppSettings _settings;

        #endregion

        #region ctor

        /// <summary>
        /// Starts true and is cleared once the hint is shown, so this instance shows the hint at
        /// most once.
        /// </summary>
        private bool _isFirstStart = true;


        public MainViewModel()
        {
            _settings = Mvx.Resolve<IAppSettings>();

            Background = ImageSource.FromResource("MagicCommanderLifeCounter.Core.Images.LargeBack (12).jpg");
            RaisePropertyChanged(() => Background);
		}

        #endregion

        #region Properties

        private ImageSource _background;

        public ImageSource Background
        {
            get
            {
                return _background;
            }
            private set
            {
                // Skips the change notification when the same image is assigned again.
                if (Equals(_background, value)) return;
                _background = value;

                RaisePropertyChanged(() => Background);
            }
        }

        public List<object> PlayerSelectionModels
        {
            get
            {
                // Each read builds a new list of six anonymous items with i from 1 to 6. The inner
                // from re-reads SelectPlayerCommand for every i, so each item gets its own command
                // instance. For example, the third item is { i = 3, SelectPlayerCommand }.
                return (from i in Enumerable.Range(1, 6) from p in new[] { SelectPlayerCommand } select new { i, SelectPlayerCommand = p }).Cast<object>().ToList();
            }
        }

        #endregion

        #region commands and implementation for Command

        public IMvxAsyncCommand<int> SelectPlayerCommand
        {
            get
            {
                // A new command object is created on every read of this property.
                return new MvxAsyncCommand<int>(async p =>
                {
                    await GuardedNavigationAsync(async () =>
                    {
                        // The hint shows only when exactly two names are stored, the first is
                        // "Player 1", and this instance has not shown the hint yet.
                        if (_settings.PlayerNames.Count == 2 && _settings.PlayerNames[0] == "Player 1" && _isFirstStart)
                        {
                            _userDialogs.Alert("Please configure your individual player names on the settings page.", "Hint");
                            _isFirstStart = false;
                        }

                        // The command parameter becomes NumPlayers, so executing with 4 opens the
                        // in-game screen for four players.
                        await _navigationService.Navigate<IngameViewModel, IngameParameterViewModel>(new IngameParameterViewModel() { NumPlayers = p });
                    });
                });
            }
        }

        private async Task NavigateToSettingsAsync()
        {
            await _navigationService.Navigate<SettingsViewModel>();
        }
        public IMvxAsyncCommand<int> OpenSettingsCommand
        {
            get
            {
                // The int parameter is not used.
                return new MvxAsyncCommand<int>(async p =>
                {
                    await GuardedNavigationAsync(async () =>
                    {
                        await NavigateToSettingsAsync();
                    });
                });
            }
        }

        private async Task NavigateToAboutAsync()
        {
            await _navigationService.Navigate<AboutViewModel>();
        }
        public IMvxAsyncCommand<int> OpenAboutCommand
        {
            get
            {
                return new MvxAsyncCommand<int>(async p =>
                {
                    await GuardedNavigationAsync(async () =>
                    {
                        await NavigateToAboutAsync();
                    });
                });
            }
        }

        public IMvxCommand<int> PlayStoreCommand
        {
            get
            {
                // The int parameter is not used; the store page opens through the device's URI
                // handler.
                return new MvxCommand<int>(p =>
                {
                    Device.OpenUri(new Uri("https://play.google.com/store/apps/details?id=com.example.worldsgame"));
                });
            }
        }
        #endregion
    }
}
