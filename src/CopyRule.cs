namespace JcControl
{
    public enum CopyRule
    {
        AutoRename,
        Replace,
        Skip
    }
}
