/*
 * Declares interop structs and enums, each with a fixed GUID, so their layout and values can cross
 * a COM boundary. SRegistro nests STipoBilhete, which uses STipoNegado.
 */
using System;
using System.Runtime.InteropServices;

namespace Kernel7x
{
	#region Record_TLB_Definitions

	/// <summary>
	/// Sequential layout with Pack=4 fixes field order and caps alignment at 4 bytes, so reordering
	/// or retyping fields changes the marshalled layout.
	/// </summary>
	[Guid("E1731C39-51DA-40D8-9964-6AAFDFBCFA95"), StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=4)]
	public struct STipoBilhete
	{
		public short Saida;
		public short MasterLiberou;
		public SFonteEntrada FonteEntrada;
		public short FuncaoLiberou;
		public short AcessoNegado;
		public STipoNegado TipoNegado;
	}

	[Guid("A7E78993-9775-4698-8B8D-05A35015E013"), StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=4)]
	public struct SRegistro
	{
		/// <summary>
		/// Marshalled as a BSTR pointer rather than inline characters.
		/// </summary>
		[MarshalAs(UnmanagedType.BStr)]
		public string Matricula;
		public DateTime DataHora;
		public byte Funcao;
		public SFlagRegistro Flag;
		public byte NumeroRelogio;
		public STipoBilhete Tipo;
		public byte IDControlador;
		public byte IDSensor;
	}

	#endregion

	#region Enum_TLB_Definitions

	[Guid("FEE6ECE1-AEED-4B51-8D40-C0B6D1F5D44B")]
	public enum STipoNegado
	{
		ctnSenha = 0,
		ctnNivel = 1,
		ctnHorario = 2,
		ctnEmpresa = 3,
		ctnNenhum = 4,
	}

	[Guid("B947847F-D7EF-4985-AB97-C8F725E25A71")]
	public enum SStatusGiro
	{
		csgBloqueada = 0,
		csgLibEntrada = 1,
		csgLibSaida = 2,
		csgLibAmbosLados = 3,
		csgLibEntradaForever = 4,
		csgLibSaidaForever = 5,
		csgLibAmbosLadosForever = 6,
	}

	[Guid("E64CBD30-6895-4689-9246-2A200CF03FB7")]
	public enum SVelocidade
	{
		/// <summary>
		/// The stored value is an index, not the rate itself: cv57600 is 2.
		/// </summary>
		cv9600 = 0,
		cv19200 = 1,
		cv57600 = 2,
		cv115200 = 3,
	}

	[Guid("2ED9FDD8-BBD4-4894-AD9F-2E72C0927135")]
	public enum SMsgEstilo
	{
		/// <summary>
		/// Values are explicit and unordered, and the zero default is cmePersonalizada.
		/// </summary>
		cmeDesativada = 190,
		cmeMatricula = 189,
		cmeDataHora = 169,
		cmePersonalizada = 0,
		cmeSaudacao = 179,
	}

	#endregion
}
