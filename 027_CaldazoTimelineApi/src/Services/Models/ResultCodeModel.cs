/*
 * Wraps one integer result code, with constants grouped by the operation that produced it.
 */
namespace Caldazo.Timeline.Api.Services.Models
{
	public class ResultCodeModel
	{
		private int _Code;

		public int Code
		{
			get
			{
				return _Code;
			}
			set
			{
				_Code = value;
			}
		}

		public static class UserCreationResults
		{
			public const int RESULT_OK = 0;
			public const int RESULT_ERROR = 1;
			public const int RESULT_USER_ALREADY_EXISTS = 2;
			public const int RESULT_USER_DEACTIVATED = 3;
		}

		/// <summary>
		/// These values overlap the creation codes, so a Code is only meaningful alongside its
		/// operation.
		/// </summary>
		public static class UserLoginResults
		{
			public const int RESULT_NOT_FOUND = 0;
			public const int RESULT_FOUND = 1;
			public const int RESULT_FOUND_BUT_DEACTIVATED = 2;
		}
	}
}
