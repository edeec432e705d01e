using System.Collections.Generic;
using ControlsLib.Text;

namespace ControlsLib.Formatters
{
    /// <summary>
    /// Check-digit validation of the Brazilian tax numbers: CPF, CNPJ and the state registration
    /// (inscrição estadual, IE).
    /// </summary>
    public class Validator
    {
        /// <summary>
        /// Digits of the IE in each state (two entries where the state has two forms).
        /// </summary>
        private static readonly Dictionary<string, int[]> IE_LENGTHS = new Dictionary<string, int[]>
        {
            { "AC", new[] { 13 } }, { "AL", new[] { 9 } }, { "AP", new[] { 9 } }, { "AM", new[] { 9 } },
            { "BA", new[] { 8, 9 } }, { "CE", new[] { 9 } }, { "DF", new[] { 13 } }, { "ES", new[] { 9 } },
            { "GO", new[] { 9 } }, { "MA", new[] { 9 } }, { "MT", new[] { 11 } }, { "MS", new[] { 9 } },
            { "MG", new[] { 13 } }, { "PA", new[] { 9 } }, { "PB", new[] { 9 } }, { "PR", new[] { 10 } },
            { "PE", new[] { 9, 14 } }, { "PI", new[] { 9 } }, { "RJ", new[] { 8 } }, { "RN", new[] { 9, 10 } },
            { "RS", new[] { 10 } }, { "RO", new[] { 14 } }, { "RR", new[] { 9 } }, { "SC", new[] { 9 } },
            { "SP", new[] { 12 } }, { "SE", new[] { 9 } }, { "TO", new[] { 9, 11 } }
        };

        /// <summary>
        /// States whose IE ends in one modulo-11 digit over all the digits before it, with weights
        /// 2 to 9 from the right.
        /// </summary>
        private static readonly HashSet<string> IE_MOD11 = new HashSet<string> { "AM", "CE", "ES", "MA", "MS", "PA", "PB", "PI", "RS", "SC", "SE" };

        /// <summary>
        /// True when the numbers given are valid: a CNPJ that is filled in must be a valid CNPJ,
        /// a CPF that is filled in a valid CPF, and at least one of them is filled in.
        /// </summary>
        public static bool IsValidCPFCNPJ(string cnpj, string cpf)
        {
            string cnpjDigits = StringUtil.GetOnlyNumbers(cnpj);
            string cpfDigits = StringUtil.GetOnlyNumbers(cpf);
            if (cnpjDigits.Length == 0 && cpfDigits.Length == 0)
                return false;
            if (cnpjDigits.Length > 0 && !HasCheckDigits(cnpjDigits, 14, 9))
                return false;
            if (cpfDigits.Length > 0 && !HasCheckDigits(cpfDigits, 11, 11))
                return false;
            return true;
        }

        /// <summary>
        /// Leaves only the digits in ie and tells whether they form an IE of the state uf: the
        /// right number of digits and, where the state uses the modulo-11 rule (PR with two
        /// digits, RJ with weights 2 to 7), the right check digits.
        /// </summary>
        public static bool IsValidIE(string uf, ref string ie)
        {
            ie = StringUtil.GetOnlyNumbers(ie);
            int[] lengths;
            if (uf == null || !IE_LENGTHS.TryGetValue(uf.Trim().ToUpper(), out lengths))
                return false;
            if (System.Array.IndexOf(lengths, ie.Length) < 0 || new string(ie[0], ie.Length) == ie)
                return false;

            switch (uf.Trim().ToUpper())
            {
                case "PR":
                    return CheckDigit(ie.Substring(0, 8), 7) == ie[8] - '0' && CheckDigit(ie.Substring(0, 9), 7) == ie[9] - '0';
                case "RJ":
                    return CheckDigit(ie.Substring(0, 7), 7) == ie[7] - '0';
                default:
                    if (IE_MOD11.Contains(uf.Trim().ToUpper()))
                        return CheckDigit(ie.Substring(0, ie.Length - 1), 9) == ie[ie.Length - 1] - '0';
                    return true;
            }
        }

        /// <summary>
        /// CPF (11 digits) and CNPJ (14 digits) end in two modulo-11 check digits; a number of
        /// one repeated digit is not valid.
        /// </summary>
        private static bool HasCheckDigits(string digits, int length, int maxWeight)
        {
            if (digits.Length != length || new string(digits[0], length) == digits)
                return false;
            return CheckDigit(digits.Substring(0, length - 2), maxWeight) == digits[length - 2] - '0'
                && CheckDigit(digits.Substring(0, length - 1), maxWeight) == digits[length - 1] - '0';
        }

        /// <summary>
        /// Modulo-11 check digit of body: weights 2, 3, ... maxWeight from the right, starting over
        /// at 2; a remainder below 2 gives 0, any other r gives 11 - r.
        /// </summary>
        private static int CheckDigit(string body, int maxWeight)
        {
            int sum = 0;
            int weight = 2;
            for (int i = body.Length - 1; i >= 0; i--)
            {
                sum += (body[i] - '0') * weight;
                weight = weight == maxWeight ? 2 : weight + 1;
            }
            int rest = sum % 11;
            return rest < 2 ? 0 : 11 - rest;
        }
    }
}
