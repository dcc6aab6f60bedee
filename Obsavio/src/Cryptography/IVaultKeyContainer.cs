namespace Obsavio.Cryptography
{
    /// <summary>
    /// The key material of a vault (see <see cref="VaultKey"/>).
    /// </summary>
    internal interface IVaultKeyContainer : IEncryptionKeyContainer
    {
    }
}
