using System.Resources;

namespace JcControl
{
    /// <summary>
    /// Texts of the dialogs, read from the JcLang string resource.
    /// </summary>
    public static class JcLang
    {
        private static ResourceManager _resourceManager = new ResourceManager("JcControl.JcLang", typeof(JcLang).Assembly);

        public static string GetString(string key)
        {
            return _resourceManager.GetString(key);
        }
    }
}
