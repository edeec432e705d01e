/*
 * Exposes the native TCA.dll to managed code as integer enums, integer message codes and static
 * P/Invoke entry points. The class holds no managed state, so each call goes straight to the
 * native library. The DLL is loaded on the first call to any entry point, and a missing DLL
 * surfaces as a DllNotFoundException at that call. Most entry points return a bool success value,
 * while MemoriaLivre and TesteDLL return an int.
 */
using Caldazo.Academy.Lib.Util;
using System;
using System.Runtime.InteropServices;

namespace Caldazo.AccessControl.Providers.Cqs
{
    public class Tca
    {
        /// <summary>
        /// Values start at 1, so a zero-initialised field of this type matches no named mode.
        /// </summary>
        public enum EnumOperationMode : int
        {
            Bidirectional = 1,
            EnterMode = 2,
            ExitMode = 3
        }

        /// <summary>
        /// Values start at 0, so the default value of a Flags field is Enter.
        /// </summary>
        public enum Flags : int
        {
            Enter = 0,
            Exit = 1,
            EnterWithoutCard = 2,
            ExitWithoutCard = 3,
        }

        /// <summary>
        /// Each value is the COM number minus one, for example COM3 maps to 2. The int base lets a
        /// member be cast straight to an int port argument.
        /// </summary>
        public enum Ports : int
        {
            COM1 = 0,
            COM2 = 1,
            COM3 = 2,
            COM4 = 3,
            COM5 = 4,
            COM6 = 5,
            COM7 = 6,
            COM8 = 7,
            COM9 = 8,
            COM10 = 9,
            COM11 = 10,
            COM12 = 11
        }

        /// <summary>
        /// The message codes are plain int constants rather than an enum, so they compare directly
        /// with raw values. They are not contiguous; for example, 0x3A to 0x42 have no constant.
        /// </summary>
        public const int MsgConfiguracao = 0X0030;
        public const int MsgInicializacao = 0X0031;
        public const int MsgPolling = 0X0032;
        public const int MsgSolicitadados = 0X0033;
        public const int MsgAcionasolenoide = 0X0034;
        public const int MsgLiberasolenoide = 0X0035;
        public const int MsgTravasolenoide = 0X0036;
        public const int MsgAcessonegado = 0X0037;
        public const int MsgComandarele = 0X0038;
        public const int MsgDatahora = 0X0039;
        public const int MsgLebuffer = 0X0043;
        public const int MsgProgramasirene = 0X0044;
        public const int MsgProgramabloqueio = 0X0045;
        public const int MsgMemorialivre = 0X0046;
        public const int MsgConfigmestre = 0X0047;
        public const int MsgConfigmsgeeprom = 0X0048;
        public const int MsgConfirmarecebimento = 0X0049;
        public const int MsgEnvialista = 0X0051;
        public const int MsgZeralista = 0X0052;
        public const int MsgEnviatabelahorario = 0X0053;
        public const int MsgMostramensagem = 0X0056;
        public const int MsgInicializabuffer = 0X0060;

        /// <summary>
        /// Each declaration uses the default calling convention and ANSI character set. Each bool
        /// return is marshaled as a 4-byte Win32 BOOL, so any nonzero native result reads as true.
        /// </summary>
        [DllImport("TCA.dll")]
        public static extern bool InicializaComunicacao(int portacom);

        [DllImport("TCA.dll")]
        public static extern bool EncerraComunicacao();

        [DllImport("TCA.dll")]
        public static extern bool ConfiguraRelogio(int relogio, int leitor, int barras, int digitos, int teclado, int passagem,
           int tipolista, int tamanholista, int comurna);

        /// <summary>
        /// The message is passed as a null-terminated ANSI string, which holds only for the
        /// duration of the call.
        /// </summary>
        [DllImport("TCA.dll")]
        public static extern bool AcionaSolenoide(int catraca, int qualsolenoide, int tempo,
            [MarshalAs(UnmanagedType.LPStr)]string mensagem);

        [DllImport("TCA.dll")]
        public static extern bool LiberaSolenoide(int catraca, int qualsolenoide);

        [DllImport("TCA.dll")]
        public static extern bool TravaSolenoide(int catraca, int qualsolenoide);

        [DllImport("TCA.dll")]
        public static extern bool AcessoNegado(int catraca, [MarshalAs(UnmanagedType.LPStr)]string mensagem);

        [DllImport("TCA.dll")]
        public static extern bool AcionaRele(int catraca, int tipoacionamento, int tempo);

        [DllImport("TCA.dll")]
        public static extern bool AcertaDataHora(int relogio, int dia, int mes, int ano, int hora, int minuto, int segundo);

        [DllImport("TCA.dll")]
        public static extern bool ProgramaSirene(int relogio, int horario, int hora, int minuto);

        [DllImport("TCA.dll")]
        public static extern bool ProgramaBloqueio(int relogio, int faixa, int horai, int minutoi, int horaf, int minutof);

        /// <summary>
        /// The two out strings receive text produced on the native side, and the managed caller
        /// supplies no buffer for them.
        /// </summary>
        [DllImport("TCA.dll")]
        public static extern bool ProgramaCartaoSenhaMestre(int relogio, out string cartao, out string senha);

        [DllImport("TCA.dll")]
        public static extern bool ProgramaMensagemEEprom(int relogio, int numero, [MarshalAs(UnmanagedType.LPStr)]string mensagem);

        [DllImport("TCA.dll")]
        public static extern bool InicializacaoRelogio(int relogio, out string dados);

        /// <summary>
        /// Under the default ANSI character set, the out char is marshaled as a single byte.
        /// </summary>
        [DllImport("TCA.dll")]
        public static extern bool Polling(int relogio, out char dados);

        /// <summary>
        /// The caller owns pDados. It must point to unmanaged memory large enough for what the
        /// native side writes, and the caller frees it after the call.
        /// </summary>
        [DllImport("TCA.dll")]
        public static extern bool LeBuffer(int relogio, int posicao, IntPtr pDados);

        [DllImport("TCA.dll")]
        public static extern bool InicializaBuffer(int relogio);

        /// <summary>
        /// The array is passed as a pointer with no length, so the caller must size it beforehand
        /// for the data the native side writes.
        /// </summary>
        [DllImport("TCA.dll")]
        public static extern bool SolicitaDados(int relogio, byte[] data);

        [DllImport("TCA.dll")]
        public static extern int MemoriaLivre(int relogio);

        [DllImport("TCA.dll")]
        public static extern bool ConfirmaRecebimento(int relogio, int statusrec);

        /// <summary>
        /// numtabela and tipo are chars, each marshaled as one ANSI byte under the default
        /// character set.
        /// </summary>
        [DllImport("TCA.dll")]
        public static extern bool EnviaLista(int relogio, out string cartao, char numtabela, char tipo, int posicao);

        /// <summary>
        /// The eight hour values are passed as separate int parameters rather than as an array.
        /// </summary>
        [DllImport("TCA.dll")]
        public static extern bool ProgramaTabelaHorario(int relogio, int numero, int diasemana, int hora1,
            int hora2, int hora3, int hora4, int hora5, int hora6, int hora7, int hora8);

        [DllImport("TCA.dll")]
        public static extern int TesteDLL(int catraca);

        [DllImport("TCA.dll")]
        public static extern bool MostraMensagem(int catraca, [MarshalAs(UnmanagedType.LPStr)]string mensagem);
    }
}
