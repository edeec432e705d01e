using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Interfaces;
using Caldazo.Academy.Lib.Print;
using Caldazo.Academy.Lib.UserNotification;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// The equipment layer as the screens use it (implemented by the equipment module's
    /// AllDevicesManager): turnstiles, fingerprint readers, keyboards and ticket printers.
    /// </summary>
    public interface IAllDevicesManager
    {
        /// <summary>
        /// Screens that subscribe to these events should remove their handlers before they close.
        /// </summary>
        event Devices.DelegateTicketUpdated OnTicketUpdated;
        event Devices.DelegateResultCommand OnResultCommand;

        void AddNotification(NotificationForm frmNotification);

        void FingerPrintLoad(FingerPrint fingerPrint);
        void FingerPrintRemove(FingerPrint fingerPrint);
        List<FingerPrint> FingerPrintCaptute(long code);

        Dictionary<long, string> GetFingerPrintReaders();
        Dictionary<long, string> GetTurnstiles();

        /// <summary>
        /// The parent control is passed so the implementation can place its UI over the calling
        /// screen.
        /// </summary>
        long GetPersonByBiometrics(Control parentControl, string provider = "");
        string SelectBioProvider();
        /// <summary>
        /// Every Register call here has a matching Unregister call that takes the same instance.
        /// </summary>
        void RegisterBioObserver(IBioIdentifier bioObserver);
        void UnregisterBioObserver(IBioIdentifier bioObserver);
        void RegisterKeyboardObserver(IKeyboardIdentifier keyboardIdentifier);
        void UnregisterKeyboardObserver(IKeyboardIdentifier keyboardIdentifier);

        void UnlockTurnstile(long turnstileId);
        /// <summary>
        /// This one is addressed by a provider id, unlike UnlockTurnstile, which takes a turnstile
        /// id.
        /// </summary>
        void SetTurnstileState(long providerId, TurnstileSituation situation, EnumAccessError message, Hashtable specialFields);

        /// <summary>
        /// The return type is nullable, so an implementation can report no column count and callers
        /// must handle null.
        /// </summary>
        int? GetPrinterColumns(string printerName);
        void Print(List<PrintPart> printParts, string title, string printerName);
    }
}
