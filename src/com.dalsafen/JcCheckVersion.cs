using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace JcControl.com.dalsafen
{
    /// <summary>
    /// Client proxy of the version web service.
    /// </summary>
    [WebServiceBinding(Name = "JcCheckVersionSoap", Namespace = "http://www.dalsafen.com/")]
    public class JcCheckVersion : SoapHttpClientProtocol
    {
        public JcCheckVersion()
        {
            Url = "http://www.dalsafen.com/JcCheckVersion.asmx";
        }

        /// <summary>
        /// Returns the latest version of the product as "version#info#url".
        /// </summary>
        [SoapDocumentMethod("http://www.dalsafen.com/CheckVersion", RequestNamespace = "http://www.dalsafen.com/", ResponseNamespace = "http://www.dalsafen.com/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string CheckVersion(string briefProduct, string language)
        {
            object[] results = Invoke("CheckVersion", new object[] { briefProduct, language });
            return (string)results[0];
        }
    }
}
