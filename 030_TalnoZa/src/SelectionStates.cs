/*
 * Three selection states; Normal is the enum's zero default value.
 */
namespace TalnoZa
{
    public enum SelectionStates
    {
        Normal,
        Over,
        Pressed
    }
}
