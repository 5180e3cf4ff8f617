// Stand-in for the phone platform that hosts the app (Xamarin.Forms's platform services), which
// cannot run here: a main thread that runs queued calls when the phone is idle, timers, named
// sizes, links that are printed instead of opened, animations that end at once, and the
// application's properties kept in a file.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneStandIn
{
    class PhonePlatform : IPlatformServices
    {
        readonly int _mainThread = Thread.CurrentThread.ManagedThreadId;
        readonly ConcurrentQueue<Action> _mainThreadCalls = new ConcurrentQueue<Action>();

        /// <summary>
        /// Runs the calls queued for the main thread, on the main thread.
        /// </summary>
        public void RunQueued()
        {
            while (_mainThreadCalls.TryDequeue(out var call))
                call();
        }

        public bool IsInvokeRequired => Thread.CurrentThread.ManagedThreadId != _mainThread;

        public void BeginInvokeOnMainThread(Action action) => _mainThreadCalls.Enqueue(action);

        public Ticker CreateTicker() => new StoppedTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(input)));

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small or NamedSize.Caption => 12,
            NamedSize.Medium or NamedSize.Subtitle => 18,
            NamedSize.Large or NamedSize.Title => 22,
            NamedSize.Header => 26,
            _ => 14,
        };

        public Color GetNamedColor(string name) => Color.Default;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException("The phone has no network.");

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("The phone has no isolated storage.");

        public void OpenUriAction(Uri uri) => Console.WriteLine("(opens) " + uri);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => BeginInvokeOnMainThread(() =>
            {
                if (!callback())
                    timer.Dispose();
            }), null, interval, interval);
        }

        public string RuntimePlatform => Device.Android;

        public void QuitApplication() => Environment.Exit(0);

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));

        /// <summary>
        /// The phone draws nothing, so every animation jumps to its end.
        /// </summary>
        class StoppedTicker : Ticker
        {
            public override bool SystemEnabled => false;

            protected override void EnableTimer() { }

            protected override void DisableTimer() { }
        }
    }

    class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>
    /// Keeps the application's properties, numbers, switches and texts, in a JSON file.
    /// </summary>
    class PropertiesFile : IDeserializer
    {
        readonly string _path;

        public PropertiesFile(string path) => _path = path;

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            var properties = new Dictionary<string, object>();
            if (File.Exists(_path))
            {
                foreach (var property in JsonDocument.Parse(File.ReadAllText(_path)).RootElement.EnumerateObject())
                {
                    properties[property.Name] = property.Value.ValueKind switch
                    {
                        JsonValueKind.True => true,
                        JsonValueKind.False => false,
                        JsonValueKind.Number => property.Value.GetInt32(),
                        _ => property.Value.GetString(),
                    };
                }
            }
            return Task.FromResult<IDictionary<string, object>>(properties);
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_path)));
            File.WriteAllText(_path, JsonSerializer.Serialize(properties));
            return Task.CompletedTask;
        }
    }
}
