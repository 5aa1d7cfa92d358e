using System;
using System.IO;
using System.Security;

namespace Obsalin.Fobs.Managements.Core.Utilities
{
    public static class XmlHelper
    {
        /// <summary>Adds url with the time to the log file.</summary>
        public static void Xmllogs(string url, string file)
        {
            File.AppendAllText(file, "<log time=\"" + DateTime.Now.ToString("s") + "\">" + SecurityElement.Escape(url) + "</log>" + Environment.NewLine);
        }
    }
}
