/*
 * Grid that rebuilds its tiles whenever ItemsSource or PlayerTemplate is set, creating one tile
 * per player from the template. Each rebuild clears all children and row and column definitions,
 * then lays the players out left to right and top to bottom in equal star-sized cells. Nothing
 * listens to the collection itself, so changes inside it reach the grid only when ItemsSource is
 * set again.
 */
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace MagicCommanderLifeCounter.Core.CustomViews
{
    /// <summary>
    /// Shows one tile from PlayerTemplate for each player in ItemsSource, with that player as the
    /// tile's binding context: one or two players in one column, three to six in two columns.
    /// </summary>
    public class IngameContainerView : Grid
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(IEnumerable), typeof(IngameContainerView), null,
            propertyChanged: (bindable, oldValue, newValue) => ((IngameContainerView)bindable).Rebuild());

        public static readonly BindableProperty PlayerTemplateProperty = BindableProperty.Create(
            nameof(PlayerTemplate), typeof(DataTemplate), typeof(IngameContainerView), null,
            propertyChanged: (bindable, oldValue, newValue) => ((IngameContainerView)bindable).Rebuild());

        public IngameContainerView()
        {
            // With no spacing, the tiles meet edge to edge.
            ColumnSpacing = 0;
            RowSpacing = 0;
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate PlayerTemplate
        {
            get { return (DataTemplate)GetValue(PlayerTemplateProperty); }
            set { SetValue(PlayerTemplateProperty, value); }
        }

        private void Rebuild()
        {
            Children.Clear();
            RowDefinitions.Clear();
            ColumnDefinitions.Clear();
            // Clearing comes before this check, so a null source or template leaves an empty grid
            // rather than old tiles.
            if (ItemsSource == null || PlayerTemplate == null)
                return;

            var players = ItemsSource.Cast<object>().ToList();
            var columns = players.Count > 2 ? 2 : 1;
            for (int column = 0; column < columns; column++)
                ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            // This is ceiling division: five players in two columns give (5 + 1) / 2 = 3 rows, and
            // the last row holds one tile in the left column.
            for (int row = 0; row < (players.Count + columns - 1) / columns; row++)
                RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            for (int i = 0; i < players.Count; i++)
            {
                // Each tile is a fresh instance; the cast throws if the template's root is not a
                // View.
                var tile = (View)PlayerTemplate.CreateContent();
                tile.BindingContext = players[i];
                // Player i goes to column i % columns and row i / columns, so with four players,
                // player 3 lands in column 1, row 1.
                Children.Add(tile, i % columns, i / columns);
            }
        }
    }
}
