namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// How a person identified at an access device, as PersonAccessUtil reads
    /// ACCESS_CONTROL_INPUT_TYPE: 1 is biometry, which a person set to "Somente Biometria" needs.
    /// </summary>
    public enum EnumAccessControlInputType
    {
        Keyboard = 0,
        Biometry = 1
    }
}
