namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// What happens to an enrolled fingerprint on the devices: loaded (added), removed or updated.
    /// The device parts name the same three actions in their own words; those names are aliases.
    /// </summary>
    public enum EnumFingerPrintAction
    {
        Load = 0,
        Add = Load,
        ADD = Load,
        Insert = Load,
        INSERT = Load,
        Created = Load,

        Remove = 1,
        REMOVE = Remove,
        Delete = Remove,
        DELETE = Remove,
        Removed = Remove,
        Unload = Remove,

        Update = 2,
        UPDATE = Update,
        Updated = Update,

        Reload = 3,
        Priority = 4,
        ChangeOccuped = 5
    }
}
