/*
 * Maps a free-text description to a period count (1, 3, 4, 6 or 12) by searching its upper-cased
 * text for Portuguese period keywords, and strips each matched keyword from the text. The keyword
 * checks run in a fixed order, and a later match overwrites an earlier one. The value-only
 * overload runs the same logic on a local copy, so the caller gets just the number.
 */
using System;

namespace TeldaRex
{
    public class ImporterUtil
    {
        #region ENQUADRAR

        /// <summary>
        /// A null description throws at ToUpper. With no keyword found the result is 1 and the
        /// upper-cased, otherwise unchanged text is still written back. Example: "Pagamento
        /// Semestral" skips the SEMESTRE check but matches SEMESTRAL, so it returns 6 and leaves
        /// "PAGAMENTO  ".
        /// </summary>
        public static int GetPeriod(ref string description)
        {
            description = description.ToUpper();

            int result = 1;
            if (description.IndexOf("MENSAL") >= 0)
            {
                result = 1;
                description = description.Replace("MENSAL", " ");
            }            
            if (description.IndexOf("TRIMESTRE") >= 0)
            {
                result = 3;
                description = description.Replace("TRIMESTRE", " ");

            }
            if (description.IndexOf("TRIMESTRAL") >= 0)
            {
                result = 3;
                description = description.Replace("TRIMESTRAL", " ");
            }
            // The longer TRIMESTRE/TRIMESTRAL forms are removed first, so this shorter stem only
            // catches leftover abbreviations and does not leave fragments such as "ESTRAL".
            if (description.IndexOf("TRIM") >= 0)
            {
                result = 3;
                description = description.Replace("TRIM", " ");
            }

            if (description.IndexOf("QUADRIMESTRAL") >= 0)
            {
                result = 4;
                description = description.Replace("QUADRIMESTRAL", " ");
            }
            if (description.IndexOf("QUADRIMESTRE") >= 0)
            {
                result = 4;
                description = description.Replace("QUADRIMESTRE", " ");
            }
            if (description.IndexOf("QUADRI") >= 0)
            {
                result = 4;
                description = description.Replace("QUADRI", " ");
            }
            if (description.IndexOf("SEMESTRE") >= 0)
            {
                result = 6;
                description = description.Replace("SEMESTRE", " ");
            }
            if (description.IndexOf("SEMESTRAL") >= 0)
            {
                result = 6;
                description = description.Replace("SEMESTRAL", " ");
            }
            // This strips SEMANA without changing the result.
            description = description.Replace("SEMANA", " ");
            if (description.IndexOf("SEMEST") >= 0)
            {
                result = 6;
                description = description.Replace("SEMEST", " ");
            }
            // The leading space keeps words that merely contain "ANO" inside them from matching.
            if (description.IndexOf(" ANO") >= 0)
            {
                result = 12;
                description = description.Replace(" ANO", " ");
            }
            // As the last check, ANUAL takes priority: "TRIMESTRAL ANUAL" returns 12.
            if (description.IndexOf("ANUAL") >= 0)
            {
                result = 12;
                description = description.Replace("ANUAL", " ");
            }
            return result;
        }

        public static int GetPeriod(string description)
        {
            // The local copy absorbs the rewrite, so the caller's variable keeps its original
            // text.
            string xDescription = description;

            return GetPeriod(ref xDescription);
        }

        
        #endregion
    }
}
