/*
 * Checks two value converters directly, and checks how the game grid lays out player tiles for a
 * given number of players.
 */
using System.Linq;
using MagicCommanderLifeCounter.Core.Converters;
using MagicCommanderLifeCounter.Core.CustomViews;
using Xamarin.Forms;
using Xunit;

namespace MagicCommanderLifeCounter.Tests
{
    public class ViewRulesTests
    {
        [Fact]
        public void ConvertersGiveTheirValueForTrueAndTheOtherForFalse()
        {
            var colors = new BooleanToObjectConverter<Color> { TrueObject = Color.Red, FalseObject = Color.Blue };
            Assert.Equal(Color.Red, colors.Convert(true, typeof(Color), null, null));
            Assert.Equal(Color.Blue, colors.Convert(false, typeof(Color), null, null));

            var rows = new GridStatusToVisibilityConverter();
            // When true, the parameter "12*" becomes a star length of 12. When false, the length
            // is 0.
            Assert.Equal(new GridLength(12, GridUnitType.Star), rows.Convert(true, typeof(GridLength), "12*", null));
            Assert.Equal(new GridLength(0), rows.Convert(false, typeof(GridLength), "12*", null));
        }

        [Theory]
        [InlineData(2, 1, 2)]
        [InlineData(5, 2, 3)]
        public void TilesStandInOneColumnForUpToTwoPlayersAndTwoAfterThat(int players, int columns, int rows)
        {
            var phone = new PhoneSession().Tap(players.ToString());
            // The tile container is the one IngameContainerView inside the page's top Grid.
            var container = ((Grid)((ContentPage)phone.Phone.TopPage).Content).Children.OfType<IngameContainerView>().Single();

            Assert.Equal(columns, container.ColumnDefinitions.Count);
            Assert.Equal(rows, container.RowDefinitions.Count);
            Assert.Equal(players, container.Children.Count);
            // Tiles fill row by row. With 5 players in 2 columns, the last tile is at row 2,
            // column 0, and 2*2+0 = 4 = players-1.
            Assert.Equal(players - 1, Grid.GetRow(container.Children.Last()) * columns + Grid.GetColumn(container.Children.Last()));
        }
    }
}
