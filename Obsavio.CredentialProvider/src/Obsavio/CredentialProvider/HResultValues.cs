/*
 * HRESULT constants for the int-returning interop methods. Failure codes have the high bit set, so
 * unchecked casts keep them as negative ints.
 */
namespace Obsavio.CredentialProvider {
    public static class HResultValues {
        public const int S_OK = 0;
        public const int S_FALSE = 1;
        public const int E_NOTIMPL = unchecked((int)0x80004001);
        public const int E_FAIL = unchecked((int)0x80004005);
        public const int E_INVALIDARG = unchecked((int)0x80070057);
        public const int E_STATUS_LOGON_FAILURE = unchecked((int)0xC000006D);
    }
}
