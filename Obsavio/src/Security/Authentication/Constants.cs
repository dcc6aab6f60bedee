/*
 * Enums whose values line up with the Windows WinVerifyTrust settings for UI, union choice,
 * revocation, provider flags, state action and UI context, plus an allocation-method choice.
 */
namespace Obsavio.Security.Authentication
{
    enum RevocationCheckFlags
    {
        None = 0,
        WholeChain = 1
    }

    /// <summary>
    /// Members after File count up implicitly, so Catalog to Cert are 2 to 5. Inserting a member
    /// shifts every later value.
    /// </summary>
    enum UnionChoice
    {
        File = 1,
        Catalog,
        Blob,
        Signer,
        Cert
    }

    enum UiChoice
    {
        All = 1,
        NoUI,
        NoBad,
        NoGood
    }

    /// <summary>
    /// Powers of two, so members can be OR-ed together. 8 is unused, and the revocation options
    /// start at 16.
    /// </summary>
    enum TrustProviderFlags
    {
        UseIE4Trust = 1,
        NoIE4Chain = 2,
        NoPolicyUsage = 4,
        RevocationCheckNone = 16,
        RevocationCheckEndCert = 32,
        RevocationCheckChain = 64,
        RevocationCheckChainExcludeRoot = 128,
        Safer = 256,
        HashOnly = 512,
        UseDefaultOSVerCheck = 1024,
        LifetimeSigning = 2048
    }

    enum StateAction
    {
        Ignore = 0,
        Verify,
        Close,
        AutoCache,
        AutoCacheFlush
    }

    enum AllocMethod
    {
        HGlobal,
        CoTaskMem
    }

    enum UIContext
    {
        Execute,
        Install
    }
}
