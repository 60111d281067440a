namespace Plugin_DOPS_200.Forms.Components.Configuration
{
    /// <summary>
    /// verwendeter Parametersatz (Einstellung 1 oder 2)
    /// </summary>
    public enum PARA : byte
    {
        /// <summary>
        /// Wert  1
        /// </summary>
        VALUE_1 = 0x1,
        /// <summary>
        /// Wert 2
        /// </summary>
        VALUE_2 = 0x2,
        /// <summary>
        /// Hysterese
        /// </summary>
        HYSTERESE = 0x4
    }
}
