/*
 * Builds the in-game page and, in code, the visual tree for one player's tile: name, life total
 * with ±1 and ±5 buttons, a commander counter, a turn timer and overlays for death and dice rolls.
 * LoadDataTemplate creates a fresh tree of views on each call and wires every value and tap to
 * bindings by property or command name, so the tile has no state of its own and reads everything
 * from its inherited BindingContext. Styles and converters come from FindResource, which searches
 * parentValues first and then the application resources. A missing key throws, so a tile cannot be
 * built without them.
 */
using System;
using MagicCommanderLifeCounter.Core.Behaviors;
using MagicCommanderLifeCounter.Core.CustomViews;
using MagicCommanderLifeCounter.Core.Helpers;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MagicCommanderLifeCounter.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IngamePage : MvxContentPage
    {
        public IngamePage()
        {
            // Runs the XAML-generated setup before changing page attributes, so the page and its
            // children exist before the navigation bar is hidden.
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        private sealed partial class PlayerTileTemplate
        {
            /// <summary>
            /// Creates a new root frame and child views each time it is called, so tiles never
            /// share view instances. Later children of the same Grid cell are drawn above earlier
            /// ones, which is why the overlays are added last.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var rootFrame = new AdvancedFrame
                {
                    OutlineColor = Color.Black,
                    Padding = new Thickness(5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // A fully transparent inner background with a 5-unit square border leaves the
                // tile's outline as the only painted part of the root frame.
                rootFrame.SetValue(AdvancedFrame.InnerBackgroundProperty, new Color(0, 0, 0, 0));
                rootFrame.SetValue(AdvancedFrame.BorderThicknessProperty, 5f);
                rootFrame.SetValue(AdvancedFrame.RoundedCornersProperty, AdvancedFrame.Corners.none);

                var grid = new Grid
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    BackgroundColor = new Color(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                // The outer columns take their width from BorderSpace. The three 100* columns
                // between them split the remaining width equally, and controls that span three
                // columns start at column 1.
                var leftBorderColumn = new ColumnDefinition();
                leftBorderColumn.SetBinding(ColumnDefinition.WidthProperty, new Binding("BorderSpace"));
                grid.ColumnDefinitions.Add(leftBorderColumn);
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = Stars(100) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = Stars(100) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = Stars(100) });
                var rightBorderColumn = new ColumnDefinition();
                rightBorderColumn.SetBinding(ColumnDefinition.WidthProperty, new Binding("BorderSpace"));
                grid.ColumnDefinitions.Add(rightBorderColumn);

                // Ten rows in total, indices 0 to 9. Row 0 holds the name (150* on phones, 100* on
                // tablets), rows 1, 5 and 8 are fixed gaps, 2 to 4 hold life controls, 6 and 7
                // hold commander controls and 9 holds the timer.
                grid.RowDefinitions.Add(new RowDefinition { Height = IdiomLength(Stars(150), Stars(100)) });
                grid.RowDefinitions.Add(new RowDefinition { Height = IdiomLength(new GridLength(5), new GridLength(10)) });
                grid.RowDefinitions.Add(new RowDefinition { Height = Stars(100) });
                grid.RowDefinitions.Add(new RowDefinition { Height = Stars(100) });
                grid.RowDefinitions.Add(new RowDefinition { Height = Stars(100) });
                grid.RowDefinitions.Add(new RowDefinition { Height = IdiomLength(new GridLength(5), new GridLength(10)) });
                grid.RowDefinitions.Add(new RowDefinition { Height = Stars(100) });
                grid.RowDefinitions.Add(new RowDefinition { Height = Stars(100) });
                grid.RowDefinitions.Add(new RowDefinition { Height = IdiomLength(new GridLength(5), new GridLength(10)) });
                var timeBarRow = new RowDefinition();
                // The timer row's height comes from IsTimeBarVisible through the converter, with
                // "100*" as its parameter. The timer view below is also bound to the same flag.
                timeBarRow.SetBinding(RowDefinition.HeightProperty, new Binding(
                    "IsTimeBarVisible",
                    converter: (IValueConverter)FindResource("GridStatusToVisibilityConverter"),
                    converterParameter: "100*"));
                grid.RowDefinitions.Add(timeBarRow);

                // Player name with a hidden picker on top to choose another name
                var nameFrame = Place(new AdvancedFrame(), 0, 1, 3);
                nameFrame.SetBinding(AdvancedFrame.InnerBackgroundProperty, new Binding(
                    "IsPlayerTurn",
                    converter: (IValueConverter)FindResource("BoolToPlayerNameColorConverter")));
                nameFrame.Style = (Style)FindResource("BasicFrameStyle");
                var nameGrid = new Grid();
                var nameLabel = new Label
                {
                    TextColor = Color.Black,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = IdiomSize(22, 32)
                };
                nameLabel.SetBinding(Label.TextProperty, new Binding("PlayerName"));
                nameGrid.Children.Add(nameLabel);
                var namePicker = new Picker { TextColor = new Color(0, 0, 0, 0) };
                namePicker.SetBinding(Picker.ItemsSourceProperty, new Binding("PlayerNames"));
                namePicker.SetBinding(Picker.SelectedItemProperty, new Binding("PlayerName", BindingMode.TwoWay));
                nameGrid.Children.Add(namePicker);
                nameFrame.Content = nameGrid;
                grid.Children.Add(nameFrame);

                // Each AddTap passes its step as a string parameter to the same
                // HealthUpdateCommand: "-1" here, "1", "-5" and "5" for the other buttons.
                var healthMinusFrame = Place(CreateHighlightFrame(), 2, 1);
                AddTap(healthMinusFrame, "HealthUpdateCommand", "-1");
                var healthMinusLabel = CreateSmallLabel("-");
                healthMinusLabel.TextColor = Color.Red;
                healthMinusFrame.Content = healthMinusLabel;
                grid.Children.Add(healthMinusFrame);

                var killFrame = Place(CreateHighlightFrame(), 2, 2);
                killFrame.Padding = new Thickness(5);
                // The kill button shares row 2 with the ±1 buttons and is shown only while
                // IsReanimated is true.
                killFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsReanimated"));
                AddTap(killFrame, "KillPlayerCommand");
                killFrame.Content = CreateResourceImage("MagicCommanderLifeCounter.Core.Images.dead.png");
                grid.Children.Add(killFrame);

                var healthPlusFrame = Place(CreateHighlightFrame(), 2, 3);
                AddTap(healthPlusFrame, "HealthUpdateCommand", "1");
                healthPlusFrame.Content = CreateSmallLabel("+");
                grid.Children.Add(healthPlusFrame);

                var healthFrame = Place(CreateHighlightFrame(), 3, 1, 3);
                var healthLabel = new Label();
                healthLabel.SetBinding(Label.TextProperty, new Binding("HealthDisplay"));
                healthLabel.SetBinding(Label.TextColorProperty, new Binding(
                    "IsNormalDamage",
                    converter: (IValueConverter)FindResource("BoolToHealthColorConverter")));
                healthLabel.Style = (Style)FindResource("BasicLabelStyle");
                healthFrame.Content = healthLabel;
                grid.Children.Add(healthFrame);

                // The −5 and +5 buttons both read "5", and only the red text set here tells them
                // apart.
                var healthMinusFiveFrame = Place(CreateHighlightFrame(), 4, 1);
                AddTap(healthMinusFiveFrame, "HealthUpdateCommand", "-5");
                var healthMinusFiveLabel = CreateSmallLabel("5");
                healthMinusFiveLabel.TextColor = Color.Red;
                healthMinusFiveFrame.Content = healthMinusFiveLabel;
                grid.Children.Add(healthMinusFiveFrame);

                // The centre of the ±5 row holds the damage-type switch, shown only while
                // IsCommanderButtonVisible is true.
                var damageTypeFrame = Place(CreateHighlightFrame(), 4, 2);
                damageTypeFrame.Padding = new Thickness(5);
                damageTypeFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsCommanderButtonVisible"));
                AddTap(damageTypeFrame, "SwitchDamageTypeCommand");
                damageTypeFrame.Content = CreateResourceImage("MagicCommanderLifeCounter.Core.Images.commander.png");
                grid.Children.Add(damageTypeFrame);

                var healthPlusFiveFrame = Place(CreateHighlightFrame(), 4, 3);
                AddTap(healthPlusFiveFrame, "HealthUpdateCommand", "5");
                healthPlusFiveFrame.Content = CreateSmallLabel("5");
                grid.Children.Add(healthPlusFiveFrame);

                var commanderMinusFrame = Place(CreateHighlightFrame(), 6, 1);
                AddTap(commanderMinusFrame, "CommanderCounterUpdateCommand", "-1");
                var commanderMinusLabel = CreateSmallLabel("-");
                commanderMinusLabel.TextColor = Color.Red;
                commanderMinusFrame.Content = commanderMinusLabel;
                grid.Children.Add(commanderMinusFrame);

                // Column 2 of row 6 is left empty, so the commander ± buttons sit at the outer
                // edges above the counter.
                var commanderPlusFrame = Place(CreateHighlightFrame(), 6, 3);
                AddTap(commanderPlusFrame, "CommanderCounterUpdateCommand", "1");
                commanderPlusFrame.Content = CreateSmallLabel("+");
                grid.Children.Add(commanderPlusFrame);

                var commanderFrame = Place(CreateHighlightFrame(), 7, 1, 3);
                var commanderLabel = new Label { TextColor = Color.ForestGreen };
                commanderLabel.SetBinding(Label.TextProperty, new Binding("CommanderCounter"));
                commanderLabel.Style = (Style)FindResource("BasicLabelStyle");
                commanderFrame.Content = commanderLabel;
                grid.Children.Add(commanderFrame);

                // Turn timer
                var timeBarView = Place(new ContentView(), 9, 1, 3);
                timeBarView.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsTimeBarVisible"));
                var timeFrame = CreateHighlightFrame();
                // The tap is on the inner frame, so the whole timer box invokes
                // RequestFocusCommand.
                AddTap(timeFrame, "RequestFocusCommand");
                var timeLabel = new Label();
                timeLabel.SetBinding(Label.TextProperty, new Binding("RemainingTime"));
                timeLabel.Style = (Style)FindResource("BasicLabelStyle");
                timeLabel.FontSize = IdiomSize(24, 32);
                timeFrame.Content = timeLabel;
                timeBarView.Content = timeFrame;
                grid.Children.Add(timeBarView);

                // Overlay shown while the player is dead
                var deadFrame = new AdvancedFrame
                {
                    Margin = new Thickness(-5),
                    Padding = new Thickness(0)
                };
                // The spans start at row and column 0 and reach past the grid's extent, so the
                // overlay covers every control added before it.
                Grid.SetColumnSpan(deadFrame, 5);
                Grid.SetRowSpan(deadFrame, 12);
                deadFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDead"));
                deadFrame.SetValue(AdvancedFrame.RoundedCornersProperty, AdvancedFrame.Corners.none);
                deadFrame.SetValue(AdvancedFrame.InnerBackgroundProperty, Color.White);
                deadFrame.SetValue(AdvancedFrame.BorderThicknessProperty, 0f);
                var deadGrid = new Grid();
                // Star rows above and below the image centre it vertically in the space left above
                // the auto-sized reanimate button.
                deadGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                deadGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                deadGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                deadGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                var deadImage = CreateResourceImage("MagicCommanderLifeCounter.Core.Images.dead.png");
                Grid.SetRow(deadImage, 1);
                deadImage.Aspect = Aspect.AspectFit;
                deadImage.HorizontalOptions = LayoutOptions.Center;
                deadImage.VerticalOptions = LayoutOptions.Center;
                deadGrid.Children.Add(deadImage);
                var reanimateFrame = new AdvancedFrame();
                Grid.SetRow(reanimateFrame, 3);
                reanimateFrame.Style = (Style)FindResource("BasicFrameStyle");
                reanimateFrame.SetValue(AdvancedFrame.InnerBackgroundProperty, Color.White);
                reanimateFrame.Margin = new Thickness(10);
                reanimateFrame.HorizontalOptions = LayoutOptions.Center;
                reanimateFrame.VerticalOptions = LayoutOptions.End;
                // The reanimate button sits inside the overlay and is reachable only while IsDead
                // keeps the overlay visible.
                AddTap(reanimateFrame, "ReanimateCommand");
                var reanimateLabel = new Label
                {
                    Text = "Reanimate",
                    TextColor = Color.Black
                };
                reanimateLabel.Style = (Style)FindResource("BasicLabelStyle");
                reanimateLabel.Margin = new Thickness(10, 0, 10, 0);
                reanimateLabel.FontSize = IdiomSize(20, 32);
                reanimateFrame.Content = reanimateLabel;
                deadGrid.Children.Add(reanimateFrame);
                deadFrame.Content = deadGrid;
                grid.Children.Add(deadFrame);

                // Dice roll overlay
                var diceView = new ContentView
                {
                    IsVisible = false,
                    Scale = 0
                };
                Grid.SetColumnSpan(diceView, 5);
                Grid.SetRowSpan(diceView, 12);
                var diceBehavior = new DiceAnimationBehavior();
                diceBehavior.SetBinding(DiceAnimationBehavior.FadeInProperty, new Binding("IsDiceVisible"));
                diceView.Behaviors.Add(diceBehavior);
                var diceGrid = new Grid();
                var diceImage = CreateResourceImage("MagicCommanderLifeCounter.Core.Images.dice.png");
                diceImage.Aspect = Aspect.AspectFit;
                diceImage.HorizontalOptions = LayoutOptions.Center;
                diceImage.VerticalOptions = LayoutOptions.Center;
                diceGrid.Children.Add(diceImage);
                // The label shares the dice image's single grid cell, so the rolled value is drawn
                // on top of the image.
                var diceLabel = new Label
                {
                    TextColor = Color.Black,
                    FontAttributes = FontAttributes.Bold
                };
                diceLabel.SetBinding(Label.TextProperty, new Binding("DiceValue"));
                diceLabel.Style = (Style)FindResource("BasicLabelStyle");
                diceLabel.Margin = new Thickness(10, 0, 10, 0);
                diceLabel.FontSize = IdiomSize(24, 38);
                diceGrid.Children.Add(diceLabel);
                diceView.Content = diceGrid;
                grid.Children.Add(diceView);

                rootFrame.Content = grid;
                return rootFrame;
            }

            /// <summary>
            /// The highlight frame is an instance method because FindResource reads parentValues.
            /// Every frame made here recolours itself from IsHighlighted through the same
            /// converter.
            /// </summary>
            private AdvancedFrame CreateHighlightFrame()
            {
                var frame = new AdvancedFrame();
                frame.SetBinding(AdvancedFrame.InnerBackgroundProperty, new Binding(
                    "IsHighlighted",
                    converter: (IValueConverter)FindResource("BoolToPlayerBackgroundColorConverter")));
                frame.Style = (Style)FindResource("BasicFrameStyle");
                return frame;
            }

            /// <summary>
            /// Applies the shared SmallLabels style, so callers only adjust colour, for example red
            /// on the minus buttons.
            /// </summary>
            private Label CreateSmallLabel(string text)
            {
                var label = new Label { Text = text };
                label.Style = (Style)FindResource("SmallLabels");
                return label;
            }

            private static Image CreateResourceImage(string resource)
            {
                // Runs the extension outside XAML by calling ProvideValue through IMarkupExtension
                // with a null service provider, then casts the result to ImageSource.
                var extension = new ImageResourceExtension { Source = resource };
                return new Image { Source = (ImageSource)((IMarkupExtension)extension).ProvideValue(null) };
            }

            private static void AddTap(View view, string commandPath, string parameter = null)
            {
                var tap = new TapGestureRecognizer();
                // The command is bound by path rather than set directly, so it resolves against
                // whatever BindingContext the view inherits at run time.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath));
                // Parameterless taps, such as KillPlayerCommand, leave CommandParameter at its
                // default instead of receiving a value.
                if (parameter != null)
                {
                    tap.CommandParameter = parameter;
                }
                view.GestureRecognizers.Add(tap);
            }

            /// <summary>
            /// Returns the same view so placement can be written inline where the view is created.
            /// </summary>
            private static T Place<T>(T view, int row, int column, int columnSpan = 1) where T : BindableObject
            {
                Grid.SetRow(view, row);
                Grid.SetColumn(view, column);
                // Skipped when the span is 1, since that is already the Grid default.
                if (columnSpan != 1)
                {
                    Grid.SetColumnSpan(view, columnSpan);
                }
                return view;
            }

            private static GridLength Stars(double value)
            {
                // Proportional length: rows or columns of 100* and 100* share the leftover space
                // 1:1, and 150* against 100* shares it 3:2.
                return new GridLength(value, GridUnitType.Star);
            }

            private static GridLength IdiomLength(GridLength phone, GridLength tablet)
            {
                // The conversion to GridLength picks the phone or tablet value for the running
                // device idiom. Other idioms get the type's default, which for GridLength is 0 and
                // for double is 0.
                return new OnIdiom<GridLength> { Phone = phone, Tablet = tablet };
            }

            private static double IdiomSize(double phone, double tablet)
            {
                // Same idiom selection as IdiomLength, but for sizes. For example, IdiomSize(22,
                // 32) gives 22 on phones and 32 on tablets.
                return new OnIdiom<double> { Phone = phone, Tablet = tablet };
            }

            /// <summary>
            /// Searches each entry of parentValues in order. For each entry it checks the Resources
            /// of a VisualElement, then the entry itself if it is a ResourceDictionary, and returns
            /// the first match. The application's resources come last. Callers cast the result, so
            /// a value of the wrong type fails at the cast.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        object value;
                        var element = parent as VisualElement;
                        if (element != null && element.Resources != null && element.Resources.TryGetValue(key, out value))
                        {
                            return value;
                        }
                        var dictionary = parent as ResourceDictionary;
                        if (dictionary != null && dictionary.TryGetValue(key, out value))
                        {
                            return value;
                        }
                    }
                }

                object applicationValue;
                if (Application.Current != null && Application.Current.Resources != null
                    && Application.Current.Resources.TryGetValue(key, out applicationValue))
                {
                    return applicationValue;
                }

                // Failing here aborts LoadDataTemplate, so a tile is never built with a missing
                // style or converter.
                throw new InvalidOperationException(string.Format("StaticResource not found for key {0}", key));
            }
        }
    }
}
