/*
 * Computes a modulo-11 check digit for a string of decimal digits.
 */
using Newtonsoft.Json;
using System;
using System.Windows.Forms;

namespace ControlsLib.Security
{
    public class DigitChecker
    {

        public static int DVModulo11(string numero)
        {
            int i;
            int a;
            int b;
            int m;
            int p;
            a = numero.Length;
            b = 1;
            int total = 0;
            int n = 0;
            for (i = 0; i <= a - 1; i++)
            {
                // Digits are read from the rightmost with weights 2 through 9, wrapping back to 2;
                // a non-digit character makes Convert.ToInt32 throw.
                n = a - i - 1;
                b = b + 1;
                if (b == 10)
                {
                    b = 2;
                }
                m = Convert.ToInt32(numero.Substring(n, 1)) * b;
                total = total + m;
            }
            p = total % 11;
            m = 11 - (p);
            // Remainders 0 and 1 give digit 0; for "123": 3*2+2*3+1*4=16, 16%11=5, result 6.
            if (p <= 1)
            {
                m = 0;
            }
            return m;
        }

    }
}
