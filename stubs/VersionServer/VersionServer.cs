// Stand-in for the maker's version web service (JcCheckVersion.asmx), which cannot be had here:
// a small SOAP server on loopback that answers CheckVersion from a data file of lines
// "product<TAB>language<TAB>version<TAB>info<TAB>url". A product it does not know gets a SOAP fault.
// Start: mono VersionServer.exe <port> <data file>
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

public class VersionServer
{
    private const string ServiceNamespace = "http://www.dalsafen.com/";
    private readonly string _dataFile;
    private readonly HttpListener _listener = new HttpListener();

    public VersionServer(int port, string dataFile)
    {
        _dataFile = dataFile;
        _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
    }

    public static void Main(string[] args)
    {
        VersionServer server = new VersionServer(int.Parse(args[0]), args[1]);
        server.Start();
        Console.WriteLine("Version server listening on http://127.0.0.1:{0}/", args[0]);
        System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
    }

    public void Start()
    {
        _listener.Start();
        _listener.BeginGetContext(OnRequest, null);
    }

    public void Stop()
    {
        _listener.Close();
    }

    private void OnRequest(IAsyncResult ar)
    {
        HttpListenerContext context;
        try
        {
            context = _listener.EndGetContext(ar);
            _listener.BeginGetContext(OnRequest, null);
        }
        catch (ObjectDisposedException)
        {
            return;
        }
        catch (HttpListenerException)
        {
            return;
        }

        string body;
        try
        {
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
            ns.AddNamespace("v", ServiceNamespace);
            XmlNode call = request.SelectSingleNode("//v:CheckVersion", ns);
            string answer = Find(call.SelectSingleNode("v:briefProduct", ns).InnerText, call.SelectSingleNode("v:language", ns).InnerText);
            body = string.Format("<CheckVersionResponse xmlns=\"{0}\"><CheckVersionResult>{1}</CheckVersionResult></CheckVersionResponse>", ServiceNamespace, SecurityElement.Escape(answer));
            context.Response.StatusCode = 200;
        }
        catch (Exception e)
        {
            body = string.Format("<soap:Fault><faultcode>soap:Client</faultcode><faultstring>{0}</faultstring></soap:Fault>", SecurityElement.Escape(e.Message));
            context.Response.StatusCode = 500;
        }

        byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
        context.Response.ContentType = "text/xml; charset=utf-8";
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    /// <summary>
    /// The data file is read on every call, so an edit shows at once.
    /// </summary>
    private string Find(string product, string language)
    {
        foreach (string line in File.ReadAllLines(_dataFile))
        {
            string[] fields = line.Split('\t');
            if (fields.Length == 5 && fields[0] == product && fields[1] == language)
            {
                return string.Join("#", fields[2], fields[3], fields[4]);
            }
        }
        throw new ArgumentException(string.Format("Unknown product {0} ({1})", product, language));
    }
}
