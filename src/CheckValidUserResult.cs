namespace JcControl
{
    /// <summary>
    /// Answer of the online licence check (UpdateDetector.dll CheckValidUserProc).
    /// </summary>
    public enum CheckValidUserResult
    {
        Valid,
        Invalid,
        Refund,
        NetworkError,
        UnknownError
    }
}
