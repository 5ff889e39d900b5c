/*
 * xUnit builds a new SampleTests for each test, so each test gets its own server loaded from
 * data.json, and credits, sends and blacklist changes do not carry over. Run drives one console
 * sample and returns its printed lines, which the tests check by position.
 */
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
    public class SampleTests
    {
        public SampleTests()
        {
            // Port 0 makes the system pick a free port; the probe is stopped so HttpListener can
            // bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string prefix = "http://127.0.0.1:" + port + "/json_api/";
            // The instance is not kept; its background thread keeps serving for the rest of the
            // run.
            new ApiServer.ApiServer(prefix);
            Environment.SetEnvironmentVariable("SMS_API_URL", prefix);
        }

        private static string[] Run(Action sample, string input = "")
        {
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new StringReader(input));
            sample();
            // Output ending in a newline gives a final "" element, which is why several expected
            // arrays end with "".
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
            // The host here is never contacted; SMS_API_URL replaces everything up to json_api/.
            ReturnValue reply = data.DoPost("https://api.example/json_api/login/", true);
            Assert.False(reply.status);
            Assert.Equal("Geçersiz API anahtarı.", reply.error);
        }

        [Fact]
        public void SendBulkRecordsItsNumbersAsSent()
        {
            string[] sent = Run(SendMessage.SendBulk);
            Assert.Equal(new[] { "True", "3", "orjinli", "997" }, sent[1..5]);
            string[] report = Run(Report.DoPost, sent[0]);
            Assert.Contains("Ref ID: " + sent[0], report[0]);
            Assert.Equal(new[] { "Gönderilmiş Adet: 3", "Bekleyen Adet: 0", "Hatalı Adet: 0", "----- İletilmiş Numaralar -----: ", "5551234567", "5323456789", "5412345678" },
                report[6..13]);
        }

        [Fact]
        public void SendParamRecordsANonNumberAsFailed()
        {
            string[] report = Run(Report.DoPost, Run(SendMessage.SendParam)[0]);
            Assert.Equal(new[] { "----- Hatalı Numaralar -----: ", "Alıcı No 1", "" }, report[^3..]);
        }

        [Fact]
        public void ReportListsTheWindowsSendsAndTheErrorForAnUnknownRef()
        {
            string[] list = Run(Report.DoPost, "0");
            Assert.Contains("Ref ID: 100001", list);
            Assert.Contains("Ref ID: 100002", list);
            Assert.DoesNotContain("Ref ID: 100003", list);
            Assert.DoesNotContain("Ref ID: 123456789", list);
            // An entered reference that matches no send gets the server's not-found error.
            Assert.EndsWith("Rapor bulunamadı.", Run(Report.DoPost, "42")[0]);
        }

        [Fact]
        public void RefundGivesBackFailedNumbersOnce()
        {
            // The second refund hits the same server's record of the first and is refused.
            Assert.Equal(new[] { "2", "orjinli" }, Run(Refund.DoPost)[..2]);
            Assert.Equal("Bu gönderim için iade yapıldı.", Run(Refund.DoPost)[0]);
        }

        [Fact]
        public void SendLowersTheCreditsThatLoginShows()
        {
            int amount = int.Parse(Run(SendMessage.SendParam)[2]);
            Assert.Equal((1000 - amount).ToString(), Run(Login.DoPost)[3]);
        }

        [Fact]
        public void BlacklistAddQueryAndRemove()
        {
            Assert.Equal("Numaralar (5551234567,5323456789) kara listeye eklendi.", Run(() => Blacklist.Add("5551234567,5323456789"))[0]);
            Assert.Equal(new[] { "5551234567", "----------- Kara Listede olmayan numaralar -----------", "5412345678" },
                Run(() => Blacklist.Query("5551234567,5412345678"))[1..4]);
            Run(() => Blacklist.Remove("5551234567"));
            // Once removed, the blacklisted line is empty and the number moves to the not-listed
            // section.
            Assert.Equal(new[] { "", "----------- Kara Listede olmayan numaralar -----------", "5551234567" },
                Run(() => Blacklist.Query("5551234567"))[1..4]);
        }

        [Fact]
        public void BlacklistAddOfNoNumberPrintsTheServersError()
        {
            Assert.Equal("Numara girilmedi.", Run(() => Blacklist.Add(""))[0]);
        }
    }
}
