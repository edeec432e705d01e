namespace TalnoZa
{
    /// <summary>
    /// Window message numbers compared inside the controls' WndProc overrides.
    /// </summary>
    public static class Win32
    {
        public enum WindowMessages : uint
        {
            WM_KEYDOWN = 0x0100,
            WM_CHAR = 0x0102
        }
    }
}
