namespace Obsavio.Cryptography
{
    /// <summary>
    /// Common base of the containers that hold key material.
    /// </summary>
    public interface IEncryptionKeyContainer
    {
    }
}
