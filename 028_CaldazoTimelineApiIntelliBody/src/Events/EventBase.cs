/*
 * Common base for timeline events: each new instance starts with Version 1 and the desktop
 * application marker, and both can be reassigned later.
 */
namespace Caldazo.Timeline.Api.IntelliBody.Events
{
	public abstract class EventBase
	{
		public const int CURRENT_VERSION = 1;

		public const string INTELLIBODY_DESKTOP = "i.d";

		public LocalInfo Info { get; set; }

		public string Application { get; set; }

		public int Version { get; set; }

		protected EventBase()
		{
			Version = CURRENT_VERSION;

			Application = INTELLIBODY_DESKTOP;
		}
	}
}
