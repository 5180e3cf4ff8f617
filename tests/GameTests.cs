/*
 * Plays whole games through PhoneSession, which taps a screen line by its text and its occurrence,
 * then checks both the rendered lines and the IngameViewModel's players. Each test builds a new
 * session with a fresh properties file, so every game starts from the default settings. Button
 * occurrences follow the tile order given in the class summary, so a tap like ("+", 3) depends on
 * how many tiles come before it. Where a change happens off a touch, such as a clock tick, the
 * test waits for it and calls Type("") to render the screen again.
 */
using System;
using System.Linq;
using System.Threading;
using MagicCommanderLifeCounter.Core.ViewModels;
using Xunit;

namespace MagicCommanderLifeCounter.Tests
{
    /// <summary>
    /// A tile shows, in order: the name picker, life - and +, the life, life -5, the commander
    /// button, life +5, the commander counter's - and +, the counter, and the clock with the timer
    /// on. Minus buttons are red.
    /// </summary>
    public class GameTests
    {
        /// <summary>
        /// With the timer on, this first toggles the first Switch on the settings page, which
        /// starts off, and goes back. It then taps the main-screen button whose line reads the
        /// player count.
        /// </summary>
        static PhoneSession Game(int players, bool timer = false)
        {
            var phone = new PhoneSession();
            if (timer)
                phone.Tap("Settings").Tap("Switch").Tap("(back.png)");
            return phone.Tap(players.ToString());
        }

        /// <summary>
        /// This only works while the IngamePage is on top. The seat index starts at zero.
        /// </summary>
        static PlayerViewModel Player(PhoneSession phone, int seat) => phone.ViewModel<IngameViewModel>().Players[seat];

        [Fact]
        public void StartsAGameWithTheChosenNumberOfPlayers()
        {
            var phone = new PhoneSession().Tap("3");

            Assert.Equal("== IngamePage ==", phone.Lines[0]);
            Assert.Contains("[Hint] Please configure your individual player names on the settings page.", phone.Printed);
            Assert.Equal(new[] { "Player 1", "Player 2", "Player 3" }, phone.ViewModel<IngameViewModel>().Players.Select(p => p.PlayerName));
            // Each of the three tiles shows the starting life of 40.
            Assert.Equal(3, phone.Lines.Count(l => l == "40 (red)"));

            // The hint shows once for each main screen.
            phone.Tap("(back.png)", answers: "y\n").Tap("6");
            Assert.DoesNotContain("[Hint]", phone.Printed);
            Assert.Equal(6, phone.Lines.Count(l => l.StartsWith("Player ")));
        }

        [Fact]
        public void LifeButtonsChangeOnePlayersLife()
        {
            // There are two "+" buttons per tile, so occurrence 3 is the second tile's life plus.
            // The first player goes 40-1+5 = 44, and the second goes 40+1+1-5 = 37.
            var phone = Game(2).Tap("- (red)").Tap("+", 3).Tap("+", 3).Tap("5 (red)", 2).Tap("5");

            Assert.Equal(44, Player(phone, 0).Health);
            Assert.Equal(37, Player(phone, 1).Health);
            Assert.Contains("44 (red)", phone.Lines);
            Assert.Contains("37 (red)", phone.Lines);
        }

        [Fact]
        public void CommanderDamageCountsEachCommanderOnItsOwn()
        {
            // While a commander is chosen, only the chosen tile keeps its commander image.
            var phone = Game(3).Tap("(commander.png)");
            Assert.Contains("---", phone.Lines);
            Assert.Single(phone.Lines, l => l.EndsWith("(commander.png)"));

            // + on another tile deals one damage from the first player's commander.
            phone.Tap("+", 3).Tap("+", 3).Tap("- (red)", 3);
            // Two plus taps and one minus leave a net 1 point of commander damage, so life goes
            // from 40 to 39.
            Assert.Equal(39, Player(phone, 1).Health);
            Assert.Equal(1, Player(phone, 1).CommanderDamage[0]);
            Assert.Contains("1", phone.Lines);

            // A second tap on the commander leaves the mode, and every tile shows its commander
            // image again.
            phone.Tap("(commander.png)");
            Assert.Contains("39 (red)", phone.Lines);
            Assert.Equal(3, phone.Lines.Count(l => l.EndsWith("(commander.png)")));

            // 20 from one commander is not enough, and another commander's damage counts on its
            // own; the 21st from one kills.
            phone.Tap("(commander.png)", 2);
            for (int i = 0; i < 20; i++)
                phone.Tap("+", 1);
            phone.Tap("(commander.png)");
            Assert.False(Player(phone, 0).IsDead);
            phone.Tap("(commander.png)", 1);
            for (int i = 0; i < 19; i++)
                phone.Tap("+", 3);
            Assert.False(Player(phone, 1).IsDead);
            phone.Tap("+", 3);
            Assert.True(Player(phone, 1).IsDead);
            Assert.Contains("(dead.png)", phone.Screen);
        }

        [Fact]
        public void CommanderCounterGoesDownAndUp()
        {
            // With one tile, occurrence 2 of "+" and of "- (red)" is the commander counter. It
            // goes 0+1+1-1 = 1, and the counter is the last line on the screen.
            var phone = Game(1).Tap("+", 2).Tap("+", 2).Tap("- (red)", 2);

            Assert.Equal(1, Player(phone, 0).CommanderCounter);
            Assert.Equal("1", phone.Lines.Last());
        }

        [Fact]
        public void DeathLocksTheTileUntilReanimated()
        {
            var phone = Game(1);
            // Eight taps of -5 take 40 down to 0.
            for (int i = 0; i < 8; i++)
                phone.Tap("5 (red)");
            Assert.Contains("(dead.png)", phone.Screen);
            // Every bracketed number is rewritten to [1, so the Reanimate line is found whatever
            // number it has.
            Assert.Contains("[1] Reanimate", phone.Lines.Select(l => l.Replace(l.Split(']')[0], "[1")));

            phone.Tap("+");
            Assert.Equal(0, Player(phone, 0).Health);

            // Reanimating keeps the life at 0, and the next plus makes it 1.
            phone.Tap("Reanimate");
            Assert.DoesNotContain("Reanimate", phone.Screen);
            phone.Tap("+");
            Assert.Equal(1, Player(phone, 0).Health);

            // After reanimation the dead image is still a button, and tapping it marks the player
            // dead again.
            phone.Tap("(dead.png)");
            Assert.True(Player(phone, 0).IsDead);
            Assert.Contains("Reanimate", phone.Screen);
        }

        [Fact]
        public void DiceShowOnEveryTileUntilTheNextTouch()
        {
            var phone = Game(2).Tap("(dicebutton.png)");

            Assert.Equal(2, phone.Lines.Count(l => l == "(dice.png)"));
            Assert.All(phone.ViewModel<IngameViewModel>().Players, p => Assert.InRange(p.DiceValue, 1, 20));

            // The touch that hides the dice also does its own work: here the first plus raises
            // life from 40 to 41.
            phone.Tap("+");
            Assert.DoesNotContain("(dice.png)", phone.Screen);
            Assert.Equal(41, Player(phone, 0).Health);
        }

        [Fact]
        public void TurnsPassOverTheDeadAndTheClockRuns()
        {
            var phone = Game(3, timer: true);
            Assert.Contains("(play.png)", phone.Screen);
            Assert.False(Player(phone, 0).IsPlayerTurn);

            phone.Tap("(play.png)");
            Assert.Contains("(speaks) Game Continued", phone.Printed);
            Assert.True(Player(phone, 0).IsPlayerTurn);
            // The clock starts at 25:00, which is the default Entry value. Reaching 24 minutes
            // means at least one tick has run, and the wait gives up after 10 seconds.
            Assert.True(SpinWait.SpinUntil(() => Player(phone, 0).Minutes == 24 && Player(phone, 0).Seconds < 60, 10000));
            // Type("") only renders the screen again. The two players whose turn it is not still
            // show 25:00.
            Assert.Equal(2, phone.Type("").Lines.Count(l => l.EndsWith("] 25:00")));

            // Setting the life directly kills seat 1, so the next turn passes over it to seat 2,
            // and "Player 3" is spoken.
            Player(phone, 1).Health = 0;
            phone.Tap("(NextPlayer.png)");
            Assert.Contains("(speaks) Player 3", phone.Printed);
            Assert.True(Player(phone, 2).IsPlayerTurn);

            phone.Tap("(pause.png)");
            Assert.Contains("(speaks) Game Paused", phone.Printed);
            Assert.False(Player(phone, 2).IsPlayerTurn);

            // A clock tapped while paused gives that player the turn when the game goes on.
            phone.Tap(Player(phone, 0).RemainingTime).Tap("(play.png)");
            Assert.True(Player(phone, 0).IsPlayerTurn);
            Assert.False(Player(phone, 2).IsPlayerTurn);
        }

        [Fact]
        public void TheClockReachingZeroKills()
        {
            // Set before the turn starts, so no tick runs between the two writes.
            var phone = Game(1, timer: true);
            Player(phone, 0).Minutes = 0;
            Player(phone, 0).Seconds = 1;

            phone.Tap("(play.png)");
            // The death comes from a clock tick and not from a touch, so the test waits for it and
            // then renders the screen again.
            Assert.True(SpinWait.SpinUntil(() => Player(phone, 0).IsDead, 10000));
            Assert.Contains("(dead.png)", phone.Type("").Screen);
        }

        [Fact]
        public void TheBarShowsTheTimeOfDay()
        {
            var phone = Game(1);

            // The previous minute is also accepted, in case the minute turned between rendering
            // and this check.
            Assert.Contains(phone.Lines, l => l == DateTime.Now.ToString("HH:mm") || l == DateTime.Now.AddMinutes(-1).ToString("HH:mm"));
        }

        [Fact]
        public void ResetAsksAndPutsEveryTileBack()
        {
            // ("+", 4) is the second tile's commander counter plus. Answering "n" keeps the first
            // player's life at 39.
            var phone = Game(2).Tap("- (red)").Tap("+", 4).Tap("(reset.png)", answers: "n\n");
            Assert.Contains("Do you really want to reset the game?", phone.Printed);
            Assert.Equal(39, Player(phone, 0).Health);

            phone.Tap("(reset.png)", answers: "y\n");
            // Answering "y" puts both tiles back to 40 and the counter back to 0.
            Assert.Equal(2, phone.Lines.Count(l => l == "40 (red)"));
            Assert.Equal(0, Player(phone, 1).CommanderCounter);
        }

        [Fact]
        public void LeavingTheGameAsksFirst()
        {
            var phone = Game(2, timer: true).Tap("(play.png)").Tap("(back.png)", answers: "n\n");
            Assert.Contains("Do you really want to exit the game?", phone.Printed);
            Assert.Equal("== IngamePage ==", phone.Lines[0]);

            var game = phone.ViewModel<IngameViewModel>();
            phone.Tap("(back.png)", answers: "y\n");
            Assert.Equal("== MainPage ==", phone.Lines[0]);

            // The left game's clocks stop.
            var ticks = 0;
            // These handlers are added after leaving the game. The 1.5 seconds covers more than
            // one tick of a running clock.
            game.PropertyChanged += (s, e) => ticks++;
            game.Players[0].PropertyChanged += (s, e) => ticks++;
            Thread.Sleep(1500);
            Assert.Equal(0, ticks);
        }

        [Fact]
        public void ANamePickedForASeatIsKeptForTheNextGame()
        {
            // Occurrence 3 is the third tile's name picker.
            var phone = Game(3).Tap("Picker", 3, typed: "Player 1");
            phone.Tap("(back.png)", answers: "y\n").Tap("2").Tap("Picker", typed: "Player 2");
            Assert.Equal("Player 2", Player(phone, 0).PlayerName);

            // A seat that a smaller game leaves out keeps its name.
            phone.Tap("(back.png)", answers: "y\n").Tap("3");
            // Seat 0 keeps the name from the two-player game, seat 1 was never changed, and seat 2
            // keeps the name picked in the first game.
            Assert.Equal(new[] { "Player 2", "Player 2", "Player 1" }, phone.ViewModel<IngameViewModel>().Players.Select(p => p.PlayerName));
        }
    }
}
