/*
 * AES-ECB contract that works on raw byte arrays in both directions.
 */
namespace Obsavio.Cryptography
{
    internal interface IAesEcbCryptoProvider : ICryptoProvider
    {
        byte[] Encrypt(byte[] vaultObject);

        byte[] Decrypt(byte[] data);
    }
}
