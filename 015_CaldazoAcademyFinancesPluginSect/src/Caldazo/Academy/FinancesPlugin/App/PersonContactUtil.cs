/*
 * Merges lookup rows that share a description in the contact motivation, nature and origin tables,
 * one table after another. For each table, groups of duplicates are read through the shared
 * context, then raw SQL points PERSON_CONTACT rows at one surviving entry and deletes the rest.
 */
using Caldazo.Academy.Lib;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Caldazo.Academy.FinancesPlugin.App
{
    class PersonContactUtil
    {
        public static void JoinDuplications()
        {
            // The context is only read from here and is disposed when the block ends; all changes
            // go through separate SQL calls.
            using (var intelliContext = TalnoZa.Patterns.SingletonPattern<AllThingsManager>.Instance.GetIntelliContext())
            {
                var context = intelliContext.Context;

                // ToList loads the duplicate groups before any SQL runs, so deleting rows cannot
                // disturb this enumeration.
                var duplicatedMotives = context.ContactMotivations.GroupBy(m => m.Description).Select(g => new { Description = g.Key, Count = g.Count(), List = g.Select(x => x.Id).ToList() }).Where(q => q.Count > 1).ToList();

                duplicatedMotives.ForEach(item => 
                    {
                        // The first id in each group is kept; e.g. ids 4, 9 and 12 sharing a
                        // description leave contacts of 9 and 12 pointing at 4, and rows 9 and 12
                        // deleted.
                        Int64 firstId = item.List[0];
                        for (int i = 1; i < item.List.Count; i++)
                        {
                            // The update runs before the delete so that no contact still refers to
                            // a removed row.
                            Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.ExecuteNonQuery("UPDATE PERSON_CONTACT SET CONTACT_MOTIVATION_ID = ? WHERE  CONTACT_MOTIVATION_ID = ?", firstId, item.List[i]);
                            Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.ExecuteNonQuery("DELETE FROM  CONTACT_MOTIVATION  WHERE  ID = ?", item.List[i]);
                        }
                    }
                 );

                // Same merge for natures, using the CONTACT_NATURE_ID column.
                var duplicatedNature = context.ContactNatures.GroupBy(m => m.Description).Select(g => new { Description = g.Key, Count = g.Count(), List = g.Select(x => x.Id).ToList() }).Where(q => q.Count > 1).ToList();

                duplicatedNature.ForEach(item =>
                {
                    Int64 firstId = item.List[0];
                    for (int i = 1; i < item.List.Count; i++)
                    {
                        Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.ExecuteNonQuery("UPDATE PERSON_CONTACT SET CONTACT_NATURE_ID = ? WHERE  CONTACT_NATURE_ID = ?", firstId, item.List[i]);
                        Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.ExecuteNonQuery("DELETE FROM  CONTACT_NATURE  WHERE  ID = ?", item.List[i]);
                    }
                }
                );

                // Same merge for origins; a description held by only one row is filtered out and
                // left untouched.
                var duplicatedOrigin = context.ContactOrigins.GroupBy(m => m.Description).Select(g => new { Description = g.Key, Count = g.Count(), List = g.Select(x => x.Id).ToList() }).Where(q => q.Count > 1).ToList();

                duplicatedOrigin.ForEach(item =>
                {
                    Int64 firstId = item.List[0];
                    for (int i = 1; i < item.List.Count; i++)
                    {
                        Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.ExecuteNonQuery("UPDATE PERSON_CONTACT SET CONTACT_ORIGIN_ID = ? WHERE  CONTACT_ORIGIN_ID = ?", firstId, item.List[i]);
                        Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.ExecuteNonQuery("DELETE FROM  CONTACT_ORIGIN  WHERE  ID = ?", item.List[i]);
                    }
                }
                );
            }
        }
    }
}
