/*
 * Holds a reference string and a raw byte array; either may be left null.
 */
namespace Caldazo.Timeline.Api.IntelliBody.Events
{
	public class DataRef
	{
		// File | Database | ...
		public string Ref { get; set; }

		public byte[] Data { get; set; }
	}
}
