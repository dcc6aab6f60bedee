namespace Obsavio.Cryptography
{
    /// <summary>
    /// An RSA key pair, with its halves as serializable RSA keys.
    /// </summary>
    internal interface IRsaKeyPair : IAsymmetricEncryptionKeyContainer<RsaPublicKey, RsaPrivateKey>
    {
    }
}
