namespace Obsavio.Grpc
{
    /// <summary>
    /// Values may be stored, so existing numbers must never be reused or renumbered.
    /// </summary>
    public enum ServiceRestartReason  //DON'T ADD VALUES OUT OF ORDER - it could cause issues with persisted values being outdated
    {
        ServiceFaulted = -1,
        NoReason = 0,
        KekDecryptFailed = 1,
    }
}
