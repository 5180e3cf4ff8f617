/*
 * Checks the main screen as it renders on start, with the background image, the six player-count
 * buttons and the Settings, About and store buttons. It also checks that the store button prints
 * the address it opens without leaving the page, and that About shows the credits behind a busy
 * indicator before going back.
 */
using Xunit;

namespace MagicCommanderLifeCounter.Tests
{
    public class MainScreenTests
    {
        [Fact]
        public void StartsOnTheMainScreen()
        {
            var phone = new PhoneSession();

            Assert.Equal("== MainPage ==", phone.Lines[0]);
            Assert.Contains("(LargeBack (12).jpg)", phone.Lines);
            // Each count button's line reads its own number, so it renders as "[n] n".
            for (int players = 1; players <= 6; players++)
                Assert.Contains("[" + players + "] " + players, phone.Lines);
            Assert.Contains("[7] Settings", phone.Lines);
            Assert.Contains("[8] About", phone.Lines);
            Assert.Contains("[9] Rate in the store", phone.Lines);
        }

        [Fact]
        public void StoreLinkOpensItsAddress()
        {
            var phone = new PhoneSession().Tap("Rate in the store");

            Assert.Contains("(opens) https://play.google.com/store/apps/details?id=com.example.worldsgame", phone.Printed);
            Assert.Equal("== MainPage ==", phone.Lines[0]);
        }

        [Fact]
        public void AboutShowsTheCreditsAndGoesBack()
        {
            var phone = new PhoneSession().Tap("About");

            Assert.Equal("== AboutPage ==", phone.Lines[0]);
            Assert.Contains("Created by", phone.Lines);
            Assert.Contains("Morgan Fieldstone", phone.Lines);
            Assert.Contains("(belravelfull.png)", phone.Lines);
            // Both the busy message and its closing are printed within the one touch that opens
            // About.
            Assert.Contains("(busy) Please wait...", phone.Printed);
            Assert.Contains("(busy closed)", phone.Printed);

            phone.Tap("(back.png)");
            Assert.Equal("== MainPage ==", phone.Lines[0]);
            // Going back prints the busy indicator's closing again.
            Assert.Contains("(busy closed)", phone.Printed);

            // The navigation guard is released, so a second navigation works.
            phone.Tap("About");
            Assert.Equal("== AboutPage ==", phone.Lines[0]);
        }
    }
}
