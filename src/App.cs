using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace Obsalin
{
    public static class App
    {
        /// <summary>The forms whose texts are translated.</summary>
        public static List<Form> TranslateForms { get; } = new List<Form>();

        /// <summary>
        /// Writes to the Trace listeners, with type as the category.
        /// </summary>
        public static void Debug(string message, string type)
        {
            Trace.WriteLine(message, type);
        }
    }
}
