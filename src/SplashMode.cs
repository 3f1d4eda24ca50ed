namespace JcControl
{
    public enum SplashMode
    {
        Splash,
        About
    }
}
