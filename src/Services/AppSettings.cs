using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace MagicCommanderLifeCounter.Core.Services
{
    /// <summary>
    /// Keeps the settings in the application's properties and saves them on each change, so the
    /// platform keeps them across restarts. Lists are kept as one string, a name per line.
    /// </summary>
    public class AppSettings : IAppSettings
    {
        public List<string> PlayerNames
        {
            get { return Lines(Get(nameof(PlayerNames), "Player 1\nPlayer 2")).ToList(); }
            set { Set(nameof(PlayerNames), string.Join("\n", value)); }
        }

        /// <summary>
        /// A seat saved without a name reads as its default, "Player 1" to "Player 6".
        /// </summary>
        public string[] SelectedPlayers
        {
            get
            {
                var names = Lines(Get(nameof(SelectedPlayers), string.Empty)).ToList();
                return Enumerable.Range(0, 6)
                    .Select(i => i < names.Count && names[i].Length > 0 ? names[i] : "Player " + (i + 1))
                    .ToArray();
            }
            set { Set(nameof(SelectedPlayers), string.Join("\n", value)); }
        }

        public bool IsPlayerTimerActive
        {
            get { return Get(nameof(IsPlayerTimerActive), false); }
            set { Set(nameof(IsPlayerTimerActive), value); }
        }

        public bool IsCommanderGame
        {
            get { return Get(nameof(IsCommanderGame), true); }
            set { Set(nameof(IsCommanderGame), value); }
        }

        public int PlayerTime
        {
            get { return Get(nameof(PlayerTime), 25); }
            set { Set(nameof(PlayerTime), value); }
        }

        public int PlayerHealth
        {
            get { return Get(nameof(PlayerHealth), 40); }
            set { Set(nameof(PlayerHealth), value); }
        }

        private static T Get<T>(string key, T defaultValue)
        {
            object value;
            return Application.Current.Properties.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        private static void Set(string key, object value)
        {
            Application.Current.Properties[key] = value;
            Application.Current.SavePropertiesAsync();
        }

        private static IEnumerable<string> Lines(string text)
        {
            return text.Length == 0 ? Enumerable.Empty<string>() : text.Split('\n');
        }
    }
}
