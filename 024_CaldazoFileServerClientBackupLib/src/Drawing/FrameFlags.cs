/*
 * Bit flags that mark whether a frame's location and size are static or dynamic.
 */
using System;
namespace Caldazo.FileServer.Client.Backup.Lib.Drawing
{
    [Flags]
    internal enum FrameFlags
    {
        None = 0,
        StaticLocation = 1,
        DynamicLocation = 2,
        StaticSize = 4,
        DynamicSize = 8 , 
        /// <summary>
        /// AllDynamic equals 10 (2|8), and AllStatic on the next line equals 5 (1|4).
        /// </summary>
        AllDynamic = DynamicLocation | DynamicSize  , 
        AllStatic = StaticLocation | StaticSize
    }
}
