/*
 * Symmetric key container that hands out the raw key bytes the factory's AES providers take.
 */
namespace Obsavio.Cryptography
{
    public interface ISymmetricEncryptionKeyContainer : IEncryptionKeyContainer
    {
        byte[] GetEncryptionKey();
    }
}
