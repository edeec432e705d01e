// Stand-in for the vendor's support sign-in ("intelliuser"), because how the vendor derives that
// password is not in the code and a sign-in service is not rebuilt. The stand-in issues a random
// password per process that nobody is told, so the support user cannot sign in; a typed password
// is valid only when it equals the one issued.
using System;
using System.Security.Cryptography;

namespace TalnoZa.Security
{
    public class IntelliUser
    {
        public enum EnumIntelliUserLevel
        {
            Administrator
        }

        private static readonly string _issuedPwd = CreatePassword();

        private readonly string _pwd;

        public IntelliUser(EnumIntelliUserLevel level)
        {
            Level = level;
            _pwd = _issuedPwd;
        }

        public IntelliUser(string pwd)
        {
            _pwd = pwd ?? string.Empty;
        }

        public EnumIntelliUserLevel Level { get; private set; }

        public string Pwd
        {
            get { return _pwd; }
        }

        public bool IsValid
        {
            get
            {
                if (_pwd.Length != _issuedPwd.Length)
                    return false;
                int diff = 0;
                for (int i = 0; i < _pwd.Length; i++)
                    diff |= _pwd[i] ^ _issuedPwd[i];
                return diff == 0;
            }
        }

        private static string CreatePassword()
        {
            var bytes = new byte[24];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return Convert.ToBase64String(bytes);
        }
    }
}
