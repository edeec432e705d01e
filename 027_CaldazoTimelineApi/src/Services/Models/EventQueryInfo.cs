/*
 * Holds the parameters of an event query as settable properties with no validation; Skip and Count
 * stay null until set rather than defaulting to zero, and Inherit defaults to false.
 */
namespace Caldazo.Timeline.Api.Services.Models
{
	public class EventQueryInfo
	{
		private string _ProviderNamespace;
		private string _EventNamespace;
		private long? _Skip;
		private long? _Count;
		private string _Filter;
		private string _Email;
		private bool _Inherit;
		
		/// <summary>
		/// Descending is the first member, so it is this enum's default value.
		/// </summary>
		public enum DateOrders
		{
			Descending,
			Ascending
		}

		public EventQueryInfo()
		{ }

		public string ProviderNamespace
		{
			get { return _ProviderNamespace; }
			set { _ProviderNamespace = value; }
		}

		public string EventNamespace
		{
			get { return _EventNamespace; }
			set { _EventNamespace = value; }
		}

		public long? Skip
		{
			get { return _Skip; }
			set { _Skip = value; }
		}

		public long? Count
		{
			get { return _Count; }
			set { _Count = value; }
		}

		public string Filter
		{
			get { return _Filter; }
			set { _Filter = value; }
		}

		public string Email
		{
			get { return _Email; }
			set { _Email = value; }
		}

		public bool Inherit
		{
			get { return _Inherit; }
			set { _Inherit = value; }
		}
	}
}
