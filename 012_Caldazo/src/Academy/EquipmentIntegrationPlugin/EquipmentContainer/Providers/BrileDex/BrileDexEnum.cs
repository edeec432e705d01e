/*
 * Defines the setting enums for one turnstile provider: gateway direction, allowed opening
 * direction, operation mode and how opening is triggered. Each member carries a Portuguese
 * Description attribute that can be used as a display label.
 */
using Caldazo.Academy.Lib.EnumsUtil;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.EquipmentContainer.Providers.BrileDex
{
	public enum EnumGateway
	{
		[System.ComponentModel.Description("Horário")]			Clockwise  = 0,  
		[System.ComponentModel.Description("Anti-Horário")]		Anticlockwise = 1 
	}
	public enum EnumOpenDirection
	{
		[System.ComponentModel.Description("Horário")]			Clockwise = 0,
		[System.ComponentModel.Description("Anti-Horário")]		Anticlockwise = 1,
		[System.ComponentModel.Description("Ambos")]			Both = 2 
	}
	public enum EnumOperationMode
	{
		[System.ComponentModel.Description("Bloqueada")]		Blocked = 0,
		[System.ComponentModel.Description("Entrada Aberta")]	EntranceOpen = 1,
		[System.ComponentModel.Description("Saída Aberta")]		ExitOpen = 2,
		/// <summary>
		/// BothOpen is 3, which is EntranceOpen (1) plus ExitOpen (2), though the enum is not
		/// marked Flags.
		/// </summary>
		[System.ComponentModel.Description("Entrada/Saida Aberta")]	BothOpen = 3
	}
	public enum EnumOpenTurnstileOption
	{
		[System.ComponentModel.Description("BlockId Next")]		FaceConected = 0,
		[System.ComponentModel.Description("Catraca independente")]
		Force = 1
	}
}
