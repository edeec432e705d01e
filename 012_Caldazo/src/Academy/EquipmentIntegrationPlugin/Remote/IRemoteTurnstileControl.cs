/*
 * WCF duplex service contract through which a client drives turnstile providers remotely. Clients
 * use it to set state and messages, load, remove and update fingerprints, print, and forward
 * turnstile action events. The CallbackContract attribute binds it to
 * IRemoteTurnstileControlCallback, so the service can call back into the client over the same
 * channel. Every operation is one-way, so callers get no return value or fault, and any result has
 * to arrive through the callback.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Caldazo.Academy.Lib.Print;
using Caldazo.Academy.Lib.EnumsUtil;
using System.Collections;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile; 

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Remote
{
	[ServiceContract(CallbackContract = typeof(IRemoteTurnstileControlCallback))]
	public interface IRemoteTurnstileControl
	{
		[OperationContract(IsOneWay=true)]
		void SetState(long providerId, int situation);

		/// <summary>
		/// Extends SetState with an access error and a Hashtable of extra fields; the Hashtable's
		/// keys and values must be serializable for the call to cross the WCF boundary.
		/// </summary>
		[OperationContract(IsOneWay = true)]
		void SetState2(long providerId, int situation, EnumAccessError message, Hashtable specialFields);

		[OperationContract(IsOneWay=true)]
		void SetMessage(long providerId,string message);

		[OperationContract(IsOneWay=true)]
		void FingerPrintLoad(FingerPrint fingerPrint);
		
		[OperationContract(IsOneWay=true)]
		void FingerPrintRemove(FingerPrint fingerPrint);
		
		[OperationContract(IsOneWay = true)]
		void FingerPrintUpdate(FingerPrint fingerPrint);

		[OperationContract(IsOneWay = true)]
		void Print(List<PrintPart> printParts, string title, long providerId, string address);

		[OperationContract(IsOneWay = true)]
		void Close();

		[OperationContract(IsOneWay = true)]
		void KeepAlive();
		
		[OperationContract(IsOneWay = true)]
		void SetAddresses(string[] addresses);

		/// <summary>
		/// These five action methods match same-named one-way operations in the callback contract,
		/// so ActionArgs can travel in both directions.
		/// </summary>
		[OperationContract(IsOneWay = true)]
		void TurnstileHashActionPerformed(TurnstileManager.ActionArgs actionArgs);
		
		[OperationContract(IsOneWay = true)]
		void TurnstileTraceActionPerformed(TurnstileManager.ActionArgs actionArgs);
		
		[OperationContract(IsOneWay = true)]
		void TurnstileTranspassedPerformed(TurnstileManager.ActionArgs actionArgs);

		[OperationContract(IsOneWay = true)]
		void PersonUpdatedPerformed(TurnstileManager.ActionArgs actionArgs);

		[OperationContract(IsOneWay = true)]
		void ResultCommandPerformed(TurnstileManager.ActionArgs actionArgs);

	}
}
