namespace Obsavio.Cryptography
{
    /// <summary>
    /// Common base of every crypto provider; each provider is built around the key it was created with.
    /// </summary>
    internal interface ICryptoProvider
    {
    }
}
