/*
 * Treats null, empty and whitespace-only strings as empty; this class name shadows System.String
 * within its namespace.
 */
namespace Caldazo.Interaction.Lib.Utils
{
    public static class String
    {
        public static bool IsEmpty(this string input)
        { 
            if (input == null)
                return true;
            
            if (input.Trim() == string.Empty)
                return true;

            return false;
        }
    }
}
