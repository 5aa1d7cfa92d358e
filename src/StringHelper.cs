namespace Obsalin
{
    public static class StringHelper
    {
        /// <summary>The text between the first start and the end after it; empty when either is missing.</summary>
        public static string GetBetween(string text, string start, string end)
        {
            var from = text.IndexOf(start);
            if (from < 0)
                return "";
            from += start.Length;
            var to = text.IndexOf(end, from);
            return to < 0 ? "" : text.Substring(from, to - from);
        }
    }
}
