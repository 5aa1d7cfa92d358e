using System;

namespace Obsalin
{
    /// <summary>
    /// One line of the run's log.
    /// </summary>
    public class Log
    {
        public DateTime Time { get; set; }

        public string Type { get; set; }

        public string Message { get; set; }
    }
}
