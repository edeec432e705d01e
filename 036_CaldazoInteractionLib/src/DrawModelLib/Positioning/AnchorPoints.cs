namespace Caldazo.Interaction.Lib.DrawModelLib.Positioning
{
    /// <summary>
    /// Sides of a parent that an anchored size measures from.
    /// </summary>
    public enum AnchorPoints
    {
        Left, Right, Top, Bottom,

        // Other names callers give the same four sides.
        LEFT = Left, RIGHT = Right, TOP = Top, BOTTOM = Bottom,
        TopLeft = Left, TopRight = Right, BottomLeft = Bottom, BottomRight = Bottom,
        NorthWest = Left, NorthEast = Right, SouthWest = Top, SouthEast = Bottom,
        LT = Left, RT = Right, RB = Top, LB = Bottom,
        MiddleRight = Top, LeftMiddle = Top, RightMid = Top
    }
}
