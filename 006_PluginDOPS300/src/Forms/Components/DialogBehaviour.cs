namespace Plugin_DOPS_300.Forms.Components
{
    public delegate void ConfigDialogChangedDelegate(ConfigDialogType type);

    /// <summary>
    /// Tells all configuration rows how the dialog they sit in shows them: standard, or with the
    /// value the module saved next to each entry.
    /// </summary>
    public static class DialogBehaviour
    {
        public static event ConfigDialogChangedDelegate DialogChangedEvent;

        public static void BroadConfigDialogChanged(ConfigDialogType type)
        {
            ConfigDialogChangedDelegate handler = DialogChangedEvent;
            if (handler != null) handler(type);
        }
    }
}
