/*
 * Plain data model for a fiche event: objectives, an array of trains, session counters and an
 * expiration date.
 */
using System;
using Caldazo.Timeline.Api.IntelliBody.Attributes;

namespace Caldazo.Timeline.Api.IntelliBody.Events
{
    public class FicheModel : EventBase
	{
		public string Objectives { get; set; }
        public FicheTrainModel[] Trains { get; set; }
        public int SessionCount { get; set; }
        public int SessionMax { get; set; }
		public DateTime ExpirationDate { get; set; }
	}
}
