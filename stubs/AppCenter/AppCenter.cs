// Plain stand-in for the App Center service (not served here): what would be sent is appended as
// a line to appcenter.log in the program's folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        internal static void Log(string line)
        {
            lock (typeof(AppCenter))
                File.AppendAllText(Path.Combine(AppContext.BaseDirectory, "appcenter.log"), $"{DateTime.Now:O} {line}{Environment.NewLine}");
        }

        public static void SetCountryCode(string countryCode) => Log($"country {countryCode}");

        public static void Start(string appSecret, params Type[] services) => Log($"start {string.Join(", ", services.Select(p => p.Name))}");
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null) =>
            AppCenter.Log($"event {name} {string.Join(", ", (properties ?? new Dictionary<string, string>()).Select(p => $"{p.Key}={p.Value}"))}");
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception) => AppCenter.Log($"error {exception}");
    }
}
