/*
 * Contract for a biometric identifier that is sent a person id and exposes its provider name.
 */
namespace Caldazo.Academy.Lib.Interfaces
{
    public interface IBioIdentifier
    {
        void SendPersonId(long personId);
        string ProviderName { get; set; }
    }
}
