namespace JalsaLia.Backplane
{
    /// <summary>
    /// How a configuration is sent to a module.
    /// </summary>
    public enum SendFunction
    {
        Latest = 1,
        LatestWhenNotAutoSend = 3,
    }
}
