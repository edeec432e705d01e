/*
 * Callback contract the service uses to push events to a connected client: turnstile actions,
 * state and message changes, fingerprint reader updates and print requests. Every operation is
 * one-way, so the service does not wait on the client while delivering them.
 */
using Caldazo.Academy.Lib.FingerprintReader;
using System.ServiceModel;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile; 
namespace Caldazo.Academy.EquipmentIntegrationPlugin.Remote
{
	[ServiceContract]
	public interface IRemoteTurnstileControlCallback
	{
		[OperationContract(IsOneWay=true)]
		void TurnstileTraceActionPerformed(TurnstileManager.ActionArgs e);
		
		[OperationContract(IsOneWay=true)]
		void TurnstileTranspassedPerformed(TurnstileManager.ActionArgs e);       
		
		[OperationContract(IsOneWay=true)]
		void PersonUpdatedPerformed(TurnstileManager.ActionArgs e);
		
		[OperationContract(IsOneWay=true)]
		void ResultCommandPerformed(TurnstileManager.ActionArgs e);
		
		[OperationContract(IsOneWay=true)]
		void TurnstileHashActionPerformed(TurnstileManager.ActionArgs e);  
		
		[OperationContract(IsOneWay=true)]
		void FingerPrintReaderUpdate(FingerprintReaderManager.UpdateFingerPrintArgs e);
		
		/// <summary>
		/// TurnstileActionChangeState and TurnstileActionChangeMessage have no same-named
		/// counterparts in the service contract, unlike the five action callbacks above.
		/// </summary>
		[OperationContract(IsOneWay=true)]
		void TurnstileActionChangeState(TurnstileManager.ActionArgs e);
        
		[OperationContract(IsOneWay=true)]
		void TurnstileActionChangeMessage(TurnstileManager.ActionArgs e);

		[OperationContract(IsOneWay = true)]
		void Print(Lib.PrinterReader.PrinterManager.PrintArgs e);
	}
}
