namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// What happens to an enrolled fingerprint on the devices: loaded (added), removed or updated.
    /// </summary>
    public enum EnumFingerPrintAction
    {
        Load = 0,
        Remove = 1,
        Update = 2,
        Reload = 3,
        Priority = 4,
        ChangeOccuped = 5
    }
}
