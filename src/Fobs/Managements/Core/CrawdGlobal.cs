using System;
using System.Collections.Generic;

namespace Obsalin.Fobs.Managements.Core
{
    /// <summary>
    /// The waits of the crawl, one for each key. A wait starts with its first check and ends when it
    /// times out or a new page has loaded (Reset).
    /// </summary>
    public static class CrawdGlobal
    {
        private static readonly Dictionary<string, DateTime> Starts = new Dictionary<string, DateTime>();
        private static readonly Dictionary<string, int> Calls = new Dictionary<string, int>();

        /// <summary>Counts a check; true, also in timedOut, once the wait on key has lasted longer than seconds.</summary>
        public static bool Timeout(int seconds, ref bool timedOut, string key)
        {
            if (!Starts.ContainsKey(key))
            {
                Starts[key] = DateTime.Now;
                Calls[key] = 0;
            }
            Calls[key]++;
            timedOut = (DateTime.Now - Starts[key]).TotalSeconds > seconds;
            if (timedOut)
            {
                Starts.Remove(key);
                Calls.Remove(key);
            }
            return timedOut;
        }

        /// <summary>The checks counted in the current wait on key.</summary>
        public static int CallTime(string key)
        {
            return Calls.TryGetValue(key, out var calls) ? calls : 0;
        }

        /// <summary>Ends every wait.</summary>
        public static void Reset()
        {
            Starts.Clear();
            Calls.Clear();
        }
    }
}
