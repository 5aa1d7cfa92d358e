using System.Collections.Generic;

namespace Obsalin
{
    public static class FrmMenu
    {
        /// <summary>The listing count of each account.</summary>
        public static Dictionary<string, string> AccountListings { get; } = new Dictionary<string, string>();

        /// <summary>
        /// The count is kept as text; a later call for the same account replaces it.
        /// </summary>
        public static void SyncAccountAkunListing(string account, string listing)
        {
            AccountListings[account] = listing;
        }
    }
}
