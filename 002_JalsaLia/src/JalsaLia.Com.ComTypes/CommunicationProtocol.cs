namespace JalsaLia.Com.ComTypes
{
    /// <summary>
    /// The kind of line a module is reached on.
    /// </summary>
    public enum CommunicationProtocol
    {
        RS232,
        USB,
    }
}
