/*
 * Inserts Frequency times quantity loose-class records for a pupil buying a limited-frequency
 * product. Frequency 8 bought twice gives 16, and quantity 1.5 with Frequency 3 gives 5, because
 * the loop runs while i stays below 4.5.
 */
using System;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.Lib.Util
{
    public class LooseClassUtil
    {
        public static void AddLooseClasses(long pupilId, Product product, string description, decimal quantity, System.Data.IDbTransaction transaction = null)
        {
            if ((product.FrequencyType == Constants.FrequencyType.Limited) && (product.Frequency > 0))
            {
                var looseClass = new LooseClass { Transaction = transaction, PupilId = pupilId, Obs = description, CreateDate = DateTime.Now };
                for (int i = 0; i < product.Frequency * quantity; i++)
                {
                    looseClass.Insert();
                }
            }
        }
    }
}
