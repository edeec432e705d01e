/*
 * Merges districts that share a description. For each description that SelectDuplicates reports,
 * the other districts are folded into one kept district through District.Union and then deleted.
 */
using System.Collections.Generic;
using System.Linq;
using Caldazo.Academy.Lib.DataObjects;
using System.Data;

namespace Caldazo.Academy.Lib.Util
{
    public class DistrictUtil
    {
        public static void JoinDuplications()
        {
            List<District> districtList;
            foreach (DataRow row in District.SelectDuplicates().Tables[0].Rows)
            {
                long mainDistrictId = 0;

                districtList = District.SelectByDescription(row["description"].ToString());

                // The first district returned is the one kept; the list must not be empty.
                mainDistrictId = districtList[0].Id;

                foreach (District district in districtList.Where(x => x.Id != mainDistrictId))
                {
                    District.Union(mainDistrictId, district.Id);
                    district.Delete();
                }
            }
        }
    }
}
