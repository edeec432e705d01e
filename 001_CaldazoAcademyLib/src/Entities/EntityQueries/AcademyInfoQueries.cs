/*
 * Static read helpers for AcademyInfo rows. Each method gets its own IntelliContext from the
 * AllThingsManager singleton and works through its Context. The context is disposed when the
 * method returns, so each method materializes its result inside the using block.
 */
using System.Collections.Generic;
using System.Linq;
using Caldazo.Academy.Lib.Entities;
using Caldazo.Academy.Lib.Entities.EntityQueries.Extensions;

namespace Caldazo.Academy.Lib.Entities.EntityQueries
{
    internal class AcademyInfoQueries
    {
        public static AcademyInfo SelectById(long id)
        {
            using (Util.IntelliContext ctx = AllThingsManager.Instance.GetIntelliContext())
            {
                AcademyEntities model = ctx.Context;

                var result = from ai in model.AcademyInfos
                             where ai.Id == id
                             select ai;

                // Runs the id filter through the retry extension while ctx is still open, because
                // the query above is deferred and would fail after disposal.
                AcademyInfo academyInfo = result.FirstOrDefaultWithRetry();
                return academyInfo;
            }
        }

        public static List<AcademyInfo> SelectAll()
        {
            using (Util.IntelliContext ctx = AllThingsManager.Instance.GetIntelliContext())
            {
                AcademyEntities model = ctx.Context;

                // Loads the whole AcademyInfos set, unfiltered, into a list.
                List<AcademyInfo> list = model.AcademyInfos.ToListWithRetry();
                return list;
            }
        }
    }
}
