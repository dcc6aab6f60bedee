using System.Runtime.Serialization;

namespace Obsavio.WCF.IPC
{
    /// <summary>
    /// Negative values are the removal kinds (Dropped, Deleted), and zero or above cover creation
    /// and changes, so the sign alone separates the two groups.
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = nameof(VaultObjectChangeType))]
    public enum VaultObjectChangeType
    {
        [EnumMember]
        Dropped = -2,

        [EnumMember]
        Deleted = -1,

        [EnumMember]
        Created = 0,

        [EnumMember]
        Updated = 1,

        [EnumMember]
        Shared = 2
    }

    /// <summary>
    /// Begin is 0 and the rest take implicit values in declaration order, so Success is 9 and
    /// CantDecryptWithCurrentEek, declared last, is 10. Inserting a member anywhere but the end
    /// renumbers every member after it.
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = nameof(PostRsaKeyState))]
    public enum PostRsaKeyState
    {
        [EnumMember]
        Begin = 0,

        [EnumMember]
        NoUserId,

        [EnumMember]
        HasVaultKeyNull,

        [EnumMember]
        ObsavioEncryptionKeyNull,

        [EnumMember]
        CantDecryptWithOldEek,

        [EnumMember]
        CouldntGetKekFromApi,

        [EnumMember]
        CouldntGenerateVaultKey,

        [EnumMember]
        PairCall,

        [EnumMember]
        CantFetchUserData,

        [EnumMember]
        Success,

        [EnumMember]
        CantDecryptWithCurrentEek
    }

    /// <summary>
    /// Contains any possible string/int value returned from the api.
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = nameof(ApiStatusCode))]
    public enum ApiStatusCode
    {
        #region General

        /// <summary>
        /// Non-negative codes are the non-failure outcomes: NoError is 0, and the others are
        /// grouped by tens, such as 11 and 12 for firmware and 41 and 42 for app updates.
        /// </summary>
        [EnumMember]
        NoError = 0,

        [EnumMember]
        NewFirmwareAvailable = 11,

        [EnumMember]
        FirmwareUpToDate = 12,

        [EnumMember]
        KeyActive = 21,

        [EnumMember]
        KeyFrozen = 22,

        [EnumMember]
        NeedCreds = 24,

        [EnumMember]
        NeedBackgroundPair = 25,

        [EnumMember]
        NoStoredCreds = 31,

        [EnumMember]
        AppUpdateAvailalbe = 41,

        [EnumMember]
        AppUpToDate = 42,
        #endregion

        #region Internal failures

        /// <summary>
        /// Failure codes are negative, and down to -91 each region owns one block of ten, so the
        /// category can be read from the tens digit: -13 falls in the -1x internal block and -42 in
        /// the -4x pairing block.
        /// </summary>
        [EnumMember]
        MysqlConnectionFailure = -11,

        [EnumMember]
        MysqlInternalFailure = -12,

        [EnumMember]
        MysqlDuplicateEntry = -13,
        #endregion

        #region Login
        [EnumMember]
        InvalidEmail = -21,

        [EnumMember]
        InvalidPassword = -22,

        [EnumMember]
        LoginFailed = -23,

        [EnumMember]
        UserNotLoggedIn = -24,

        [EnumMember]
        UnconfirmedAcct = -25,
        #endregion
        #region Register
        [EnumMember]
        EmailAsscoiatedWithDiffAcct = -31,

        [EnumMember]
        RegisterFailed = -32,

        [EnumMember]
        NotEnoughSecurityQs = -33,

        [EnumMember]
        ConfirmationIdExpired = -34,

        [EnumMember]
        InvalidDateFormat = -35,
        #endregion

        #region Pairing
        [EnumMember]
        InvalidSn = -41,

        [EnumMember]
        EkOwnedByDiffAcct = -42,
        #endregion

        #region API Server Failures
        [EnumMember]
        UnknownCommand = -61,

        [EnumMember]
        UnknownEk = -62,

        [EnumMember]
        InvalidRequest = -64,

        [EnumMember]
        UnknownLock = -65,

        [EnumMember]
        UnknownEmailConfirmationId = -66,

        [EnumMember]
        InvalidFirmwareVersion = -67,
        #endregion

        #region Security Q/A

        [EnumMember]
        WrongAnswer = -71,
        #endregion

        #region Lock/EK modifications
        [EnumMember]
        TooManyCooks = -81,

        [EnumMember]
        DuplicateLockId = -82,
        #endregion

        #region Vault

        [EnumMember]
        UnkownVaultAccount = -91,
        #endregion

        /// <summary>
        /// From -100 down, the codes no longer follow the blocks of ten: the PostKey Extension
        /// codes start at -200, and the PIN codes are -222 and -225.
        /// </summary>
        [EnumMember]
        NoResponseStatus = -100,

        #region PostKey Extension
        [EnumMember]
        NoLockId = -200,

        [EnumMember]
        CouldntPostRsaKey = -201,

        [EnumMember]
        CouldntFetchUserData = -202,
        #endregion

        [EnumMember]
        InvalidPin = -222,

        /// <summary>
        /// user tried to verify their 2FA PIN but one isn't set
        /// </summary>
        [EnumMember]
        NoPinSet = -225,

        #region HTTP Status Codes
        /// <summary>
        /// These are HTTP status numbers negated, 404 becoming -404 and 429 becoming -429, which
        /// keeps them clear of the positive success codes.
        /// </summary>
        [EnumMember]
        HttpError = -404,

        [EnumMember]
        TooManyRequests = -429
        #endregion
    }

    /// <summary>
    /// PairingStatus and OtaStatus use the same numbers for the same stages, from NoDongle at 0 to
    /// Interrupted at 4, but they are separate types and need a cast to convert between them.
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = nameof(PairingStatus))]
    internal enum PairingStatus
    {
        [EnumMember]
        NoDongle = 0,

        [EnumMember]
        NotStarted = 1,

        [EnumMember]
        InProgress = 2,

        [EnumMember]
        Completed = 3,

        [EnumMember]
        Interrupted = 4
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = nameof(BluetoothDeviceStatus))]
    internal enum BluetoothDeviceStatus
    {
        [EnumMember]
        Open = 0,

        [EnumMember]
        Closed = 1,

        [EnumMember]
        NotSupported = 2,

        [EnumMember]
        StoppedResponding = 3,

        [EnumMember]
        NotScanning = 4,

        [EnumMember]
        NoAdvertisementsReceived = 5,
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = nameof(OtaStatus))]
    internal enum OtaStatus
    {
        [EnumMember]
        NoDongle = 0,

        [EnumMember]
        NotStarted = 1,

        [EnumMember]
        InProgress = 2,

        [EnumMember]
        Complete = 3,

        [EnumMember]
        Interrupted = 4
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = nameof(BluetoothStatus))]
    internal enum BluetoothStatus
    {
        [EnumMember]
        NoError = 0,

        [EnumMember]
        NoHardware = 1
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = nameof(PairingKeyNameStatus))]
    internal enum PairingKeyNameStatus
    {
        [EnumMember]
        NoName = 0,

        [EnumMember]
        NoBluetooth = 1,

        [EnumMember]
        HasName = 2,

        [EnumMember]
        OwnedByAnotherAccount = 3
    }

    /// <summary>
    /// The values leave gaps, with 2 to 8 and 15 to 19 unused. CouldntPostRsaKey and
    /// CouldntFetchUserData share their names with ApiStatusCode members but not their numbers:
    /// they are 13 and 14 here and -201 and -202 there.
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = nameof(PairingAbortReason))]
    internal enum PairingAbortReason
    {
        [EnumMember]
        NoAbort = 0,

        [EnumMember]
        NoDongle = 1,

        [EnumMember]
        ApiError = 9,

        [EnumMember]
        EkOwnedByDifferentAccount = 10,
        
        [EnumMember]
        UnableToContactApi = 11,

	    [EnumMember]
        UnknownLock = 12,

        [EnumMember]
        CouldntPostRsaKey = 13,

        [EnumMember]
        CouldntFetchUserData = 14,

        [EnumMember]
        PrematureDisconnect = 20,

        [EnumMember]
        InvalidBluetoothResponseCode = 21,

        [EnumMember]
        EncryptionKeyMismatch = 22,

        [EnumMember]
        InvalidState = 23,

        [EnumMember]
        TookTooLong = 24,

        [EnumMember]
        InternalException = 25,

        [EnumMember]
        NoReferenceToPairingMode = 26,

        [EnumMember]
        PairPrimaryKeyFirst = 27,

        [EnumMember]
        UnableToConnect = 28,

        [EnumMember]
        AccessDenied = 29,

        [EnumMember]
        MissingCharacteristics = 30,

        [EnumMember]
        DuplicateCharacteristics = 31
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = nameof(UserDataFetchResult))]
    internal enum UserDataFetchResult
    {
        [EnumMember]
        NoError = 0,

        [EnumMember]
        KikiNull = 1,

        [EnumMember]
        NoVaultKey = 2,

        [EnumMember]
        FailedGetVaultKey = 3,

        [EnumMember]
        DecryptFailed = 4,

        [EnumMember]
        KekDecryptFailed = 5
    }

    /// <summary>
    /// The contract name is the literal SubscriptionDataFetchReslt rather than nameof, so the
    /// serialized type name differs from the C# name, and the peer must declare that same string.
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = "SubscriptionDataFetchReslt")]
    internal enum SubscriptionDataFetchResult
    {
        [EnumMember]
        NoError = 0,

        [EnumMember]
        UserWasNull = 1,

        [EnumMember]
        NoVaultKey = 2,

        [EnumMember]
        FailedGetSubscription = 3,

        [EnumMember]
        DecryptFailed = 4,

        [EnumMember]
        KekDecryptFailed = 5
    }

    /// <summary>
    /// Numbers do not follow declaration order. Begin is -1, ReadFobPubkey through FinalizePairing
    /// are 0 to 6, and the remaining members use 256 to 265. Sorting states by value therefore does
    /// not reproduce the listed sequence; for example, ReadSerialNumber (258) is declared before
    /// ReadFobPubkey (0).
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = nameof(PairingState))]
    internal enum PairingState
    {
        [EnumMember]
        Begin = -1,

        [EnumMember]
        PreventNewAccountPair = 262,

        [EnumMember]
        ValidateNewKeyPair = 263,

        [EnumMember]
        ReadSerialNumber = 258,

        [EnumMember]
        GenerateKeyName = 264,

        [EnumMember]
        RestoreKeyName = 265,

        [EnumMember]
        ReadFirmwareVersion = 259,

        [EnumMember]
        ReadFobPubkey = 0,

        [EnumMember]
        WriteLockPubkey = 1,

        [EnumMember]
        ReadFobSalt = 2,

        [EnumMember]
        StartKeyDerivation = 3,

        [EnumMember]
        VerifyKeyMatchFob = 4,

        /// <summary>
        /// MiddleOfVerifyFob is 256 and MiddleOfVerifyLock is 257, each declared right after
        /// VerifyKeyMatchFob (4) and VerifyKeyMatchLock (5) respectively.
        /// </summary>
        [EnumMember]
        MiddleOfVerifyFob = 256,

        [EnumMember]
        VerifyKeyMatchLock = 5,

        [EnumMember]
        MiddleOfVerifyLock = 257,

        [EnumMember]
        FinalizePairing = 6,

        [EnumMember]
        WroteSixToControlPoint = 260,

        [EnumMember]
        WroteSixToControlPoint2 = 261
    }
}
