/*
 * Holds the row shapes used for person contact reports and three helpers that count already loaded
 * contact rows. The helpers work only in memory and never open a context. Each one groups its
 * input by a key (motivation, nature, or employee with nature), counts each group and returns a
 * materialized list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    public class PersonContactQueries
    {
        #region  Models

        /// <summary>
        /// One contact row. It carries the identifiers and descriptions, so the grouping helpers
        /// can key on the IDs while descriptions are looked up by the caller.
        /// </summary>
        public class PersonContactModel
        {
            public bool IsStartInteraction { get; set; }
            public DateTime ContactDate { get; set; }
            public DateTime? FinalDate { get; set; }
            public string EmployeeName { get; set; }
            public string PersonName { get; set; }
            public string Content { get; set; }
            public string ContactMotivationDescription { get; set; }
            public long? ContactMotivationId { get; set; }
            public long? EmployeeCode { get; set; }
            public long? PersonCode { get; set; }
            public short? ContactType { get; set; }
            public short? ContactStatus { get; set; }
            public short? FinalResult { get; set; }
            public int? PupilStatus { get; set; }
            public long? ContactNatureId { get; set; }
            public string ContactNatureDescription { get; set; }

            public long? ContactOriginId { get; set; }
            public string ContactOriginDescription { get; set; }
            public int PersonallyCount { get; set; }
            public int TrialsCount { get; set; }
        }

        /// <summary>
        /// Result row of GetSubQueryMotivationRelationship: one motivation ID and how many contacts
        /// share it.
        /// </summary>
        public class ContactMotivationSubQueryModel
        {
            public long? ContactMotivationId { get; set; }
            public long Count { get; set; }
        }

        public class ContactNatureSubQueryModel
        {
            public long? ContactNatureId { get; set; }
            public long Count { get; set; }
        }

        public class EmployeeNatureSubQueryModel
        {
            public string EmployeeName { get; set; }
            public long Count { get; set; }
            public long? ContactNatureId { get; set; }
        }

        /// <summary>
        /// One trial row per person, employee and activity, dated by TrialDate.
        /// </summary>
        public class PersonContactTrialsModel
        {
            public DateTime TrialDate { get; set; }
            public string EmployeeName { get; set; }
            public long? EmployeeCode { get; set; }
            public string PersonName { get; set; }
            public long? PersonCode { get; set; }
            public string ActivityName { get; set; }
            public long? ActivityId { get; set; }
            public int? PupilStatus { get; set; }
        }

        #endregion
        #region queries
        /// <summary>
        /// A null ContactMotivationId forms its own group. For motivations 5, 5 and null, the
        /// result is {5: 2} and {null: 1}, in order of first appearance.
        /// </summary>
        public static IEnumerable<ContactMotivationSubQueryModel> GetSubQueryMotivationRelationship(IEnumerable<PersonContactModel> subList)
        {
            var entities = subList
                .GroupBy(pc => pc.ContactMotivationId)
                .Select(g => new ContactMotivationSubQueryModel
                {
                    ContactMotivationId = g.Key,
                    Count = g.Count()
                });

            // ToList runs the grouping once, so later changes to subList do not alter the returned
            // rows.
            var model = entities.ToList();
            return model;
        }

        /// <summary>
        /// Works like the motivation helper but keys on ContactNatureId; null natures are counted
        /// together in one row.
        /// </summary>
        public static IEnumerable<ContactNatureSubQueryModel> GetSubQueryNatureRelationship(IEnumerable<PersonContactModel> subList)
        {
            var entities = subList
                .GroupBy(pc => pc.ContactNatureId)
                .Select(g => new ContactNatureSubQueryModel
                {
                    ContactNatureId = g.Key,
                    Count = g.Count()
                });

            var model = entities.ToList();
            return model;
        }

        /// <summary>
        /// The anonymous key compares EmployeeName and ContactNatureId by value. The same employee
        /// with two natures gives two rows, and group order follows first occurrence in the ordered
        /// input.
        /// </summary>
        public static List<EmployeeNatureSubQueryModel> GetGroupedPersonContactByNature(IOrderedEnumerable<PersonContactModel> lstPersonContacts)
        {
            var entities = lstPersonContacts
                .GroupBy(pc => new { pc.EmployeeName, pc.ContactNatureId })
                .Select(g => new EmployeeNatureSubQueryModel
                {
                    EmployeeName = g.Key.EmployeeName,
                    ContactNatureId = g.Key.ContactNatureId,
                    Count = g.Count()
                });

            var model = entities.ToList();
            return model;
        }

        #endregion
    }
}
