/*
 * Serves a one-line version list on a free local port and checks that the detector asks only when
 * that list offers a newer version of its own product.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using JcControl;
using Xunit;

public class UpdateDetectorTests
{
    [Theory]
    [InlineData("JcUpd", "2.0.0", true)]
    [InlineData("JcUpd", "1.0.0", false)]
    [InlineData("JcUnknown", "2.0.0", false)]
    public void DetectorAsksOnlyForANewerVersionOfItsProduct(string product, string listed, bool asks)
    {
        string data = Path.GetTempFileName();
        File.WriteAllText(data, "JcUpd\tEnglish\t" + listed + "\tNew icons\thttp://127.0.0.1/download\n");
        // Binding port 0 picks a free port, and the listener is stopped so the server can take
        // that port.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        VersionServer server = new VersionServer(port, data);
        server.Start();
        try
        {
            JcUpdateDetector detector = new JcUpdateDetector();
            detector.Config = Ui.Config(product);
            detector.Delay = 0;
            detector.Url = "http://127.0.0.1:" + port + "/JcCheckVersion.asmx";

            // Wait pumps messages for five seconds so the detector's question can come up and be
            // recorded.
            var seen = Ui.Drive(() => { detector.Start(); Ui.Wait(5); });

            Assert.Equal(asks ? new[] { string.Format(JcLang.GetString("FormUpdateDetectorMessage"), listed) } : new string[0], seen);
        }
        finally
        {
            server.Stop();
        }
    }
}
