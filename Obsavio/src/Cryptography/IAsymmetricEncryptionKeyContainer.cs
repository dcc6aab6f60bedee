/*
 * Key container generic over its public and private key types, which it hands out separately.
 */
namespace Obsavio.Cryptography
{
    internal interface IAsymmetricEncryptionKeyContainer<TPublic, TPrivate> : IEncryptionKeyContainer
    {
        TPublic GetPublicKey();

        TPrivate GetPrivateKey();
    }
}
