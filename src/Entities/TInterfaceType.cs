namespace Obsalin.Entities
{
    /// <summary>
    /// The crawl server's interfaces.
    /// </summary>
    public enum TInterfaceType
    {
        gzip_upload2
    }
}
