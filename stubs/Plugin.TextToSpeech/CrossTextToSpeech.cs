// Stand-in for Xam.Plugins.TextToSpeech, which is not served, and for the phone's speech: the text
// is written to standard output.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Plugin.TextToSpeech.Abstractions;

namespace Plugin.TextToSpeech.Abstractions
{
    /// <summary>
    /// Only the Country property is shown in this stub.
    /// </summary>
    public struct CrossLocale
    {
        public string Country { get; set; }
    }

    public interface ITextToSpeech
    {
        Task<IEnumerable<CrossLocale>> GetInstalledLanguages();

        Task Speak(string text, CrossLocale? locale = null, CancellationToken cancelToken = default(CancellationToken));
    }
}

namespace Plugin.TextToSpeech
{
    public static class CrossTextToSpeech
    {
        public static ITextToSpeech Current { get; } = new ConsoleSpeech();

        class ConsoleSpeech : ITextToSpeech
        {
            public Task<IEnumerable<CrossLocale>> GetInstalledLanguages()
            {
                // Always returns one fixed locale, unlike the plugin, which lists the device's
                // installed languages.
                return Task.FromResult<IEnumerable<CrossLocale>>(new[] { new CrossLocale { Country = "USA" } });
            }

            /// <summary>
            /// The locale and cancelToken are ignored, and the text is printed instead of spoken.
            /// </summary>
            public Task Speak(string text, CrossLocale? locale = null, CancellationToken cancelToken = default(CancellationToken))
            {
                Console.WriteLine("(speaks) " + text);
                return Task.CompletedTask;
            }
        }
    }
}
