/*
 * Builds the in-game page's layout: it parses XAML at runtime when a provider supplies it, and
 * otherwise builds the grid, toolbar and player area in code, bound to the page's binding context.
 */
namespace MagicCommanderLifeCounter.Core.Pages {
	using System;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
	
	public partial class IngamePage : global::MvvmCross.Forms.Views.MvxContentPage {
		
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
		private void InitializeComponent() {
			if (global::Xamarin.Forms.Internals.ResourceLoader.ResourceProvider != null && global::Xamarin.Forms.Internals.ResourceLoader.ResourceProvider(typeof(IngamePage).Assembly.GetName(), "MagicCommanderLifeCounter.Core.Pages.IngamePage.xaml") != null) {
				this.__InitComponentRuntime();
				return;
			}
			if (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null && global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(this.GetType()) != null) {
				this.__InitComponentRuntime();
				return;
			}
			global::MagicCommanderLifeCounter.Core.Converters.BooleanToObjectConverter<global::Xamarin.Forms.Color> __BoolToPlayerNameColorConverter = new global::MagicCommanderLifeCounter.Core.Converters.BooleanToObjectConverter<global::Xamarin.Forms.Color>();
			global::MagicCommanderLifeCounter.Core.Converters.BooleanToObjectConverter<global::Xamarin.Forms.Color> __BoolToHealthColorConverter = new global::MagicCommanderLifeCounter.Core.Converters.BooleanToObjectConverter<global::Xamarin.Forms.Color>();
			global::MagicCommanderLifeCounter.Core.Converters.BooleanToObjectConverter<global::Xamarin.Forms.Color> __BoolToPlayerBackgroundColorConverter = new global::MagicCommanderLifeCounter.Core.Converters.BooleanToObjectConverter<global::Xamarin.Forms.Color>();
			global::MagicCommanderLifeCounter.Core.Converters.BooleanToObjectConverter<int> __BoolToPlayerRowSpanConverter = new global::MagicCommanderLifeCounter.Core.Converters.BooleanToObjectConverter<int>();
			global::MagicCommanderLifeCounter.Core.Converters.ImageResourceConverter __ImageResourceConverter = new global::MagicCommanderLifeCounter.Core.Converters.ImageResourceConverter();
			global::MagicCommanderLifeCounter.Core.Converters.GridStatusToVisibilityConverter __GridStatusToVisibilityConverter = new global::MagicCommanderLifeCounter.Core.Converters.GridStatusToVisibilityConverter();
			global::Xamarin.Forms.ResourceDictionary __ResourceDictionary10 = new global::Xamarin.Forms.ResourceDictionary();
			global::Xamarin.Forms.ColumnDefinition __ColumnDefinition4 = new global::Xamarin.Forms.ColumnDefinition();
			global::Xamarin.Forms.OnIdiom<global::Xamarin.Forms.GridLength> __TopRowHeightOnIdiom = new global::Xamarin.Forms.OnIdiom<global::Xamarin.Forms.GridLength>();
			global::Xamarin.Forms.RowDefinition __RowDefinition10 = new global::Xamarin.Forms.RowDefinition();
			global::Xamarin.Forms.RowDefinition __RowDefinition11 = new global::Xamarin.Forms.RowDefinition();
			global::Xamarin.Forms.RowDefinition __RowDefinition12 = new global::Xamarin.Forms.RowDefinition();
			global::Xamarin.Forms.Image __Image2 = new global::Xamarin.Forms.Image();
			global::Xamarin.Forms.DataTemplate __DataTemplate3 = new global::Xamarin.Forms.DataTemplate();
			global::MagicCommanderLifeCounter.Core.CustomViews.IngameContainerView __IngameContainerView1 = new global::MagicCommanderLifeCounter.Core.CustomViews.IngameContainerView();
			global::Xamarin.Forms.ColumnDefinition __ColumnDefinition7 = new global::Xamarin.Forms.ColumnDefinition();
			global::Xamarin.Forms.ColumnDefinition __ColumnDefinition8 = new global::Xamarin.Forms.ColumnDefinition();
			global::Xamarin.Forms.ColumnDefinition __ColumnDefinition9 = new global::Xamarin.Forms.ColumnDefinition();
			global::Xamarin.Forms.ColumnDefinition __ColumnDefinition10 = new global::Xamarin.Forms.ColumnDefinition();
			global::Xamarin.Forms.ColumnDefinition __ColumnDefinition11 = new global::Xamarin.Forms.ColumnDefinition();
			global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame __AdvancedFrame1 = new global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame();
			global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame __AdvancedFrame2 = new global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame();
			global::MagicCommanderLifeCounter.Core.Helpers.ImageResourceExtension __ImageExtension1 = new global::MagicCommanderLifeCounter.Core.Helpers.ImageResourceExtension();
			global::Xamarin.Forms.TapGestureRecognizer __TapGestureRecognizer1 = new global::Xamarin.Forms.TapGestureRecognizer();
			global::Xamarin.Forms.Image __Image3 = new global::Xamarin.Forms.Image();
			global::Xamarin.Forms.TapGestureRecognizer __TapGestureRecognizer2 = new global::Xamarin.Forms.TapGestureRecognizer();
			global::MagicCommanderLifeCounter.Core.Helpers.ImageResourceExtension __ImageExtension2 = new global::MagicCommanderLifeCounter.Core.Helpers.ImageResourceExtension();
			global::Xamarin.Forms.OnIdiom<global::Xamarin.Forms.Thickness> __BackImageMarginOnIdiom = new global::Xamarin.Forms.OnIdiom<global::Xamarin.Forms.Thickness>();
			global::Xamarin.Forms.Image __Image4 = new global::Xamarin.Forms.Image();
			global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame __AdvancedFrame3 = new global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame();
			global::Xamarin.Forms.OnIdiom<double> __TimeFontSizeOnIdiom = new global::Xamarin.Forms.OnIdiom<double>();
			global::Xamarin.Forms.Label __Label1 = new global::Xamarin.Forms.Label();
			global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame __AdvancedFrame4 = new global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame();
			global::Xamarin.Forms.TapGestureRecognizer __TapGestureRecognizer3 = new global::Xamarin.Forms.TapGestureRecognizer();
			global::MagicCommanderLifeCounter.Core.Helpers.ImageResourceExtension __ImageExtension3 = new global::MagicCommanderLifeCounter.Core.Helpers.ImageResourceExtension();
			global::Xamarin.Forms.OnIdiom<global::Xamarin.Forms.Thickness> __ResetImageMarginOnIdiom = new global::Xamarin.Forms.OnIdiom<global::Xamarin.Forms.Thickness>();
			global::Xamarin.Forms.Image __Image5 = new global::Xamarin.Forms.Image();
			global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame __AdvancedFrame5 = new global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame();
			global::Xamarin.Forms.Grid __Grid3 = new global::Xamarin.Forms.Grid();
			global::Xamarin.Forms.ColumnDefinition __ColumnDefinition12 = new global::Xamarin.Forms.ColumnDefinition();
			global::Xamarin.Forms.ColumnDefinition __ColumnDefinition13 = new global::Xamarin.Forms.ColumnDefinition();
			global::Xamarin.Forms.TapGestureRecognizer __TapGestureRecognizer4 = new global::Xamarin.Forms.TapGestureRecognizer();
			global::MagicCommanderLifeCounter.Core.Helpers.ImageResourceExtension __ImageExtension4 = new global::MagicCommanderLifeCounter.Core.Helpers.ImageResourceExtension();
			global::Xamarin.Forms.Image __Image6 = new global::Xamarin.Forms.Image();
			global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame __AdvancedFrame6 = new global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame();
			global::Xamarin.Forms.TapGestureRecognizer __TapGestureRecognizer5 = new global::Xamarin.Forms.TapGestureRecognizer();
			global::Xamarin.Forms.Image __Image7 = new global::Xamarin.Forms.Image();
			global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame __AdvancedFrame7 = new global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame();
			global::Xamarin.Forms.ContentView __ContentView8 = new global::Xamarin.Forms.ContentView();
			global::Xamarin.Forms.Grid __Grid4 = new global::Xamarin.Forms.Grid();
			global::Xamarin.Forms.ContentView __ContentView9 = new global::Xamarin.Forms.ContentView();
			global::Xamarin.Forms.Grid __Grid5 = new global::Xamarin.Forms.Grid();
			global::MagicCommanderLifeCounter.Core.Pages.IngamePage __parentView1 = this;
			global::System.Func<string, object> findResource = (key) => {
				object value;
				if (__ResourceDictionary10.TryGetValue(key, out value))
					return value;
				global::Xamarin.Forms.Application application = global::Xamarin.Forms.Application.Current;
				if (application != null && application.Resources != null && application.Resources.TryGetValue(key, out value))
					return value;
				return null;
			};
			__parentView1.Resources = __ResourceDictionary10;
			__ResourceDictionary10.MergedWith = typeof(global::MagicCommanderLifeCounter.Core.Styles);
			__BoolToPlayerNameColorConverter.TrueObject = new global::Xamarin.Forms.Color(0, 1, 0, 0.501960813999176);
			__BoolToPlayerNameColorConverter.FalseObject = new global::Xamarin.Forms.Color(1, 1, 1, 0.8627451062202454);
			__ResourceDictionary10.Add("BoolToPlayerNameColorConverter", __BoolToPlayerNameColorConverter);
			__BoolToHealthColorConverter.TrueObject = global::Xamarin.Forms.Color.Red;
			__BoolToHealthColorConverter.FalseObject = global::Xamarin.Forms.Color.Blue;
			__ResourceDictionary10.Add("BoolToHealthColorConverter", __BoolToHealthColorConverter);
			__BoolToPlayerBackgroundColorConverter.TrueObject = new global::Xamarin.Forms.Color(1, 1, 1, 0.8627451062202454);
			__BoolToPlayerBackgroundColorConverter.FalseObject = new global::Xamarin.Forms.Color(1, 1, 1, 0.501960813999176);
			__ResourceDictionary10.Add("BoolToPlayerBackgroundColorConverter", __BoolToPlayerBackgroundColorConverter);
			__BoolToPlayerRowSpanConverter.TrueObject = 1;
			__BoolToPlayerRowSpanConverter.FalseObject = 2;
			__ResourceDictionary10.Add("BoolToPlayerRowspanConvertrer", __BoolToPlayerRowSpanConverter);
			__ResourceDictionary10.Add("ImageResourceConverter", __ImageResourceConverter);
			__ResourceDictionary10.Add("GridStatusToVisibilityConverter", __GridStatusToVisibilityConverter);
			this.SetValue(global::Xamarin.Forms.Page.TitleProperty, "Second");
			this.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Black);
			this.Resources = __ResourceDictionary10;
			__Grid5.SetValue(global::Xamarin.Forms.Grid.ColumnSpacingProperty, 0D);
			__Grid5.SetValue(global::Xamarin.Forms.Grid.RowSpacingProperty, 0D);
			__Grid5.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__ColumnDefinition4.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("*"));
			__Grid5.ColumnDefinitions.Add(__ColumnDefinition4);
			__TopRowHeightOnIdiom.Phone = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("10*")));
			__TopRowHeightOnIdiom.Tablet = ((global::Xamarin.Forms.GridLength)(new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("7*")));
			__RowDefinition10.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, (global::Xamarin.Forms.GridLength)__TopRowHeightOnIdiom);
			__Grid5.RowDefinitions.Add(__RowDefinition10);
			__RowDefinition11.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("81*"));
			__Grid5.RowDefinitions.Add(__RowDefinition11);
			__RowDefinition12.SetBinding(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.Binding("IsNextPlayerBarVisible", converter: __GridStatusToVisibilityConverter, converterParameter: "12*"));
			__Grid5.RowDefinitions.Add(__RowDefinition12);
			__Image2.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
			__Image2.SetValue(global::Xamarin.Forms.Grid.RowSpanProperty, 2);
			__Image2.SetBinding(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.Binding("Background"));
			__Image2.SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.AspectFill);
			__Grid5.Children.Add(__Image2);
			__IngameContainerView1.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
			__IngameContainerView1.SetBinding(global::MagicCommanderLifeCounter.Core.CustomViews.IngameContainerView.ItemsSourceProperty, new global::Xamarin.Forms.Binding("Players"));
			__IngameContainerView1.SetBinding(global::Xamarin.Forms.Grid.RowSpanProperty, new global::Xamarin.Forms.Binding("IsMultiPlayer", converter: __BoolToPlayerRowSpanConverter));
			__IngameContainerView1.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__IngameContainerView1.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			PlayerTileTemplate __DataTemplate3Loader = new PlayerTileTemplate();
			__DataTemplate3Loader.parentValues = new object[] {
				__DataTemplate3,
				__IngameContainerView1,
				__Grid5,
				__parentView1};
			__DataTemplate3Loader.root = __parentView1;
			((global::Xamarin.Forms.Internals.IDataTemplate)__DataTemplate3).LoadTemplate = new global::System.Func<object>(__DataTemplate3Loader.LoadDataTemplate);
			__IngameContainerView1.SetValue(global::MagicCommanderLifeCounter.Core.CustomViews.IngameContainerView.PlayerTemplateProperty, __DataTemplate3);
			__Grid5.Children.Add(__IngameContainerView1);
			__Grid3.SetValue(global::Xamarin.Forms.Grid.ColumnSpacingProperty, 0D);
			__Grid3.SetValue(global::Xamarin.Forms.Grid.RowSpacingProperty, 0D);
			__Grid3.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
			__ColumnDefinition7.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("8*"));
			__Grid3.ColumnDefinitions.Add(__ColumnDefinition7);
			__ColumnDefinition8.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("35*"));
			__Grid3.ColumnDefinitions.Add(__ColumnDefinition8);
			__ColumnDefinition9.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("14*"));
			__Grid3.ColumnDefinitions.Add(__ColumnDefinition9);
			__ColumnDefinition10.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("35*"));
			__Grid3.ColumnDefinitions.Add(__ColumnDefinition10);
			__ColumnDefinition11.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("8*"));
			__Grid3.ColumnDefinitions.Add(__ColumnDefinition11);
			__AdvancedFrame1.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
			__AdvancedFrame1.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
			__AdvancedFrame1.SetValue(global::Xamarin.Forms.VisualElement.StyleProperty, findResource("BasicFrameStyle"));
			__AdvancedFrame1.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__AdvancedFrame1.SetValue(global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.InnerBackgroundProperty, global::Xamarin.Forms.Color.SlateGray);
			__AdvancedFrame1.SetValue(global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.RoundedCornersProperty, global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.Corners.all);
			__Grid3.Children.Add(__AdvancedFrame1);
			__AdvancedFrame2.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
			__AdvancedFrame2.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 3);
			__AdvancedFrame2.SetValue(global::Xamarin.Forms.VisualElement.StyleProperty, findResource("BasicFrameStyle"));
			__AdvancedFrame2.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__AdvancedFrame2.SetValue(global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.InnerBackgroundProperty, global::Xamarin.Forms.Color.SlateGray);
			__AdvancedFrame2.SetValue(global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.RoundedCornersProperty, global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.Corners.all);
			__Grid3.Children.Add(__AdvancedFrame2);
			__ImageExtension1.Source = "MagicCommanderLifeCounter.Core.Images.dicebutton.png";
			__Image3.Source = (global::Xamarin.Forms.ImageSource)((global::Xamarin.Forms.Xaml.IMarkupExtension)__ImageExtension1).ProvideValue(null);
			__Image3.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
			__Image3.SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.AspectFit);
			__Image3.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
			__Image3.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
			__TapGestureRecognizer1.SetBinding(global::Xamarin.Forms.TapGestureRecognizer.CommandProperty, new global::Xamarin.Forms.Binding("ShowDicesCommand"));
			__Image3.GestureRecognizers.Add(__TapGestureRecognizer1);
			__Grid3.Children.Add(__Image3);
			__AdvancedFrame3.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
			__AdvancedFrame3.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
			__AdvancedFrame3.SetValue(global::Xamarin.Forms.VisualElement.StyleProperty, findResource("BasicFrameStyle"));
			__AdvancedFrame3.SetValue(global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.InnerBackgroundProperty, global::Xamarin.Forms.Color.DodgerBlue);
			__AdvancedFrame3.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__AdvancedFrame3.SetValue(global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.RoundedCornersProperty, global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.Corners.all);
			__TapGestureRecognizer2.SetBinding(global::Xamarin.Forms.TapGestureRecognizer.CommandProperty, new global::Xamarin.Forms.Binding("BackCommand"));
			__AdvancedFrame3.GestureRecognizers.Add(__TapGestureRecognizer2);
			__ImageExtension2.Source = "MagicCommanderLifeCounter.Core.Images.back.png";
			__Image4.Source = (global::Xamarin.Forms.ImageSource)((global::Xamarin.Forms.Xaml.IMarkupExtension)__ImageExtension2).ProvideValue(null);
			__Image4.SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.AspectFit);
			__Image4.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
			__Image4.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
			__BackImageMarginOnIdiom.Phone = ((global::Xamarin.Forms.Thickness)(new global::Xamarin.Forms.ThicknessTypeConverter().ConvertFromInvariantString("5")));
			__BackImageMarginOnIdiom.Tablet = ((global::Xamarin.Forms.Thickness)(new global::Xamarin.Forms.ThicknessTypeConverter().ConvertFromInvariantString("10")));
			__Image4.SetValue(global::Xamarin.Forms.View.MarginProperty, (global::Xamarin.Forms.Thickness)__BackImageMarginOnIdiom);
			__AdvancedFrame3.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, __Image4);
			__Grid3.Children.Add(__AdvancedFrame3);
			__AdvancedFrame4.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
			__AdvancedFrame4.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
			__AdvancedFrame4.SetValue(global::Xamarin.Forms.VisualElement.StyleProperty, findResource("BasicFrameStyle"));
			__AdvancedFrame4.SetValue(global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.InnerBackgroundProperty, global::Xamarin.Forms.Color.White);
			__AdvancedFrame4.SetValue(global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.RoundedCornersProperty, global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.Corners.all);
			__AdvancedFrame4.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0));
			__AdvancedFrame4.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__AdvancedFrame4.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__Label1.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("Time"));
			__Label1.SetValue(global::Xamarin.Forms.VisualElement.StyleProperty, findResource("BasicLabelStyle"));
			__Label1.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
			__Label1.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
			__Label1.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.Black);
			__TimeFontSizeOnIdiom.Phone = ((double)(new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("24")));
			__TimeFontSizeOnIdiom.Tablet = ((double)(new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("32")));
			__Label1.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, (double)__TimeFontSizeOnIdiom);
			__AdvancedFrame4.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, __Label1);
			__Grid3.Children.Add(__AdvancedFrame4);
			__AdvancedFrame5.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
			__AdvancedFrame5.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 4);
			__AdvancedFrame5.SetValue(global::Xamarin.Forms.VisualElement.StyleProperty, findResource("BasicFrameStyle"));
			__AdvancedFrame5.SetValue(global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.InnerBackgroundProperty, global::Xamarin.Forms.Color.DodgerBlue);
			__AdvancedFrame5.SetValue(global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.RoundedCornersProperty, global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.Corners.all);
			__AdvancedFrame5.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__TapGestureRecognizer3.SetBinding(global::Xamarin.Forms.TapGestureRecognizer.CommandProperty, new global::Xamarin.Forms.Binding("ResetGameCommand"));
			__AdvancedFrame5.GestureRecognizers.Add(__TapGestureRecognizer3);
			__ImageExtension3.Source = "MagicCommanderLifeCounter.Core.Images.reset.png";
			__Image5.Source = (global::Xamarin.Forms.ImageSource)((global::Xamarin.Forms.Xaml.IMarkupExtension)__ImageExtension3).ProvideValue(null);
			__Image5.SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.AspectFit);
			__Image5.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
			__Image5.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
			__ResetImageMarginOnIdiom.Phone = ((global::Xamarin.Forms.Thickness)(new global::Xamarin.Forms.ThicknessTypeConverter().ConvertFromInvariantString("5")));
			__ResetImageMarginOnIdiom.Tablet = ((global::Xamarin.Forms.Thickness)(new global::Xamarin.Forms.ThicknessTypeConverter().ConvertFromInvariantString("10")));
			__Image5.SetValue(global::Xamarin.Forms.View.MarginProperty, (global::Xamarin.Forms.Thickness)__ResetImageMarginOnIdiom);
			__AdvancedFrame5.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, __Image5);
			__Grid3.Children.Add(__AdvancedFrame5);
			__Grid5.Children.Add(__Grid3);
			__ContentView9.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("IsNextPlayerBarVisible"));
			__ContentView9.SetValue(global::Xamarin.Forms.Grid.RowProperty, 2);
			__ContentView9.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__Grid4.SetValue(global::Xamarin.Forms.Grid.ColumnSpacingProperty, 0D);
			__Grid4.SetValue(global::Xamarin.Forms.Grid.RowSpacingProperty, 0D);
			__ColumnDefinition12.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("*"));
			__Grid4.ColumnDefinitions.Add(__ColumnDefinition12);
			__ColumnDefinition13.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("120"));
			__Grid4.ColumnDefinitions.Add(__ColumnDefinition13);
			__AdvancedFrame6.SetValue(global::Xamarin.Forms.VisualElement.StyleProperty, findResource("BasicFrameStyle"));
			__AdvancedFrame6.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("IsMultiPlayer"));
			__AdvancedFrame6.SetValue(global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.InnerBackgroundProperty, global::Xamarin.Forms.Color.DarkRed);
			__AdvancedFrame6.SetValue(global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.RoundedCornersProperty, global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.Corners.all);
			__AdvancedFrame6.SetValue(global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.BorderThicknessProperty, 0F);
			__AdvancedFrame6.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__AdvancedFrame6.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__TapGestureRecognizer4.SetBinding(global::Xamarin.Forms.TapGestureRecognizer.CommandProperty, new global::Xamarin.Forms.Binding("NextPlayerCommand"));
			__AdvancedFrame6.GestureRecognizers.Add(__TapGestureRecognizer4);
			__ImageExtension4.Source = "MagicCommanderLifeCounter.Core.Images.NextPlayer.png";
			__Image6.Source = (global::Xamarin.Forms.ImageSource)((global::Xamarin.Forms.Xaml.IMarkupExtension)__ImageExtension4).ProvideValue(null);
			__Image6.SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.AspectFit);
			__Image6.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.ThicknessTypeConverter().ConvertFromInvariantString("10"));
			__Image6.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
			__Image6.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
			__AdvancedFrame6.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, __Image6);
			__Grid4.Children.Add(__AdvancedFrame6);
			__ContentView8.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
			__ContentView8.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("IsPauseButtonAvailable"));
			__AdvancedFrame7.SetValue(global::Xamarin.Forms.VisualElement.StyleProperty, findResource("BasicFrameStyle"));
			__AdvancedFrame7.SetBinding(global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.InnerBackgroundProperty, new global::Xamarin.Forms.Binding("PauseButtonColor"));
			__AdvancedFrame7.SetValue(global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.RoundedCornersProperty, global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.Corners.all);
			__AdvancedFrame7.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__AdvancedFrame7.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__AdvancedFrame7.SetValue(global::MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame.BorderThicknessProperty, 0F);
			__TapGestureRecognizer5.SetBinding(global::Xamarin.Forms.TapGestureRecognizer.CommandProperty, new global::Xamarin.Forms.Binding("PauseGameCommand"));
			__AdvancedFrame7.GestureRecognizers.Add(__TapGestureRecognizer5);
			__Image7.SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.AspectFit);
			__Image7.SetBinding(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.Binding("PauseButtonImage", converter: __ImageResourceConverter));
			__Image7.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 32D);
			__Image7.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 32D);
			__Image7.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.ThicknessTypeConverter().ConvertFromInvariantString("10"));
			__Image7.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
			__AdvancedFrame7.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, __Image7);
			__ContentView8.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, __AdvancedFrame7);
			__Grid4.Children.Add(__ContentView8);
			__ContentView9.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, __Grid4);
			__Grid5.Children.Add(__ContentView9);
			__parentView1.SetValue(global::Xamarin.Forms.ContentPage.ContentProperty, __Grid5);
		}

		private void __InitComponentRuntime() {
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(IngamePage));
		}

		private sealed partial class PlayerTileTemplate {
			/// <summary>
			/// Holds the template, container view, root grid and page that enclose the player
			/// tiles; these are set before LoadDataTemplate becomes the template's loader.
			/// </summary>
			internal object[] parentValues;
			internal global::MagicCommanderLifeCounter.Core.Pages.IngamePage root;
		}
	}
}
