namespace JcControl
{
    public enum ColorStyle
    {
        Solid,
        Gradient
    }
}
