/*
 * AES-GCM contract. Encryption takes either a GcmDecryptedData or raw bytes with an optional
 * public payload, which defaults to null.
 */
namespace Obsavio.Cryptography
{
    internal interface IAesGcmCryptoProvider : ICryptoProvider
    {
        GcmEncryptedData Encrypt(GcmDecryptedData vaultObject);
        GcmEncryptedData Encrypt(byte[] data, byte[] publicPayload = null);

        GcmDecryptedData Decrypt(GcmEncryptedData data);
    }
}
