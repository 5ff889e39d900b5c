using MesajPaneli.Models;
using MesajPaneli.Models.JsonPostModels;
using MesajPaneliConsoleApp;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace MesajPaneliConsoleApp.Tests
{
    /// <summary>
    /// Runs the samples against a fresh stand-in API server each test. One class, since the
    /// samples share Console and SMS_API_URL.
    /// </summary>
    public class SampleTests : IDisposable
    {
        private readonly ApiServer.ApiServer server;

        public SampleTests()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string prefix = "http://127.0.0.1:" + port + "/json_api/";
            server = new ApiServer.ApiServer(prefix);
            Environment.SetEnvironmentVariable("SMS_API_URL", prefix);
        }

        public void Dispose()
        {
            server.Stop();
        }

        private static string[] Run(Action sample, string input = "")
        {
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new StringReader(input));
            sample();
            return output.ToString().Split(Environment.NewLine);
        }

        [Fact]
        public void LoginPrintsTheAccountAndItsTitles()
        {
            Assert.Equal(new[] { "1", "Örnek Yazılım Ltd.", "1001", "1000", "0", "Ayşe Yılmaz", "----------- Başlıklar -----------", "BASLIK", "ORNEKLTD", "" },
                Run(Login.DoPost));
        }

        [Fact]
        public void UnknownKeyGetsTheServersError()
        {
            SmsData data = new SmsData { user = new UserInfo("yok") };
            ReturnValue reply = data.DoPost("https://api.example/json_api/login/", true);
            Assert.False(reply.status);
            Assert.Equal("Geçersiz API anahtarı.", reply.error);
        }
    }
}
