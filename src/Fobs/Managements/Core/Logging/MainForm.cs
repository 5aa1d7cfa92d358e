namespace Obsalin.Fobs.Managements.Core.Logging
{
    /// <summary>
    /// Writes into the log of the main window.
    /// </summary>
    public static class MainForm
    {
        public enum LogType
        {
            Info,
            Error
        }

        public static FrmRealstateviewComAu Form { get; set; }

        public static void Log(string message, LogType type)
        {
            Form.AddLog(message, type.ToString(), true);
        }
    }
}
