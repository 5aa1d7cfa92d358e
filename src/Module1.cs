/// <summary>
/// The code's own string hider.
/// </summary>
public static class Module1
{
    /// <summary>Passes its text through unchanged.</summary>
    public static string SERT(string text, int key)
    {
        return text;
    }
}
