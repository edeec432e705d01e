/*
 * Sends timeline operations (event queries, signature relations and event uploads) to a remote web
 * service through the inherited Channel, packing each call's arguments into an ExpandoObject whose
 * property names are the fields the service receives. Queries and relation calls go straight to
 * Channel; AddEvent also uploads a binary stream and converts two custom HTTP status codes into
 * typed exceptions. ReadMessageFromWebException supports that conversion by pulling the error body
 * out of the failed response.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Net;
using Caldazo.Timeline.Api.Net;
using Caldazo.Timeline.Api.Services.Base;
using Caldazo.Timeline.Api.Services.Exceptions;
using Caldazo.Timeline.Api.Services.Models;


namespace Caldazo.Timeline.Api.Services
{
    public class TimelineService : TimelineWebServiceBase
    {
        /// <summary>
        /// Non-standard HTTP status codes that AddEvent maps to InvalidEventTargetException and
        /// AddEventErrorException.
        /// </summary>
        private const int _EVENT_TARGET_NOT_FOUND = 432;
        private const int _ADD_EVENT_ERROR = 433;

        /// <summary>
        /// Values for AddEvent's targetType argument.
        /// </summary>
        public static class TargetTypes
        {
            public const string SIG = "sig";
            public const string EMAIL = "email";
        }

        /// <summary>
        /// Forwards the four query fields to the query endpoint and returns whatever Channel
        /// deserializes as the event list.
        /// </summary>
        public IEnumerable<BinEventModel> QueryEvents(EventQueryInfo queryInfo)
        {
            dynamic data = new ExpandoObject();

            data.providerNs = queryInfo.ProviderNamespace;
            data.ns = queryInfo.EventNamespace;
            data.filter = queryInfo.Filter;
            data.inherit = queryInfo.Inherit;

            return Channel.Get<IEnumerable<BinEventModel>>("/timeline/wsqueryevents", data);
        }

        /// <summary>
        /// MakeRelation and ClearRelation send the same three fields and differ only by endpoint
        /// path.
        /// </summary>
        public void MakeRelation(string sigFrom, string sigTo, string relationType)
        {
            dynamic data = new ExpandoObject();

            data.sigFrom = sigFrom;
            data.sigTo = sigTo;
            data.relType = relationType;

            dynamic response = Channel.Post<ResultCodeModel>("/timeline/wsmakerel", data);
        }

        public void ClearRelation(string sigFrom, string sigTo, string relationType)
        {
            dynamic data = new ExpandoObject();

            data.sigFrom = sigFrom;
            data.sigTo = sigTo;
            data.relType = relationType;

            dynamic response = Channel.Post<ResultCodeModel>("/timeline/wsclearrel", data);
        }

        public void AddEvent(string providerNs, string eventNs, Stream binData)
        {
            // Passing a null target means the request carries no target field at all.
            AddEvent(providerNs, eventNs, binData, null);
        }

        public void AddEvent(string providerNs, string eventNs, Stream binData, string target, DateTime? utcMoment = null, string targetType = null, string[] sTags = null)
        {
            dynamic data = new ExpandoObject();
            // Tags are sent as one comma-joined string, e.g. {"a","b"} becomes "a,b"; null tags
            // give an empty string.
            string tags = string.Join(",", sTags ?? new string[0]);

            data.providerNs = providerNs;
            data.eventNs = eventNs;
            data.sTags = tags;
            data.targetType = targetType;
            // utcMoment is always sent, as null unless a time is given, in which case it becomes
            // DateTime ticks.
            data.utcMoment = null;
            if (utcMoment.HasValue) data.utcMoment = utcMoment.Value.Ticks;
            if (target != null) data.target = target;

            try
            {
                Channel.Upload<string>("/timeline/wsaddevent", data, "bin_data", binData);
            }
            catch (WebException e)
            {
                HttpWebResponse response = (HttpWebResponse) e.Response;

                // Without a response, such as on a connection failure, the original exception is
                // rethrown unchanged.
                if (response == null) throw;

                switch ((int)response.StatusCode)
                {
                    case _EVENT_TARGET_NOT_FOUND:
                        // The body of this response is not read, so it is closed before the typed
                        // exception replaces it.
                        response.Close();
                        throw new InvalidEventTargetException();
                    case _ADD_EVENT_ERROR:
                        // The error body becomes the exception message; disposing the reader
                        // closes the response stream.
                        string message = ReadMessageFromWebException(e);
                        throw new AddEventErrorException(message);
                    default:
                        throw;
                }           
            }
        }

        /// <summary>
        /// Returns null when there is no stream or reading fails, so a read error never hides the
        /// AddEventErrorException.
        /// </summary>
        private static string ReadMessageFromWebException(WebException e)
        {
            string message = null;

            try
            {
                Stream responseStream = e.Response.GetResponseStream();

                if (responseStream != null)
                {
                    using (StreamReader reader = new StreamReader(responseStream))
                    {
                        message = reader.ReadToEnd();
                    }
                }
            }
            catch (Exception)
            {
            }

            return message;
        }
    }
}
