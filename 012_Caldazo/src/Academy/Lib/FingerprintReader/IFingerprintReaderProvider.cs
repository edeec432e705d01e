/*
 * Contract for a fingerprint reader provider that extends IFingerPrintCaptor. It adds a start and
 * stop lifecycle, entry and verification events, capture by code, per-print load, remove and
 * update, and a full reload.
 */
using Caldazo.Academy.Lib.Util;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.FingerprintReader
{
	public interface IFingerprintReaderProvider : IFingerPrintCaptor
	{
		event EventHandler OnFingerprintEntered;
		event EventHandler OnFingerprintVerification;
		long Id { get; set; }
		string HostName { get; set; }
		string ProviderData { get; set; }
		void Start();
		void Stop();
		List<FingerPrint> Capture(long code);
		bool Stopped { set; get; }
		/// <summary>
		/// Each of the load, remove and update methods takes a force flag; its effect is up to the
		/// implementation.
		/// </summary>
		void LoadFingerPrint(FingerPrint fingerPrint, bool force);
		void RemoveFingerPrint(FingerPrint fingerPrint, bool force);
		void UpdateFingerPrint(FingerPrint fingerPrint, bool force);
		void ReloadAllFingerPrints();
		
		DialogResult ShowConfigData();
	}
}
