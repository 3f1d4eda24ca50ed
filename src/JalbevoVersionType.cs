namespace JcControl
{
    /// <summary>
    /// How the program is sold: a full version that needs a registration code, or a trial.
    /// </summary>
    public enum JalbevoVersionType
    {
        FullVersion,
        TrialFromRegNow
    }
}
