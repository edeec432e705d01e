/*
 * Holds one event's data as mutable properties, each a plain get/set over its own private field
 * with no checks, so fresh instances have null strings and array and zero numbers.
 */
namespace Caldazo.Timeline.Api.Services.Models
{
	public class BinEventModel
	{
		private string _ProviderNs;
		private string _EventNs;
		private byte[] _BinData;
		private long _DateTimeTicks;
		private string _Description;
		private string _Label;
		private long _Index;

		public BinEventModel()
		{ }

		public string ProviderNs
		{
			get { return _ProviderNs; }
			set { _ProviderNs = value; }
		}

		public string EventNs
		{
			get { return _EventNs; }
			set { _EventNs = value; }
		}

		public byte[] BinData
		{
			// The getter hands back the same array the setter stored, so edits through either
			// reference show in both.
			get { return _BinData; }
			set { _BinData = value; }
		}

		public long DateTimeTicks
		{
			get { return _DateTimeTicks; }
			set { _DateTimeTicks = value; }
		}

		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}

		public string Label
		{
			get { return _Label; }
			set { _Label = value; }
		}

		public long Index
		{
			get { return _Index; }
			set { _Index = value; }
		}
	}
}
