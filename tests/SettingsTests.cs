/*
 * Checks the settings page: its default values, keeping them in the properties file across
 * restarts, and their effect on the next game. It also checks how names are added and removed. A
 * restart is a new PhoneSession given the same properties path, which reads back what the earlier
 * session saved.
 */
using System.Linq;
using MagicCommanderLifeCounter.Core.CustomViews;
using MagicCommanderLifeCounter.Core.ViewModels;
using Xunit;

namespace MagicCommanderLifeCounter.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsOpensAndGoesBack()
        {
            var phone = new PhoneSession().Tap("Settings");
            Assert.Equal("== SettingsPage ==", phone.Lines[0]);
            // The first Switch starts off and the second starts on. The Entry holds the clock's
            // minutes, and 40 is the starting life.
            Assert.Contains("[2] Switch: off", phone.Lines);
            Assert.Contains("[3] Switch: on", phone.Lines);
            Assert.Contains("[4] Entry: 25", phone.Lines);
            Assert.Contains("40", phone.Lines);

            phone.Tap("(back.png)");
            Assert.Equal("== MainPage ==", phone.Lines[0]);
        }

        [Fact]
        public void SettingsAreKeptAcrossRestartsAndUsedByTheNextGame()
        {
            // This turns the first Switch on and the second off, types 3 minutes into the Entry,
            // and taps the starting life of 20.
            var phone = new PhoneSession().Tap("Settings")
                .Tap("Switch").Tap("Switch", 2).Tap("Entry", typed: "3").Tap("20");

            var restarted = new PhoneSession(phone.PropertiesPath).Tap("Settings");
            Assert.Contains("[2] Switch: on", restarted.Lines);
            Assert.Contains("[3] Switch: off", restarted.Lines);
            Assert.Contains("[4] Entry: 3", restarted.Lines);
            Assert.Contains("20", restarted.Lines);

            restarted.Tap("(back.png)").Tap("2");
            // The saved values show in the game: 20 life on each tile, clocks at 03:00 from the
            // Entry, and the next-player button from the first Switch. The commander images are
            // missing, following the second Switch.
            Assert.Equal(2, restarted.Lines.Count(l => l == "20 (red)"));
            Assert.Equal(2, restarted.Lines.Count(l => l.EndsWith("] 03:00")));
            Assert.Contains("(NextPlayer.png)", restarted.Screen);
            Assert.DoesNotContain("(commander.png)", restarted.Screen);
        }

        [Fact]
        public void AddingANameIgnoresDuplicatesAndCancelling()
        {
            var phone = new PhoneSession().Tap("Settings").Tap("Add name", answers: "Alice\n");
            Assert.Contains("Please enter the player's name:", phone.Printed);
            // A second "Alice" and an empty answer both add nothing.
            phone.Tap("Add name", answers: "Alice\n").Tap("Add name", answers: "\n");

            var names = phone.ViewModel<SettingsViewModel>().PlayerNames;
            Assert.Equal(new[] { "Player 1", "Player 2", "Alice" }, names.Select(n => n.PlayerName));
            // The first name's frame is rounded at the top and the last one's at the bottom, while
            // middle names have no rounded corners.
            Assert.Equal(new[] { AdvancedFrame.Corners.top, AdvancedFrame.Corners.none, AdvancedFrame.Corners.bottom },
                names.Select(n => n.CornerStyle));

            // The saved names are what a tile's name picker offers.
            var restarted = new PhoneSession(phone.PropertiesPath).Tap("1");
            Assert.Contains("[4] Picker: Player 1 (Player 1 | Player 2 | Alice)", restarted.Lines);
        }

        [Fact]
        public void RemovingNamesAsksFirst()
        {
            var phone = new PhoneSession().Tap("Settings").Tap("Remove selected", answers: "y\n");
            // With no name selected, the page removes nothing and asks no question.
            Assert.DoesNotContain("Do you really want to remove selected players?", phone.Printed);

            // Tapping a name selects it, which its line shows as "(selected)".
            phone.Tap("Player 1");
            Assert.Contains("(selected)", phone.Screen);
            phone.Tap("Remove selected", answers: "n\n");
            Assert.Contains("Do you really want to remove selected players?", phone.Printed);
            Assert.Contains("Player 1 (selected)", phone.Screen);

            phone.Tap("Remove selected", answers: "y\n");
            Assert.DoesNotContain("Player 1", phone.Screen);
            var remaining = Assert.Single(phone.ViewModel<SettingsViewModel>().PlayerNames);
            // A single remaining name is rounded on all corners.
            Assert.Equal(AdvancedFrame.Corners.all, remaining.CornerStyle);

            var restarted = new PhoneSession(phone.PropertiesPath).Tap("Settings");
            Assert.DoesNotContain("Player 1", restarted.Screen);
            Assert.Contains("Player 2", restarted.Screen);
        }
    }
}
