using System;
using System.IO;

namespace Caldazo.Academy.Lib.Security
{
    /// <summary>
    /// The SAFER SK-128 block cipher (64-bit blocks, 10 rounds), written from the published
    /// description of the algorithm. The key is given as a hex string: its first 16 bytes are
    /// the two key halves; an 8-byte key is used as both halves (SAFER SK-64).
    /// Streams are processed in CBC mode with a zero IV and PKCS#7 padding.
    /// </summary>
    public class Safer
    {
        private const int BlockSize = 8;
        private const int Rounds = 10;

        private static readonly byte[] Exp = new byte[256];
        private static readonly byte[] Log = new byte[256];

        private readonly byte[][] _subKeys;

        static Safer()
        {
            // exp(x) = 45^x mod 257, where 256 is written as 0; log is its inverse.
            int v = 1;
            for (int i = 0; i < 256; i++)
            {
                Exp[i] = (byte)(v & 0xFF);
                Log[Exp[i]] = (byte)i;
                v = (v * 45) % 257;
            }
        }

        public Safer(string hexKey)
        {
            if (hexKey == null)
                throw new ArgumentNullException("hexKey");
            byte[] key = FromHex(hexKey);
            if (key.Length < BlockSize)
                throw new ArgumentException("A chave deve ter ao menos 8 bytes.", "hexKey");

            byte[] ka = new byte[BlockSize];
            byte[] kb = new byte[BlockSize];
            Array.Copy(key, 0, ka, 0, BlockSize);
            Array.Copy(key, key.Length >= 2 * BlockSize ? BlockSize : 0, kb, 0, BlockSize);
            _subKeys = ExpandKey(ka, kb);
        }

        private static byte[] FromHex(string hex)
        {
            hex = hex.Trim();
            if (hex.Length % 2 != 0)
                throw new ArgumentException("Chave hexadecimal inválida.", "hexKey");
            var bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            return bytes;
        }

        private static byte Rotl(byte b, int n)
        {
            return n == 0 ? b : (byte)((b << n) | (b >> (8 - n)));
        }

        /// <summary>
        /// SK key schedule: both halves get a ninth parity byte; each subkey takes eight of the
        /// nine turned bytes, starting at a moving position, added to the bias exp(exp(9i + j)).
        /// </summary>
        private static byte[][] ExpandKey(byte[] ka, byte[] kb)
        {
            var subKeys = new byte[2 * Rounds + 1][];
            var ra = new byte[BlockSize + 1];
            var rb = new byte[BlockSize + 1];
            for (int j = 0; j < BlockSize; j++)
            {
                ra[j] = ka[j];
                rb[j] = kb[j];
                ra[BlockSize] ^= ka[j];
                rb[BlockSize] ^= kb[j];
            }

            // K1 is the second key half itself.
            subKeys[0] = (byte[])kb.Clone();

            for (int i = 2; i <= 2 * Rounds + 1; i++)
            {
                // Even subkeys come from the first half, odd ones from the second; the bytes
                // of K(i) are the register turned left by 3(i - 1) bits.
                byte[] reg = (i % 2 == 0) ? ra : rb;
                int turn = (3 * (i - 1)) % 8;

                var k = new byte[BlockSize];
                int start = (i - 1) % (BlockSize + 1);
                for (int j = 0; j < BlockSize; j++)
                {
                    byte bias = Exp[Exp[(9 * i + j + 1) & 0xFF]];
                    k[j] = (byte)(Rotl(reg[(start + j) % (BlockSize + 1)], turn) + bias);
                }
                subKeys[i - 1] = k;
            }
            return subKeys;
        }

        // Positions 0, 3, 4 and 7 take XOR / exp / ADD; positions 1, 2, 5 and 6 take ADD / log / XOR.
        private static bool IsXorPosition(int j)
        {
            return j == 0 || j == 3 || j == 4 || j == 7;
        }

        private static void Pht(byte[] x, int a, int b)
        {
            // (a, b) -> (2a + b, a + b) mod 256
            byte sum = (byte)(x[a] + x[b]);
            x[a] = (byte)(x[a] + sum);
            x[b] = sum;
        }

        private static void InversePht(byte[] x, int a, int b)
        {
            // (u, v) -> (u - v, 2v - u) mod 256
            byte first = (byte)(x[a] - x[b]);
            x[b] = (byte)(x[b] - first);
            x[a] = first;
        }

        private static readonly int[] Shuffle = { 0, 2, 4, 6, 1, 3, 5, 7 };

        public void EncryptBlock(byte[] block)
        {
            for (int r = 0; r < Rounds; r++)
            {
                byte[] k1 = _subKeys[2 * r];
                byte[] k2 = _subKeys[2 * r + 1];
                for (int j = 0; j < BlockSize; j++)
                {
                    if (IsXorPosition(j))
                        block[j] = (byte)(Exp[block[j] ^ k1[j]] + k2[j]);
                    else
                        block[j] = (byte)(Log[(byte)(block[j] + k1[j])] ^ k2[j]);
                }

                // Three levels of pseudo-Hadamard transforms with the "Armenian shuffle" between.
                for (int level = 0; level < 3; level++)
                {
                    for (int j = 0; j < BlockSize; j += 2)
                        Pht(block, j, j + 1);
                    if (level < 2)
                        Permute(block, Shuffle);
                }
            }

            byte[] last = _subKeys[2 * Rounds];
            for (int j = 0; j < BlockSize; j++)
                block[j] = IsXorPosition(j) ? (byte)(block[j] ^ last[j]) : (byte)(block[j] + last[j]);
        }

        public void DecryptBlock(byte[] block)
        {
            byte[] last = _subKeys[2 * Rounds];
            for (int j = 0; j < BlockSize; j++)
                block[j] = IsXorPosition(j) ? (byte)(block[j] ^ last[j]) : (byte)(block[j] - last[j]);

            for (int r = Rounds - 1; r >= 0; r--)
            {
                for (int level = 0; level < 3; level++)
                {
                    if (level > 0)
                        Unpermute(block, Shuffle);
                    for (int j = 0; j < BlockSize; j += 2)
                        InversePht(block, j, j + 1);
                }

                byte[] k1 = _subKeys[2 * r];
                byte[] k2 = _subKeys[2 * r + 1];
                for (int j = 0; j < BlockSize; j++)
                {
                    if (IsXorPosition(j))
                        block[j] = (byte)(Log[(byte)(block[j] - k2[j])] ^ k1[j]);
                    else
                        block[j] = (byte)(Exp[block[j] ^ k2[j]] - k1[j]);
                }
            }
        }

        // Gathers the even positions, then the odd ones: the order the next PHT level pairs up.
        private static void Permute(byte[] block, int[] order)
        {
            var tmp = new byte[BlockSize];
            for (int j = 0; j < BlockSize; j++)
                tmp[j] = block[order[j]];
            Array.Copy(tmp, block, BlockSize);
        }

        private static void Unpermute(byte[] block, int[] order)
        {
            var tmp = new byte[BlockSize];
            for (int j = 0; j < BlockSize; j++)
                tmp[order[j]] = block[j];
            Array.Copy(tmp, block, BlockSize);
        }

        /// <summary>
        /// Encrypts the rest of <paramref name="input"/> into <paramref name="output"/>.
        /// </summary>
        public void EncryptStream(Stream input, Stream output)
        {
            var chain = new byte[BlockSize];
            var block = new byte[BlockSize];
            bool done = false;
            while (!done)
            {
                int n = ReadBlock(input, block);
                if (n < BlockSize)
                {
                    // PKCS#7: the last block is always padded, with a full block when needed.
                    byte pad = (byte)(BlockSize - n);
                    for (int j = n; j < BlockSize; j++)
                        block[j] = pad;
                    done = true;
                }
                for (int j = 0; j < BlockSize; j++)
                    block[j] ^= chain[j];
                EncryptBlock(block);
                output.Write(block, 0, BlockSize);
                Array.Copy(block, chain, BlockSize);
            }
        }

        /// <summary>
        /// Decrypts what <see cref="EncryptStream"/> wrote.
        /// </summary>
        public void DecryptStream(Stream input, Stream output)
        {
            var chain = new byte[BlockSize];
            var block = new byte[BlockSize];
            var cipher = new byte[BlockSize];
            byte[] pending = null;
            int n;
            while ((n = ReadBlock(input, block)) > 0)
            {
                if (n < BlockSize)
                    throw new InvalidDataException("Dados cifrados incompletos.");
                if (pending != null)
                    output.Write(pending, 0, BlockSize);
                Array.Copy(block, cipher, BlockSize);
                DecryptBlock(block);
                for (int j = 0; j < BlockSize; j++)
                    block[j] ^= chain[j];
                Array.Copy(cipher, chain, BlockSize);
                pending = (byte[])block.Clone();
            }
            if (pending == null)
                throw new InvalidDataException("Dados cifrados vazios.");
            int pad = pending[BlockSize - 1];
            if (pad < 1 || pad > BlockSize)
                throw new InvalidDataException("Preenchimento inválido.");
            for (int j = BlockSize - pad; j < BlockSize; j++)
                if (pending[j] != pad)
                    throw new InvalidDataException("Preenchimento inválido.");
            output.Write(pending, 0, BlockSize - pad);
        }

        private static int ReadBlock(Stream input, byte[] block)
        {
            int total = 0;
            while (total < BlockSize)
            {
                int n = input.Read(block, total, BlockSize - total);
                if (n <= 0)
                    break;
                total += n;
            }
            return total;
        }
    }
}
