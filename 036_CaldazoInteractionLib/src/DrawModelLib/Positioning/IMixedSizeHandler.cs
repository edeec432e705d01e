namespace Caldazo.Interaction.Lib.DrawModelLib.Positioning
{
    /// <summary>
    /// One handler that gives a node both its location and its size.
    /// </summary>
    public interface IMixedSizeHandler : IPositionHandler, ISizeHandler
    {
    }
}
