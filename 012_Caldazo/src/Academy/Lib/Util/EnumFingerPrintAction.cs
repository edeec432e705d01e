namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// What happens to an enrolled fingerprint on the devices: loaded (added), removed or updated.
    /// The device parts name the same three actions in their own words; those names are aliases.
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
