using System;
using System.IO;
using System.Text;
using Caldazo.Academy.Lib.Security;
using TalnoZa.Patterns;

namespace TalnoZa.Security
{
    /// <summary>
    /// Gate of the TalnoZa controls. The program hands over the token it makes at start
    /// (BlebsGen.Generate: the current minute's ticks, enciphered with SAFER under a key derived
    /// from the same minute). The token is accepted only when it is the one made for a minute
    /// close to the current time; until then, and after a wrong or stale token, IsValid is false.
    /// </summary>
    public class Registration : SingletonPattern<Registration>
    {
        /// <summary>
        /// Minutes before the current one for which a token is still taken as fresh.
        /// </summary>
        private const int MaxAgeMinutes = 2;

        private volatile bool _isValid;

        public bool IsValid
        {
            get { return _isValid; }
        }

        public void SetRegistration(byte[] token)
        {
            _isValid = token != null && IsFresh(token, DateTime.Now);
        }

        private static bool IsFresh(byte[] token, DateTime now)
        {
            var minute = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
            // The current minute, the ones just before it, and the next one (a token made at the
            // turn of the minute).
            for (int age = -1; age <= MaxAgeMinutes; age++)
            {
                if (SameBytes(token, MakeToken(minute.AddMinutes(-age).Ticks)))
                    return true;
            }
            return false;
        }

        private static byte[] MakeToken(long ticks)
        {
            var seed = new byte[32];
            using (var writer = new BinaryWriter(new MemoryStream(seed)))
            {
                for (int i = 0; i < 4; i++)
                    writer.Write(ticks);
            }

            var key = new StringBuilder();
            for (int j = seed.Length - 1; j >= 0; j--)
                key.AppendFormat("{0:X2}", seed[j]);

            var output = new MemoryStream();
            new Safer(key.ToString()).EncryptStream(new MemoryStream(seed), output);
            return output.ToArray();
        }

        private static bool SameBytes(byte[] a, byte[] b)
        {
            if (a.Length != b.Length)
                return false;
            int diff = 0;
            for (int i = 0; i < a.Length; i++)
                diff |= a[i] ^ b[i];
            return diff == 0;
        }
    }
}
