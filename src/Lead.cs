namespace Obsalin
{
    /// <summary>
    /// A result of the run.
    /// </summary>
    public class Lead
    {
    }

    /// <summary>
    /// A target found while scrolling.
    /// </summary>
    public class LeadTarget
    {
    }
}
