/*
 * Provides the settings screen's view model: the timer, commander-mode, time and health properties
 * read from and write straight through to the injected IAppSettings, and a random background image
 * is picked on Initialize. Player names are held as a list of PlayerNameViewModel items whose
 * CornerStyle depends on their position. Each add or remove builds a new list and assigns it
 * through PlayerNames, which writes the names back to settings.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using MvvmCross.Core.ViewModels;
using MagicCommanderLifeCounter.Core.Services;
using System.Collections.Generic;
using Acr.UserDialogs;
using System.Linq;
using MagicCommanderLifeCounter.Core.CustomViews;

namespace MagicCommanderLifeCounter.Core.ViewModels
{
    public class SettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing store for every setting property; those properties keep no copy of their own, so
        /// reads always reflect the current settings.
        /// </summary>
        private readonly IAppSettings _settings;

		private List<PlayerNameViewModel> _playerNames;

        public SettingsViewModel(IAppSettings settings)
        {
            _settings = settings;
        }

        private ImageSource _background;
        public ImageSource Background
        {
            get { return _background; }
            private set
            {
                if (Equals(_background, value))
                    return;

                _background = value;
                RaisePropertyChanged(() => Background);
            }
        }

        /// <summary>
        /// Initialize must run before the player commands are used, because they read PlayerNames,
        /// which is only set here.
        /// </summary>
        public override Task Initialize()
        {
            var rand = new Random();
            // rand.Next(1, 37) returns 1 to 36, so one of 36 numbered LargeBack resources is
            // chosen.
            Background = ImageSource.FromResource(
                string.Format("MagicCommanderLifeCounter.Core.Images.LargeBack ({0}).jpg", rand.Next(1, 37)));

            // Goes through the PlayerNames setter, so the loaded names are written back to
            // settings at once.
            PlayerNames = CreatePlayerNameViewModels(_settings.PlayerNames);
            RaisePropertyChanged(() => Background);
            return Task.FromResult(true);
        }

        public bool IsPlayerTimerActive
        {
            get { return _settings.IsPlayerTimerActive; }
            set
            {
                // Skipping equal values avoids a settings write and a change notification when the
                // binding pushes back the same value.
                if (IsPlayerTimerActive == value)
                    return;

                _settings.IsPlayerTimerActive = value;
                RaisePropertyChanged(() => IsPlayerTimerActive);
            }
        }

        public bool IsCommanderGame
        {
            get { return _settings.IsCommanderGame; }
            set
            {
                if (IsCommanderGame == value)
                    return;

                _settings.IsCommanderGame = value;
                RaisePropertyChanged(() => IsCommanderGame);
            }
        }

        public int PlayerTime
        {
            get { return _settings.PlayerTime; }
            set
            {
                if (PlayerTime == value)
                    return;

                _settings.PlayerTime = value;
                RaisePropertyChanged(() => PlayerTime);
            }
        }

        public int PlayerHealth
        {
            get { return _settings.PlayerHealth; }
            set
            {
                if (PlayerHealth == value)
                    return;

                _settings.PlayerHealth = value;
                RaisePropertyChanged(() => PlayerHealth);
            }
        }

        public List<PlayerNameViewModel> PlayerNames
       	{
            get { return _playerNames; }

            set
            {
                // This is reference equality on the list, so changing the same list in place is
                // neither noticed nor saved; callers must assign a new list.
                if (Equals(_playerNames, value))
                {
                    return;
                }

                _playerNames = value;
                RaisePropertyChanged(() => PlayerNames);

                // Only the name strings are stored; selection and corner style exist only in the
                // view models.
                _settings.PlayerNames = value.Select(v => v.PlayerName).ToList();
            }
   		}

        /// <summary>
        /// Rebuilds every item from plain names, so selection is reset to false. Three names give
        /// top, none, bottom; an empty input gives an empty list.
        /// </summary>
        private List<PlayerNameViewModel> CreatePlayerNameViewModels(IEnumerable<string> playerNames)
        {
            var list = new List<PlayerNameViewModel>();

            // Reuses the input when it is already a list, so a lazy LINQ query is enumerated only
            // once.
            IList<string> names = playerNames as IList<string> ?? playerNames.ToList();
            for (int i = 0; i < names.Count; i++)
            {
                var playerNameViewModel = new PlayerNameViewModel
                {
                    PlayerName = names[i],
                    IsSelected = false
                };

                if (i == 0)
                    playerNameViewModel.CornerStyle = AdvancedFrame.Corners.top;
                else if (i == names.Count - 1)
                    playerNameViewModel.CornerStyle = AdvancedFrame.Corners.bottom;
                else
                    playerNameViewModel.CornerStyle = AdvancedFrame.Corners.none;

                list.Add(playerNameViewModel);
            }

            // With one name the loop first sets top; this turns it into all, since that item is
            // both first and last.
            if (list.Count == 1)
                list[0].CornerStyle = AdvancedFrame.Corners.all;

            return list;
        }

        public IMvxCommand<int> PlayerHealthUpdateCommand
        {
            // A new command object is created on every read of the property.
            get { return new MvxCommand<int>(PlayerHealthUpdate); }
        }

        private void PlayerHealthUpdate(int health)
        {
            PlayerHealth = health;
            // Raises the notification even when the setter returned early because the health was
            // unchanged.
            RaisePropertyChanged(() => PlayerHealth);
        }

        public IMvxCommand RemovePlayerCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    // Without at least one selected player no dialog is shown and nothing changes.
                    if (PlayerNames.Any(p => p.IsSelected))
                    {
                        ConfirmConfig config = new ConfirmConfig();
                        config.Message = "Do you really want to remove selected players?";
                        if (await _userDialogs.ConfirmAsync(config))
                        {
                            // Keeps the unselected names in their current order; the rebuilt list
                            // gets fresh corner styles.
                            var playerNames = PlayerNames.Where(p => !p.IsSelected).Select(p => p.PlayerName);
                            PlayerNames = CreatePlayerNameViewModels(playerNames);
                            RaisePropertyChanged(() => PlayerNames);
                        }
                    }
                });
            }
        }

        public IMvxCommand AddPlayerCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {                    
                    PromptConfig config = new PromptConfig();
                    config.Message = "Please enter the player's name:";
                    var result = await _userDialogs.PromptAsync(config);

                    if (result.Ok)
                    {
                        // Names are compared by exact string equality, so a name differing only in
                        // case is added.
                        if (!PlayerNames.Any(p => p.PlayerName == result.Text))
                        {
							var list = PlayerNames;
                            // Changes the current list in place, which alone would not save
                            // anything; the new list built on the next line is what triggers the
                            // setter.
                            list.Add(new PlayerNameViewModel()
                            {
                                PlayerName = result.Text,
                                IsSelected = false
                            });

                            PlayerNames = CreatePlayerNameViewModels(list.Select(p => p.PlayerName));

                            RaisePropertyChanged(() => PlayerNames);
                        }
                    }
                });
            }
        }
    }
}
