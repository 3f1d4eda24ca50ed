namespace JcControl
{
    /// <summary>
    /// The program's identity, shared by the licensing, update, about and crash-report parts.
    /// </summary>
    public class JcConfig
    {
        private string _company;
        private string _product;
        private string _version;
        private string _email;
        private string _briefProduct;
        private string _language;

        public string Company
        {
            get { return _company; }
            set { _company = value; }
        }

        public string Product
        {
            get { return _product; }
            set { _product = value; }
        }

        /// <summary>
        /// Compared with System.Version by the update check, so it takes the form 1.2.3.
        /// </summary>
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        /// <summary>
        /// Short product name used for the update service and the packed log file.
        /// </summary>
        public string BriefProduct
        {
            get { return _briefProduct; }
            set { _briefProduct = value; }
        }

        public string Language
        {
            get { return _language; }
            set { _language = value; }
        }
    }
}
