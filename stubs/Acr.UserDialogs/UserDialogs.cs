// Stand-in for Acr.UserDialogs, which is not served, and for the phone's dialogs: each dialog is
// written to standard output and its answer read from standard input.
using System;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        void Alert(string message, string title);

        Task<bool> ConfirmAsync(string message, string title);

        Task<bool> ConfirmAsync(ConfirmConfig config);

        Task<PromptResult> PromptAsync(PromptConfig config);

        IProgressDialog Loading(string text);
    }

    public interface IProgressDialog : IDisposable { }

    public class ConfirmConfig
    {
        public string Message { get; set; }
        public string Title { get; set; }
    }

    public class PromptConfig
    {
        public string Message { get; set; }
        public string Title { get; set; }
    }

    public class PromptResult
    {
        public PromptResult(bool ok, string text)
        {
            Ok = ok;
            Text = text;
        }

        public bool Ok { get; }
        public string Text { get; }
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; } = new ConsoleDialogs();

        class ConsoleDialogs : IUserDialogs
        {
            public void Alert(string message, string title)
            {
                Console.WriteLine("[" + title + "] " + message);
            }

            /// <summary>
            /// "y" is OK; anything else, or the end of input, cancels.
            /// </summary>
            public Task<bool> ConfirmAsync(string message, string title)
            {
                Console.WriteLine("[" + title + "] " + message + " (y/n)");
                return Task.FromResult(Console.ReadLine()?.Trim() == "y");
            }

            public Task<bool> ConfirmAsync(ConfirmConfig config)
            {
                return ConfirmAsync(config.Message, config.Title);
            }

            /// <summary>
            /// The typed line is OK with that text; an empty line, or the end of input, cancels.
            /// </summary>
            public Task<PromptResult> PromptAsync(PromptConfig config)
            {
                Console.WriteLine("[" + config.Title + "] " + config.Message + " (empty line cancels)");
                var line = Console.ReadLine();
                return Task.FromResult(new PromptResult(!string.IsNullOrEmpty(line), line));
            }

            public IProgressDialog Loading(string text)
            {
                Console.WriteLine("(busy) " + text);
                return new ProgressDialog();
            }
        }

        class ProgressDialog : IProgressDialog
        {
            public void Dispose()
            {
                Console.WriteLine("(busy closed)");
            }
        }
    }
}
