/*
 * AES-CBC contract: plaintext bytes go in and come back as EncryptedData, and the reverse.
 */
namespace Obsavio.Cryptography
{
    internal interface IAesCbcCryptoProvider : ICryptoProvider
    {
        EncryptedData Encrypt(byte[] vaultObject);

        byte[] Decrypt(EncryptedData data);
    }
}
