/*
 * Enumerates the waiting, success and error states with explicit integer values.
 */
namespace Caldazo.Academy.Lib.Sections.Dialogs
{
	public enum EnumTefStatus : int
	{
		Waiting = 000,
		Success = 100,
		/// <summary>
		/// C# has no octal literals, so 010 is ten and 000 is zero.
		/// </summary>
		Error   = 010
	}
}
