// A stand-in for Bematech's MP-2032 wrapper (static calls into the vendor's MP2032.DLL, a Windows
// receipt-printer driver that is not served). Devices are not rebuilt: no port opens, so every
// call answers 0, the driver's failure code (1 is success), and nothing is printed.
namespace Exemplo_MP2032_NãoFiscal
{
    public static class MP2032
    {
        private const int Failure = 0;

        public static int ConfiguraModeloImpressora(int modelo) => Failure;

        public static int IniciaPorta(string porta) => Failure;

        public static int FechaPorta() => Failure;

        public static int BematechTX(string comando) => Failure;

        public static int FormataTX(string texto, int tipoLetra, int italico, int sublinhado, int expandido, int enfatizado) => Failure;

        public static int AcionaGuilhotina(int modo) => Failure;
    }
}
