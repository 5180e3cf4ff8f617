using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using PhoneStandIn;
using Xunit;

// The app keeps its state in statics (the application, the IoC container, the platform), so the
// tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MagicCommanderLifeCounter.Tests
{
    /// <summary>
    /// Runs the app on the phone stand-in as a user does, with its properties in a file of its own.
    /// </summary>
    public sealed class PhoneSession
    {
        readonly StringWriter _output = new StringWriter();

        public PhoneSession(string propertiesPath = null)
        {
            PropertiesPath = propertiesPath ?? Path.Combine(Path.GetTempPath(), "phone-test-" + Guid.NewGuid() + ".json");
            Console.SetOut(_output);
            Console.SetIn(TextReader.Null);
            Phone = Phone.Start(PropertiesPath);
            Screen = Phone.Screen();
            Printed = _output.ToString();
        }

        public string PropertiesPath { get; }

        public Phone Phone { get; }

        public string Screen { get; private set; }

        /// <summary>
        /// What the phone printed while handling the last touch: dialogs, speech, links.
        /// </summary>
        public string Printed { get; private set; }

        public string[] Lines => Screen.Split(Environment.NewLine);

        /// <summary>
        /// Touches the given occurrence of the thing whose numbered line reads text, answering the
        /// dialogs that it opens with answers, one a line.
        /// </summary>
        public PhoneSession Tap(string text, int occurrence = 1, string answers = "", string typed = null)
        {
            var number = Lines.Select(l => Regex.Match(l, @"^\[(\d+)\] (.*)$"))
                .Where(m => m.Success && (m.Groups[2].Value == text || m.Groups[2].Value.StartsWith(text + ":")))
                .ElementAt(occurrence - 1).Groups[1].Value;
            return Type(typed == null ? number : number + " " + typed, answers);
        }

        public PhoneSession Type(string line, string answers = "")
        {
            Console.SetIn(new StringReader(answers));
            _output.GetStringBuilder().Clear();
            Phone.Touch(line);
            Screen = Phone.Screen();
            Printed = _output.ToString();
            return this;
        }

        public T ViewModel<T>() => (T)Phone.TopPage.BindingContext;
    }
}
