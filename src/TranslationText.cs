using Sunny.UI;

namespace Obsalin
{
    /// <summary>
    /// The texts that the windows show.
    /// </summary>
    public class TranslationText : BaseConfig<TranslationText>
    {
        /// <summary>
        /// These are defaults. TranslationText.Current is one shared instance, so a change shows
        /// wherever it is read afterwards.
        /// </summary>
        public string ReadyToStart { get; set; } = "Ready to start";
        public string SessionNotCompleted { get; set; } = "The last session of ₺ₕ₮₮₭\u208F₠€₤₼ was not completed. Continue it?";
        public string NoResultStop { get; set; } = "No result, stopped";
        public string ReachedLimitList { get; set; } = "Reached the end of the list";
        public string ReachedLimitScroll { get; set; } = "Reached the scroll limit";
        public string ReachedLimitTarget { get; set; } = "Reached the target limit";
        public string Data { get; set; } = "data";
        public string GoToPage { get; set; } = "Go to page";
        public string LinkNextPageNotFound { get; set; } = "Link to the next page not found";
        /// <summary>
        /// {0} takes the number of seconds: 5 gives "Waiting 5 s".
        /// </summary>
        public string Waiting { get; set; } = "Waiting {0} s";
        public string Stopped { get; set; } = "Stopped";
        public string Options { get; set; } = "Options";
        public string Filters { get; set; } = "Filters";
        public string Login { get; set; } = "Login";
        public string Username { get; set; } = "Username";
        public string Password { get; set; } = "Password";
        public string IsSaveOnlyHasPhone { get; set; } = "Save only what has a phone";
        public string Interval { get; set; } = "Interval";
        /// <summary>
        /// The settings dialog shows this on LblIntervalList.
        /// </summary>
        public string GetList { get; set; } = "Get list";
        public string GetDetail { get; set; } = "Get detail";
        public string NextPage { get; set; } = "Next page";
        public string Seconds { get; set; } = "seconds";
        public string FilterBlockedUrls { get; set; } = "URLs, one a line";
        public string ResetDefault { get; set; } = "Reset to default";
        /// <summary>
        /// The settings dialog's phone-initial info label ends with this text once the box is
        /// reset.
        /// </summary>
        public string PhoneInitial { get; set; } = "Phone initials, separated as the format shows";
    }
}
