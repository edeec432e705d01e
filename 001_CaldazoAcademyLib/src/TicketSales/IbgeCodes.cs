/*
 * Looks up the IBGE city and state codes for a zip code through a ZipCodeFinder. The finder is
 * seeded with the caller's city, state and zip, and IBGE lookups alternate with LoadByZipCode
 * calls until a city code turns up.
 */
namespace Caldazo.Academy.Lib.TicketSales {
    using System;
    using System.Text.RegularExpressions;


    using ControlsLib.ZipCode;


    public class IbgeCodes {
        public bool LoadIbgeCodes(string zipCode, ref string city, ref string uf, ref long cityIbgeCode, ref long ufIbgeCode) {
            ZipCodeFinder z = new ZipCodeFinder();
            z.City = city;

            // Keeps only the text after an opening parenthesis, up to the closing one, so "A (B)"
            // becomes "B". Without a parenthesis the city is used unchanged.
            Regex re = new Regex(@"\((?<city>[^\)]+)");
            Match match = re.Match(z.City);
            if (match.Success) {
                z.City = match.Groups["city"].Value;
            }

            z.Uf = uf;
            z.ZipCode = zipCode;

            // Each of the two rounds calls LoadIbgeCode twice, once as seeded and once after
            // LoadByZipCode, so at most four lookups run before returning false.
            for (int i = 0; i < 2; i++) {
                z.LoadIbgeCode();
                if (!String.IsNullOrEmpty(z.IbgeCodeCity)) {
                    // Both codes are parsed only when the city code is non-empty, and int.Parse
                    // throws if either is not numeric.
                    ufIbgeCode = int.Parse(z.IbgeCodeUf);
                    cityIbgeCode = int.Parse(z.IbgeCodeCity);
                    return true;
                }

                z.LoadByZipCode();
                z.LoadIbgeCode();
                if (!String.IsNullOrEmpty(z.IbgeCodeCity)) {
                    ufIbgeCode = int.Parse(z.IbgeCodeUf);
                    cityIbgeCode = int.Parse(z.IbgeCodeCity);
                    return true;
                }

                z.LoadByZipCode();
            }

            return false;
        }
	}
}
