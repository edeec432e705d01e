/*
 * Read-only envelope that places a model at a moment and an index; all three are set once in the
 * constructor.
 */
using System;

namespace Caldazo.Timeline.Api.IntelliBody.Events
{
	public class EventWrapper<TModel>
	{
		public EventWrapper(DateTime moment, long index, TModel model)
		{
			Moment = moment;
			Index = index;
			Model = model;
		}

		public DateTime Moment { get; private set; }

		public long Index { get; private set; }

		public TModel Model { get; private set; }
	}
}
