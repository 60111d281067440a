namespace RemoteControlInterface
{
    /// <summary>
    /// A module that the remote console can drive.
    /// </summary>
    public interface IRemoteControlable
    {
        bool ShowDialogs { get; set; }
        void WriteConfigToFile(string fileName);
        void ReadAndLoadConfigFromFile(string fileName);
        void SendCurrentConfig(int maxTries);
        void LoadDefaultConfiguration(byte backplaneTypCode);
        string GetValue(string path);
    }
}
