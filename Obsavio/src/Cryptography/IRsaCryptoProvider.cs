/*
 * RSA contract for byte encryption and decryption, signing, and checking a signature against its
 * message bytes.
 */
namespace Obsavio.Cryptography
{
    internal interface IRsaCryptoProvider : ICryptoProvider
    {
        byte[] Encrypt(byte[] vaultObject);

        byte[] Decrypt(byte[] data);

        byte[] Sign(byte[] data);

        bool Verify(byte[] messageBytes, byte[] sigBytes);
    }
}
