/*
 * Runs one game screen for a given number of seats. Prepare builds a PlayerViewModel per seat from
 * saved settings and routes each player's change and focus events back here, then ResetGame sets
 * life, time, turn and pause state. NextPlayerCommand, a seat asking for focus and
 * PauseGameCommand all rewrite IsPlayerTurn on every seat from the shared _currentPlayer and
 * _isGamePaused fields, then announce the result through Speak. A one-second timer and a global
 * touch handler run only between ViewAppearing and ViewDisappeared, while name and
 * commander-damage edits are passed on to settings or to the other seats.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using MagicCommanderLifeCounter.Core.Services;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using PropertyChanged;
using Xamarin.Forms;
using Plugin.TextToSpeech.Abstractions;
using Plugin.TextToSpeech;
using MagicCommanderLifeCounter.Core.Helpers;

namespace MagicCommanderLifeCounter.Core.ViewModels
{
    public class IngameViewModel : ViewModelBase, IMvxViewModel<IngameParameterViewModel>
    {
        /// <summary>
        /// Read again on each reset; SelectedPlayers is written back whenever a seat's name
        /// changes.
        /// </summary>
        private readonly IAppSettings _settings;
        /// <summary>
        /// Set by Prepare and used as the loop bound over Players, so it must match Players.Count.
        /// </summary>
        private int _numPlayers;
        /// <summary>
        /// Index of the seat whose turn it is; kept while paused so resuming returns the turn to
        /// that seat.
        /// </summary>
        private int _currentPlayer;
        /// <summary>
        /// While true no seat has IsPlayerTurn; also picks the pause button's colour and image.
        /// </summary>
        private bool _isGamePaused;
        /// <summary>
        /// TimerTick is static, so the view model reaches it as the timer state instead of being
        /// captured.
        /// </summary>
        private readonly TimerCallback _timerCallback = new TimerCallback(TimerTick);
        private Timer _timer;
        /// <summary>
        /// Holds the source of the announcement in progress, so the next Speak can cut it off.
        /// </summary>
        private CancellationTokenSource _textToSpeechCancellationSource;
        /// <summary>
        /// Stays null when the lookup does not find exactly one match, which makes Speak look again
        /// on its next call.
        /// </summary>
        private CrossLocale? _textToSpeechLocale;



        public IngameViewModel(IAppSettings settings)
        {
            _settings = settings;

            // Fires at once and then every second, so Time is refreshed within a second of the
            // minute changing. The timer is stopped while the view is off screen.
            _timer = new Timer(_timerCallback, this, TimeSpan.Zero, new TimeSpan(0, 0, 1));
        }



        public override void ViewAppearing()
        {
            base.ViewAppearing();

            // Any touch on screen hides open dice; the matching Unsubscribe in ViewDisappeared
            // keeps repeated appearances from adding the handler twice.
            Mvx.Resolve<IGlobalTouch>().Subscribe(HideDices);
            // The clocks, too, run only while the view is on screen, so a game that is left stops
            // ticking and is no longer kept alive by its timers.
            _timer.Change(TimeSpan.Zero, new TimeSpan(0, 0, 1));
            Players.ForEach(p => p.ViewAppearing());
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();

            Mvx.Resolve<IGlobalTouch>().Unsubscribe(HideDices);
            // Infinite due time and period stop the timer without disposing it, so ViewAppearing
            // can restart it with Change.
            _timer.Change(Timeout.Infinite, Timeout.Infinite);
            Players.ForEach(p => p.ViewDisappeared());
        }

        public void HideDices(Object sender, EventArgs args)
        {
            // A touch while no dice are shown does nothing.
            if (Players.Any(p => p.IsDiceVisible))
            {
                for (int j = 0; j < _numPlayers; j++)
                    Players[j].HideDice();
            }
        }

        /// <summary>
        /// Creates Players and sets _numPlayers, so it must run before ResetGame or any command.
        /// SelectedPlayers needs at least NumPlayers entries, because seat i takes entry i.
        /// </summary>
        public void Prepare(IngameParameterViewModel parameter)
        {
            _numPlayers = parameter.NumPlayers;

            Players = new List<PlayerViewModel>();
            // The same list is handed to every seat.
            List<string> names = _settings.PlayerNames;
            for (int i = 0; i < _numPlayers; ++i)
            {
                Players.Add(new PlayerViewModel(_settings)
                {
                      PlayerName = _settings.SelectedPlayers[i],
                      PlayerNumber = i,
                      PlayerNames = names
                });

                Players[i].PropertyChanged += IngameViewModel_PropertyChanged;
                Players[i].RequestFocus += IngameViewModel_RequestFocus;
            }

            ResetGame();

            Random random = new Random();
            // Random.Next(1, 37) returns 1 through 36, so one of 36 numbered background resources
            // is chosen per game.
            Background = ImageSource.FromResource($"MagicCommanderLifeCounter.Core.Images.LargeBack ({random.Next(1, 37)}).jpg");

            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// DoNotNotify keeps the PropertyChanged weaver off this property; the setter raises its
        /// own notice and skips unchanged values.
        /// </summary>
        [DoNotNotify]
        public ImageSource Background
        {
            get { return background; }
            private set
            {
                if (object.Equals(background, value))
                    return;

                background = value;
                RaisePropertyChanged("Background");
            }
        }
        private ImageSource background;

        private async void IngameViewModel_RequestFocus(object sender, EventArgs e)
        {
            var player = (PlayerViewModel)sender;

            // Tapping the current seat again changes no state but is still announced below.
            if (player.PlayerNumber != _currentPlayer)
            {
                _currentPlayer = player.PlayerNumber;

                for (int i = 0; i < _numPlayers; i++)
                {
                    // While paused no seat gets the turn, but _currentPlayer still moves, so
                    // resuming starts from the tapped seat.
                    Players[i].IsPlayerTurn = !_isGamePaused && i == _currentPlayer;
                    Players[i].RaisePropertyChanged(() => Players[i].IsPlayerTurn);
                    Players[i].RaisePropertyChanged(() => Players[i].IsHighlighted);
                }
            }

            await Speak(Players[_currentPlayer].PlayerName);
        }

        private void IngameViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(PlayerViewModel.PlayerName))
            {
                // The saved list holds six seats, the largest player count handled in ResetGame;
                // seats beyond _numPlayers keep the names saved before.
                var names = _settings.SelectedPlayers;
                for (int i = 0; i < _numPlayers; i++)
                    names[i] = Players[i].PlayerName;

                _settings.SelectedPlayers = names;
            }

            // A commander-damage target picked on one seat is mirrored to the others. damageId
            // serves as a seat index, so it must lie in 0 to _numPlayers - 1. Example: with four
            // seats and damageId 2, seats 0, 1 and 3 get CommanderDamageId 2 and seat 2's
            // IsNormalDamage, while seat 2 is left as it is.
            if (e.PropertyName == nameof(PlayerViewModel.CommanderDamageId))
            {
                var damageId = ((PlayerViewModel)sender).CommanderDamageId;
                for (int i = 0; i < _numPlayers; i++)
                {
                    if (i == damageId)
                        continue;

                    Players[i].CommanderDamageId = damageId;
                    Players[i].IsNormalDamage = Players[damageId].IsNormalDamage;
                }
            }
        }

        private async Task Speak(String text)
        {
            // Stops the previous announcement, so a quick run of turn changes speaks only the
            // latest.
            _textToSpeechCancellationSource?.Cancel();
            var cancellationSource = _textToSpeechCancellationSource = new CancellationTokenSource();

            if (!_textToSpeechLocale.HasValue)
            {
                // The installed languages are filtered by Country equal to "USA".
                var locales = (await CrossTextToSpeech.Current.GetInstalledLanguages()).Where(l => l.Country == "USA").ToList();
                // Exactly one match is used; otherwise null is passed to Speak.
                _textToSpeechLocale = locales.Count == 1 ? locales[0] : (CrossLocale?)null;
            }

            // ContinueWith runs whether speaking finishes, fails or is cancelled, and awaiting it
            // does not rethrow the speech task's failure or cancellation, so a cut-off
            // announcement does not throw into the calling command.
            await CrossTextToSpeech.Current.Speak(text, locale: _textToSpeechLocale, cancelToken: cancellationSource.Token)
                    .ContinueWith(p => 
                        { 
                            // A newer Speak may have put its own source in the field already, so
                            // the field is cleared only while it still holds this call's source.
                            Interlocked.CompareExchange(ref _textToSpeechCancellationSource, null, cancellationSource);
                            // The field may already hold a newer source, which is why only this
                            // call's own source is disposed here.
                            cancellationSource.Dispose();
                        }
                    );
        }



        //Properties affecting others -------------------------------------------------
        //-----------------------------------------------------------------------------
        [DoNotNotify]
        [DependsOn(nameof(ShowDicesCommand))]
        public List<PlayerViewModel> Players
        {
            get { return players; }
            set
            {
                if (object.Equals(players, value))
                    return;

                players = value;
                // ShowDicesCommand is notified as well because its action loops over Players.
                RaisePropertyChanged("ShowDicesCommand");
                RaisePropertyChanged("Players");
            }
        }
        private List<PlayerViewModel> players;
        //-----------------------------------------------------------------------------



        //Dependant properties support ------------------------------------------------
        //-----------------------------------------------------------------------------
        public Color PauseButtonColor
        {
            // Green goes with the play image while paused, orange with the pause image while
            // running.
            get => _isGamePaused ? Color.Green : Color.Orange;
        }

        public string PauseButtonImage
        {
            get => _isGamePaused ? "MagicCommanderLifeCounter.Core.Images.play.png" : "MagicCommanderLifeCounter.Core.Images.pause.png";
        }

        public string Time
        {
            // Read fresh on each get; TimerTick only tells bindings to read it again.
            get => DateTime.Now.ToString("HH:mm");
        }

        public bool IsTimeBarActive
        {
            // The time bar, pause button and next-player bar all follow the same player-timer
            // setting.
            get => _settings.IsPlayerTimerActive;
        }

        public bool IsPauseButtonAvailable
        {
            get => _settings.IsPlayerTimerActive;
        }

        public bool IsNextPlayerBarVisible
        {
            get => _settings.IsPlayerTimerActive;
        }

        public bool IsMultiPlayer
        {
            // True for any count other than one, including zero before Prepare runs.
            get => _numPlayers != 1;
        }
        //-----------------------------------------------------------------------------



        //Commands    -----------------------------------------------------------------
        //-----------------------------------------------------------------------------
        public IMvxAsyncCommand<int> NextPlayerCommand
        {
            // Each read builds a new command; all state lives in fields, so separate instances act
            // alike. The int parameter is not used.
            get => new MvxAsyncCommand<int>(
                async (p) =>
                {
                    //Make sure at least one player is still in the game
                    if (Players.TrueForAll(player => player.IsDead))
                        return;

                    // Advances with wrap-around and skips dead seats. Example: four seats, current
                    // 3, seat 0 dead: 3 to 0, dead, then 1.
                    do
                    {
                        _currentPlayer++;
                        _currentPlayer = _currentPlayer >= _numPlayers ? 0 : _currentPlayer;
                    }
                    while (Players[_currentPlayer].IsDead);

                    for (int i = 0; i < _numPlayers; i++)
                    {
                        Players[i].IsPlayerTurn = !_isGamePaused && i == _currentPlayer;
                        // Every seat returns to normal damage when a new turn starts.
                        Players[i].IsNormalDamage = true;
                        Players[i].RaisePropertyChanged(() => Players[i].IsPlayerTurn);
                        Players[i].RaisePropertyChanged(() => Players[i].IsNormalDamage);
                        Players[i].RaisePropertyChanged(() => Players[i].IsHighlighted);
                    }

                    await Speak(Players[_currentPlayer].PlayerName);
                }
            );
        }

        public IMvxAsyncCommand<int> PauseGameCommand
        {
            get => new MvxAsyncCommand<int>(
                async(p) => 
                {
                    // Each press flips between paused and running.
                    _isGamePaused = !_isGamePaused;

                    for (int i = 0; i < _numPlayers; ++i)
                    {
                        if (_isGamePaused)
                        {
                            Players[i].IsPlayerTurn = false;
                            // Pausing also drops any seat out of commander-damage mode.
                            Players[i].IsNormalDamage = true;
                        }
                        else
                            Players[i].IsPlayerTurn = i == _currentPlayer;

                        Players[i].IsPaused = _isGamePaused;
                       
                        Players[i].RaisePropertyChanged(() => Players[i].IsHighlighted);
                    }

                    RaisePropertyChanged("PauseButtonColor");
                    RaisePropertyChanged("PauseButtonImage");

                    if (_isGamePaused)
                        await Speak("Game Paused");
                    else
                        await Speak("Game Continued");
                }
            );
        }

        protected override async Task Back()
        {
            // Declined, or a close that is refused, leaves the game on screen.
            if (!await _userDialogs.ConfirmAsync("Do you really want to exit the game?", "Warning") || !Close(this))
                CancelNavigation();
        }

        public IMvxAsyncCommand ResetGameCommand
        {
            get => new MvxAsyncCommand(
                async() =>
                {
                    // Only counters and flags start over; players, names and the background stay.
                    if (await _userDialogs.ConfirmAsync("Do you really want to reset the game?", "Warning"))
                        ResetGame();
                }
            );
        }

        public IMvxCommand ShowDicesCommand
        {
            get => new MvxCommand(
                () =>
                {
                    // Every seat shows its dice; the next global touch hides them through
                    // HideDices.
                    for (int i = 0; i < _numPlayers; i++)
                        Players[i].ShowDice();
                }
            );
        }
        //-----------------------------------------------------------------------------



        // Local functions   -----------------------------------------------------------
        // -----------------------------------------------------------------------------
        private void ResetGame()
        {
            // Turn returns to seat 0 on every reset.
            _currentPlayer = 0;

            var borderSize = new GridLength();
            // One seat gets a 200-star border and two seats get 100-star borders; three to six get
            // none. Any other count keeps the default GridLength.
            switch (_numPlayers)
            {
                case 1:     borderSize = new GridLength(200, GridUnitType.Star);        break;
                case 2:     borderSize = new GridLength(100, GridUnitType.Star);        break;
                case 3:
                case 4:
                case 5:
                case 6:     borderSize = new GridLength(0,   GridUnitType.Absolute);    break;
            }     

            // Games with the player timer on, or that are not Commander games, start paused, so no
            // seat has the turn until PauseGameCommand resumes.
            _isGamePaused = _settings.IsPlayerTimerActive || !_settings.IsCommanderGame;

            for (int i = 0; i < _numPlayers; i++)
            {
                Players[i].IsPlayerTurn = !_isGamePaused && (i == 0);
                Players[i].Health = _settings.PlayerHealth;
                Players[i].CommanderCounter = 0;

                Players[i].BorderSpace = borderSize;
                Players[i].PlayerCount = _numPlayers;
                Players[i].Minutes = _settings.PlayerTime;
                Players[i].Seconds = 0;

                Players[i].IsReanimated = false;
                Players[i].IsNormalDamage = true;
                Players[i].IsTimeUp = false;
                // Each seat gets its own new dictionary, so damage tallies are never shared
                // between seats.
                Players[i].CommanderDamage = new Dictionary<int, int>();

                Players[i].IsPaused = _isGamePaused;

                // Seats notify first, then the screen notifies all of its own properties.
                Players[i].RaiseAllPropertiesChanged();
            }

            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Called on a thread-pool thread every second while the view is shown; it only raises the
        /// notice for Time.
        /// </summary>
        private static void TimerTick(object state)
        {
            ((IngameViewModel)state).RaisePropertyChanged(nameof(Time));
        }
        //-----------------------------------------------------------------------------
    }
}
