/*
 * Holds the state of one player in a life counter game: health, commander damage taken from each
 * opponent, a commander counter, a turn clock and a twenty-sided dice roll, all as bindable
 * properties and commands. Derived values such as HealthDisplay, IsDead, IsHighlighted and
 * RemainingTime are computed on each read, so each setter raises change notifications for the
 * derived properties and commands that read it. Each command property builds a new MvxCommand on
 * every read. Raising a change for a command makes a bound view fetch a fresh one and re-check its
 * can-execute rule, and every such rule here depends on IsDead. A System.Threading.Timer created
 * in the constructor calls TimerTick once a second to count the clock down during this player's
 * turn, and the settings decide whether the clock runs and whether commander features show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MagicCommanderLifeCounter.Core.Services;
using MvvmCross.Core.ViewModels;
using Xamarin.Forms;

namespace MagicCommanderLifeCounter.Core.ViewModels
{
    public class PlayerViewModel : MvxViewModel
    {
        /// <summary>
        /// Raised by RequestFocusCommand with this view model as the sender; the class itself does
        /// nothing else with it.
        /// </summary>
        public event EventHandler RequestFocus;

        private void OnRequestFocus(EventArgs e)
        {
            RequestFocus?.Invoke(this, e);
        }


        private int _diceValue;
        private int _playerNumber;
        /// <summary>
        /// Number of the opponent whose commander damage is shown and edited while IsNormalDamage
        /// is false; when it equals PlayerNumber, the player's own slot is selected.
        /// </summary>
        private int _commanderDamageId;
        private string _playerName;
        private int _playerCount;
        private List<string> _playerNames;

        #region Dice
        public int DiceValue
        {
            get { return _diceValue; }
            set
            {
                if (_diceValue == value) { return; }

                _diceValue = value;
                RaisePropertyChanged(() => DiceValue);
            }
        }
        #endregion

        #region Properties


        public int PlayerNumber
        {
            get { return _playerNumber; }
            set
            {
                if (_playerNumber == value) { return; }

                // HealthDisplay and IsCommanderButtonVisible compare PlayerNumber with
                // CommanderDamageId, so they are re-announced. The command properties are
                // announced too, so views fetch new command instances.
                _playerNumber = value;
                RaisePropertyChanged(() => HealthDisplay);
                RaisePropertyChanged(() => IsCommanderButtonVisible);
                RaisePropertyChanged(() => HealthUpdateCommand);
                RaisePropertyChanged(() => SwitchDamageTypeCommand);
                RaisePropertyChanged(() => PlayerNumber);
            }
        }

        public int CommanderDamageId
        {
            get { return _commanderDamageId; }
            set
            {
                if (_commanderDamageId == value) { return; }

                _commanderDamageId = value;
                RaisePropertyChanged(() => HealthDisplay);
                RaisePropertyChanged(() => IsCommanderButtonVisible);
                RaisePropertyChanged(() => HealthUpdateCommand);
                RaisePropertyChanged(() => CommanderDamageId);
            }
        }

        /// <summary>
        /// Maps an opponent's number to the total commander damage taken from them. A missing key
        /// reads as 0 in HealthDisplay, and any value of 21 or more makes IsDead true.
        /// </summary>
        public Dictionary<int, int> CommanderDamage = new Dictionary<int, int>();

        public string PlayerName
        {
            get { return _playerName; }
            set
            {
                if (String.Equals(_playerName, value, StringComparison.Ordinal)) { return; }

                _playerName = value;
                RaisePropertyChanged(() => PlayerName);
            }
        }

        public int PlayerCount
        {
            get { return _playerCount; }
            set
            {
                if (_playerCount == value) { return; }

                _playerCount = value;
                RaisePropertyChanged(() => IsCommanderButtonVisible);
                RaisePropertyChanged(() => PlayerCount);
            }
        }

        public List<string> PlayerNames
        {
            get { return _playerNames; }
            set
            {
                // List equality is by reference, so a list changed in place raises nothing; only
                // assigning a different list notifies.
                if (Equals(_playerNames, value)) { return; }

                _playerNames = value;
                RaisePropertyChanged(() => PlayerNames);
            }
        }

        private int _health;

        public int Health
        {
            get { return _health; }
            set
            {
                if (_health == value) { return; }

                _health = value;
                // IsDead and the can-execute rules of three commands read Health, so each is
                // re-announced when it changes.
                RaisePropertyChanged(() => HealthDisplay);
                RaisePropertyChanged(() => IsDead);
                RaisePropertyChanged(() => HealthUpdateCommand);
                RaisePropertyChanged(() => CommanderCounterUpdateCommand);
                RaisePropertyChanged(() => ReanimateCommand);
                RaisePropertyChanged(() => Health);
            }
        }

        public string HealthDisplay
        {
            get
            {
                // Normal mode shows plain health. Commander mode shows "---" for the player's own
                // slot and otherwise shows the tally for the selected opponent, for example "0"
                // before any damage from opponent 3 and "5" after two hits of 2 and 3.
                if (IsNormalDamage)
                {
                    return Convert.ToString(Health);
                }

                //its Commander dam and its YOU
                if (PlayerNumber == CommanderDamageId)
                {
                    return "---";
                }

                //its commander dam and this is ID dont exist YET
                if (!CommanderDamage.ContainsKey(CommanderDamageId))
                {
                    return "0";
                }

                //its commander and this is the ID
                return Convert.ToString(CommanderDamage[CommanderDamageId]);
            }
        }

        private int _commanderCounter;

        public int CommanderCounter
        {
            get { return _commanderCounter; }
            set
            {
                if (_commanderCounter == value) { return; }

                _commanderCounter = value;
                RaisePropertyChanged(() => CommanderCounterUpdateCommand);
                RaisePropertyChanged(() => CommanderCounter);
            }
        }

        private int _minutes;
        private int _seconds;

        public int Minutes
        {
            get { return _minutes; }
            set
            {
                if (_minutes == value) { return; }

                _minutes = value;
                // Timer expiry is one of the death causes, so IsDead and the commands that depend
                // on it are re-announced along with the clock text.
                RaisePropertyChanged(() => RemainingTime);
                RaisePropertyChanged(() => IsDead);
                RaisePropertyChanged(() => HealthUpdateCommand);
                RaisePropertyChanged(() => CommanderCounterUpdateCommand);
                RaisePropertyChanged(() => ReanimateCommand);
                RaisePropertyChanged(() => Minutes);
            }
        }

        public int Seconds
        {
            get { return _seconds; }
            set
            {
                if (_seconds == value) { return; }

                _seconds = value;
                RaisePropertyChanged(() => RemainingTime);
                RaisePropertyChanged(() => IsDead);
                RaisePropertyChanged(() => HealthUpdateCommand);
                RaisePropertyChanged(() => CommanderCounterUpdateCommand);
                RaisePropertyChanged(() => ReanimateCommand);
                RaisePropertyChanged(() => Seconds);
            }
        }

        private bool _isReanimated;

        public bool IsReanimated
        {
            get { return _isReanimated; }
            set
            {
                if (_isReanimated == value) { return; }

                // Setting this to true makes IsDead false whatever the health, damage or clock
                // say. In this class only KillPlayerCommand sets it back to false.
                _isReanimated = value;
                RaisePropertyChanged(() => IsDead);
                RaisePropertyChanged(() => HealthUpdateCommand);
                RaisePropertyChanged(() => CommanderCounterUpdateCommand);
                RaisePropertyChanged(() => ReanimateCommand);
                RaisePropertyChanged(() => IsReanimated);
            }
        } 
        #endregion

        #region Conditional

        public string RemainingTime
        {
            get
            {
                // "Select" replaces the clock only in a commander game with the timer off.
                // Otherwise D2 pads both parts, so 4 minutes 5 seconds reads "04:05".
                if (_settings.IsPlayerTimerActive == false && _settings.IsCommanderGame)
                {
                    return "Select";
                }
                return $"{Minutes:D2}:{Seconds:D2}";
            }
        }

        public bool IsDead
        {
            get
            {
                // Reanimation overrides every death cause: commander damage of 21 or more from any
                // single opponent, health at or below zero, or an active timer that has run out.
                return (CommanderDamage.Values.Any((v) => v >= 21) || Health <= 0 || (_settings.IsPlayerTimerActive && Minutes <= 0 && Seconds <= 0)) && !IsReanimated;
            }
        }

        public bool IsTimeBarVisible
        {
            get
            {
                return _settings.IsPlayerTimerActive;
            }
        }

        private bool _isPlayerTurn;

        public bool IsPlayerTurn
        {
            get { return _isPlayerTurn; }
            set
            {
                if (_isPlayerTurn == value) { return; }

                _isPlayerTurn = value;
                RaisePropertyChanged(() => IsHighlighted);
                RaisePropertyChanged(() => IsPlayerTurn);
            }
        }

        public bool IsCommanderButtonVisible
        {
            get
            {
                // In commander mode the button shows only while the player's own slot is selected.
                // Once an opponent's tally is on screen, it hides.
                return _settings.IsCommanderGame && PlayerCount > 1 && (IsNormalDamage || PlayerNumber == CommanderDamageId);
            }
        }

        private bool _isPaused;

        public bool IsPaused
        {
            get { return _isPaused; }
            set
            {
                if (_isPaused == value) { return; }

                _isPaused = value;
                RaisePropertyChanged(() => IsHighlighted);
                RaisePropertyChanged(() => IsPaused);
            }
        }

        public bool IsHighlighted
        {
            get
            {
                // With the timer off, every player is highlighted; with it on, only the player
                // whose turn it is, or any player while IsPaused is set.
                return IsPlayerTurn || IsPaused || _settings.IsPlayerTimerActive == false;
            }
        }


        private bool _isTimeUp;

        public bool IsTimeUp
        {
            get { return _isTimeUp; }
            set
            {
                if (_isTimeUp == value) { return; }

                _isTimeUp = value;
                RaisePropertyChanged(() => IsTimeUp);
            }
        }

        public void ShowDice()
        {
            // Next's upper bound is exclusive, so rolls run from 1 to 20. The explicit
            // notifications below still fire when a roll repeats the last value, which the setter
            // alone would skip.
            DiceValue = random.Next(1, 21);
            IsDiceVisible = true;
            RaisePropertyChanged(() => DiceValue);
            RaisePropertyChanged(() => IsDiceVisible);
        }

        public void HideDice()
        {
            IsDiceVisible = false;
            RaisePropertyChanged(() => IsDiceVisible);
        }

        private bool _isDiceVisible;

        public bool IsDiceVisible
        {
            get { return _isDiceVisible; }
            set
            {
                if (_isDiceVisible == value) { return; }

                _isDiceVisible = value;
                RaisePropertyChanged(() => IsDiceVisible);
            }
        }


        private bool _isNormalDamage;
        private readonly TimerCallback _timerCallback;
        private Timer _timer;
        /// <summary>
        /// One static Random is shared by every player instance, so all dice rolls draw from a
        /// single sequence.
        /// </summary>
        private static Random random = new Random();

        public bool IsNormalDamage
        {
            get { return _isNormalDamage; }
            set
            {
                if (_isNormalDamage == value) { return; }

                _isNormalDamage = value;
                RaisePropertyChanged(() => HealthDisplay);
                RaisePropertyChanged(() => IsCommanderButtonVisible);
                RaisePropertyChanged(() => HealthUpdateCommand);
                RaisePropertyChanged(() => SwitchDamageTypeCommand);
                RaisePropertyChanged(() => IsNormalDamage);
            }
        }


        private GridLength _borderSpace;

        public GridLength BorderSpace
        {
            get
            {
                return _borderSpace;
            }
            set
            {
                if (Equals(_borderSpace, value)) { return; }
                _borderSpace = value;
                RaisePropertyChanged(() => BorderSpace);
            }
        }
        #endregion

        #region Commands

        public IMvxCommand<int> HealthUpdateCommand
        {
            get
            {
                // In normal mode p is added as given, so a negative p lowers health. In commander
                // mode p is both subtracted from Health and added to the selected opponent's
                // tally. For example, p = 4 from opponent 2 takes Health from 30 to 26 and turns a
                // missing entry into CommanderDamage[2] = 4.
                return new MvxCommand<int>(p =>
                {
                    if (IsNormalDamage)
                    {
                        Health += p;
                    }
                    else
                    {
                        // The player's own slot cannot take commander damage. The update is
                        // dropped without touching health or the display.
                        if (CommanderDamageId == PlayerNumber) return;
                        Health -= p;
                        if (!CommanderDamage.ContainsKey(CommanderDamageId))
                        {
                            CommanderDamage[CommanderDamageId] = p;
                        }
                        else
                        {
                            CommanderDamage[CommanderDamageId] += p;
                        }
                        // Health changed before the tally, so death by commander damage is told here.
                        RaisePropertyChanged(() => IsDead);
                    }

                    RaisePropertyChanged(() => HealthDisplay);
                }, (i) => !IsDead);
            }
        }

        public IMvxCommand<int> CommanderCounterUpdateCommand
        {
            get
            {
                // Blocked while dead like the health command. The explicit notification repeats
                // what the setter raises, and also fires when p is 0.
                return new MvxCommand<int>(p =>
                {
                    CommanderCounter += p;
                    RaisePropertyChanged(() => CommanderCounter);
                }, (i) => !IsDead);
            }
        }

        public IMvxCommand ReanimateCommand
        {
            get
            {
                // Executable only while the player is dead. Health and commander damage are left
                // as they are; only the death state is overridden.
                return new MvxCommand(() =>
                {
                    IsReanimated = true;
                    RaisePropertyChanged(() => IsDead);
                }, () => IsDead);
            }
        }

        public IMvxCommand RequestFocusCommand { get { return new MvxCommand(() => { OnRequestFocus(EventArgs.Empty); }); } }

        public IMvxCommand KillPlayerCommand
        {
            get
            {
                // Clearing IsReanimated before zeroing Health guarantees that IsDead becomes true.
                // The explicit notifications also fire when either value was already in place.
                return new MvxCommand(() =>
                {
                    IsReanimated = false;
                    Health = 0;
                    RaisePropertyChanged(() => IsReanimated);
                    RaisePropertyChanged(() => HealthDisplay);
                });
            }
        }

        public IMvxCommand SwitchDamageTypeCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // Each switch resets the selection to the player's own slot. Entering
                    // commander mode therefore shows "---" and ignores updates until
                    // CommanderDamageId is changed.
                    IsNormalDamage = !IsNormalDamage;
                    CommanderDamageId = PlayerNumber;
                    RaisePropertyChanged(() => CommanderDamageId);
                    RaisePropertyChanged(() => IsNormalDamage);
                    RaisePropertyChanged(() => HealthDisplay);
                });
            }
        }
        #endregion

        private readonly IAppSettings _settings;

        public PlayerViewModel(IAppSettings settings)
        {
            // The clock starts at 25:00 for each player.
            Minutes = 25;
            Seconds = 0;
            _settings = settings;
            _timerCallback = TimerTick;
            // The timer starts at once and fires every second while the game is on screen;
            // _timerCallback is kept in a field so the delegate stays referenced alongside the
            // timer.
            _timer = new Timer(_timerCallback, this, TimeSpan.Zero, new TimeSpan(0,0,1));
        }

        /// <summary>
        /// The game screen hands on its own appearing and disappearing, so the clock stops while
        /// the game is off screen and goes on, a second later, when it is back.
        /// </summary>
        public override void ViewAppearing()
        {
            _timer.Change(new TimeSpan(0, 0, 1), new TimeSpan(0, 0, 1));
        }

        public override void ViewDisappeared()
        {
            _timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Runs on a thread-pool thread once a second. State is the instance passed to the Timer
        /// constructor.
        /// </summary>
        static void TimerTick(object state)
        {
            var player = (PlayerViewModel) state;

            // Once IsTimeUp is true, the clock freezes for good, since nothing in this class sets
            // it back to false. The clock also stays still while the timer setting is off.
            if (player.IsTimeUp || !player._settings.IsPlayerTimerActive) return;

            if (player.IsPlayerTurn)
            {
                // Borrows a minute when the seconds reach zero. From 25:00 a tick sets Seconds to
                // 60 and Minutes to 24, and the decrement below then leaves 24:59.
                if (player.Seconds == 0)
                {
                    player.Seconds = 60;
                    player.Minutes--;
                }
                player.Seconds--;
            }

            // Checked on every tick, not only on the player's own turn. A clock that reaches 00:00
            // marks the time as up even after the turn passes.
            if (player.Seconds == 0 && player.Minutes == 0)
            {
                player.IsTimeUp = true;
            }

            // Announced on every tick, because RemainingTime also depends on the settings, which
            // the Minutes and Seconds setters do not watch.
            player.RaisePropertyChanged(() => player.RemainingTime);
        }
    }
}
