namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// State of a turnstile or access device, written into ACCESS_TICKET.TICKET_SITUATION as an
    /// int: 3 is an access granted and 4 an access denied (Constants.TurnstileAccess).
    /// </summary>
    public enum TurnstileSituation
    {
        WaitAboutToPass = 0,
        Busy = 1,
        Transpassed = 2,
        Granted = 3,
        Denied = 4,
        Error = 5,
        ExclusiveGrantedPdv = 6,
        RecoverPictureCapture = 7,
        StartCaptureFace = 8,
        RemoveUserFace = 9,
        TransferUserFace = 10,
        RecoverFace = 11
    }
}
