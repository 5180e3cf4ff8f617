// Stand-in for the phone that hosts the app, which cannot run here: it does the platform's setup,
// starts the app, shows the screen on top as text and turns typed lines into touches.
// `N` touches thing N, `N text` types text into Entry N or picks that item in Picker N, `q` quits.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Acr.UserDialogs;
using MagicCommanderLifeCounter.Core;
using MagicCommanderLifeCounter.Core.Services;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneStandIn
{
    public class Phone
    {
        readonly PhonePlatform _platform = new PhonePlatform();
        readonly GlobalTouch _touch = new GlobalTouch();
        readonly List<View> _touchables = new List<View>();
        Page _shown;

        static void Main(string[] args)
        {
            var propertiesPath = args.Length > 0 ? args[0] : Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MagicCommanderLifeCounter", "properties.json");
            var phone = Start(propertiesPath);
            Console.WriteLine(phone.Screen());
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "q")
            {
                phone.Touch(line);
                Console.WriteLine(phone.Screen());
            }
        }

        /// <summary>
        /// The platform's setup and the app's start, with the application's properties kept in the
        /// file at propertiesPath.
        /// </summary>
        public static Phone Start(string propertiesPath)
        {
            var phone = new Phone();
            Device.PlatformServices = phone._platform;
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new SystemResources());
            DependencyService.RegisterSingleton<IDeserializer>(new PropertiesFile(propertiesPath));
            Mvx.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService());
            Mvx.RegisterSingleton<IUserDialogs>(UserDialogs.Instance);
            Mvx.RegisterSingleton<IGlobalTouch>(phone._touch);

            new App().Initialize();
            new FormsApp();
            Mvx.Resolve<IMvxAppStart>().Start();
            phone.Update();
            return phone;
        }

        public Page TopPage => Application.Current.MainPage is NavigationPage navigation ? navigation.CurrentPage : Application.Current.MainPage;

        /// <summary>
        /// Touches the thing numbered on the last screen: the global touch first, then the thing.
        /// </summary>
        public void Touch(string line)
        {
            var parts = line.Trim().Split(' ', 2);
            // An empty line only looks at the screen again.
            if (parts[0].Length == 0)
                return;
            if (!int.TryParse(parts[0], out var number) || number < 1 || number > _touchables.Count)
            {
                Console.WriteLine("(nothing to touch there)");
                return;
            }
            var text = parts.Length > 1 ? parts[1] : null;

            _touch.Touch();
            switch (_touchables[number - 1])
            {
                case Switch toggle:
                    toggle.IsToggled = !toggle.IsToggled;
                    break;
                case Entry entry when text != null:
                    entry.Text = text;
                    break;
                case Picker picker when picker.Items.Contains(text):
                    picker.SelectedIndex = picker.Items.IndexOf(text);
                    break;
                case View view:
                    foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>())
                        tap.SendTapped(view);
                    break;
            }
            Update();
        }

        /// <summary>
        /// The screen on top as text: each visible label's text and image's file name, with a
        /// number before each thing that can be touched.
        /// </summary>
        public string Screen()
        {
            Update();
            _touchables.Clear();
            var lines = new List<string> { "== " + TopPage.GetType().Name + " ==" };
            Render(((ContentPage)TopPage).Content, lines);
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>
        /// Runs what waits for the main thread, and tells a page that comes on screen or leaves it.
        /// </summary>
        void Update()
        {
            _platform.RunQueued();
            var top = TopPage;
            if (top == _shown)
                return;
            _shown?.SendDisappearing();
            _shown = top;
            top.SendAppearing();
            _platform.RunQueued();
        }

        void Render(Element element, List<string> lines)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;

            string line = null;
            if (IsTouchable(element))
            {
                _touchables.Add((View)element);
                line = "[" + _touchables.Count + "] " + Describe(element) + string.Join(" ", Texts(element));
            }
            else if (Describe(element) is string text && text.Length > 0)
            {
                line = text;
            }
            else
            {
                foreach (var child in Children(element))
                    Render(child, lines);
            }

            // Labels drawn on top of each other, such as a text and its shadow, show once.
            if (line != null && line != lines.Last())
                lines.Add(line);
        }

        static bool IsTouchable(Element element) => element is Switch || element is Entry || element is Picker
            || element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();

        static string Describe(Element element) => element switch
        {
            // A red label marks the decreasing one of two buttons that show the same text.
            Label label => label.Text + (label.TextColor == Color.Red ? " (red)" : ""),
            Image image => ImageName(image.Source),
            Switch toggle => "Switch: " + (toggle.IsToggled ? "on" : "off"),
            Entry entry => "Entry: " + entry.Text,
            Picker picker => "Picker: " + picker.SelectedItem + " (" + string.Join(" | ", picker.Items) + ")",
            _ => "",
        };

        static IEnumerable<string> Texts(Element element)
        {
            foreach (var child in Children(element))
            {
                if (child is VisualElement visual && !visual.IsVisible)
                    continue;
                var text = Describe(child);
                if (!string.IsNullOrEmpty(text))
                    yield return text;
                foreach (var inner in Texts(child))
                    yield return inner;
            }
        }

        /// <summary>
        /// A grid's children in the order they are laid out, row by row.
        /// </summary>
        static IEnumerable<Element> Children(Element element)
        {
            var children = ((IElementController)element).LogicalChildren;
            return element is Grid
                ? children.OrderBy(c => Grid.GetRow(c)).ThenBy(c => Grid.GetColumn(c))
                : children;
        }

        /// <summary>
        /// The file name of an embedded image, which the image keeps in its stream's closure.
        /// </summary>
        static string ImageName(ImageSource source)
        {
            var resource = source is StreamImageSource stream ? ClosureText(stream.Stream) : null;
            return resource == null ? "" : "(" + resource.Substring(resource.IndexOf(".Images.") + ".Images.".Length) + ")";
        }

        static string ClosureText(Delegate function)
        {
            foreach (var value in function.Target?.GetType().GetFields().Select(f => f.GetValue(function.Target)) ?? Enumerable.Empty<object>())
            {
                if (value is string text)
                    return text;
                if (value is Delegate inner && ClosureText(inner) is string innerText)
                    return innerText;
            }
            return null;
        }
    }

    /// <summary>
    /// The phone's touch of the whole screen: every touch raises the handlers before the touched
    /// thing handles it.
    /// </summary>
    class GlobalTouch : IGlobalTouch
    {
        event EventHandler Touched;

        public void Subscribe(EventHandler handler) => Touched += handler;

        public void Unsubscribe(EventHandler handler) => Touched -= handler;

        public void Touch() => Touched?.Invoke(this, EventArgs.Empty);
    }
}
