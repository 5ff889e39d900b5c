// Stands in for the SMS API server that the samples in src/ call. It keeps the accounts of
// data.json in memory with their credits, sends, refunds and blacklists, and speaks the API's
// form field "data" (base64 of UTF-8 JSON) both ways.
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

namespace ApiServer
{
    public class ApiServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly JObject accounts = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));

        public ApiServer(string prefix)
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/json_api/";
            new ApiServer(prefix);
            Console.WriteLine("Listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string form = new StreamReader(context.Request.InputStream).ReadToEnd();
                JObject request = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(HttpUtility.ParseQueryString(form)["data"])));
                string path = context.Request.Url.AbsolutePath;
                JObject reply = Handle(path.Substring(path.IndexOf("json_api/") + "json_api/".Length), request);
                byte[] body = Encoding.UTF8.GetBytes(Convert.ToBase64String(Encoding.UTF8.GetBytes(reply.ToString())));
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private JObject Handle(string path, JObject request)
        {
            if (!(accounts[(string)request["user"]?["hash"] ?? ""] is JObject account))
            {
                return Error("Geçersiz API anahtarı.");
            }
            JObject user = (JObject)account["userData"];
            JArray sends = (JArray)account["sends"];
            JArray blacklist = (JArray)account["blacklist"];
            if (path.StartsWith("blacklist/"))
            {
                string[] numbers = ((string)request["numbers"] ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                if (numbers.Length == 0)
                {
                    return Error("Numara girilmedi.");
                }
                string[] listed = numbers.Where(n => blacklist.Any(b => (string)b == n)).ToArray();
                switch (path)
                {
                    case "blacklist/add":
                        foreach (string number in numbers.Except(listed).Distinct())
                        {
                            blacklist.Add(number);
                        }
                        return Ok();
                    case "blacklist/remove":
                        foreach (JToken number in blacklist.Where(b => numbers.Contains((string)b)).ToList())
                        {
                            number.Remove();
                        }
                        return Ok();
                    case "blacklist/query":
                        JObject reply = Ok();
                        if ((bool?)request["blacklist"] == true)
                        {
                            reply["blacklist"] = string.Join(",", listed);
                        }
                        if ((bool?)request["whitelist"] == true)
                        {
                            reply["whitelist"] = string.Join(",", numbers.Except(listed));
                        }
                        return reply;
                }
            }
            JObject send = sends.FirstOrDefault(s => (int)s["id"] == ((int?)request["refno"] ?? 0)) as JObject;
            switch (path)
            {
                case "login/":
                    return Ok("userData", user);
                case "":
                    return Send(request, user, sends, blacklist);
                case "report/" when (int?)request["refno"] == 0:
                    string basla = (string)request["tarih"]?["basla"] ?? "";
                    string bitis = (string)request["tarih"]?["bitis"] ?? "";
                    var found = sends.Where(s => string.CompareOrdinal((string)s["tarih"], basla) >= 0 && string.CompareOrdinal((string)s["tarih"], bitis) <= 0);
                    int limit = (int?)request["limit"] ?? 0;
                    return Ok("refList", new JArray((limit > 0 ? found.Take(limit) : found).Select(s => new JObject
                    {
                        ["id"] = s["id"],
                        ["mesaj"] = s["mesaj"],
                        ["tarih"] = s["tarih"],
                        ["durum"] = s["numaralar"]["bekleyen"].Any() ? "Bekliyor" : "Tamamlandı",
                        ["baslik"] = s["baslik"],
                        ["adet"] = s["adet"]
                    })));
                case "report/":
                    return send == null ? Error("Rapor bulunamadı.") : Ok("refData", send);
                case "refund/":
                    if (send == null || send["iade_edildi"] != null)
                    {
                        return Error(send == null ? "Rapor bulunamadı." : "Bu gönderim için iade yapıldı.");
                    }
                    send["iade_edildi"] = true;
                    user["orjinli"] = (int)user["orjinli"] + (int)send["hata_kredi"];
                    return Ok("refundData", new JObject { ["amount"] = send["hata_kredi"], ["type"] = "orjinli" });
            }
            return Error("Bilinmeyen işlem.");
        }

        /// <summary>
        /// Charges one credit a number for each started 160 characters of its message; numbers
        /// that are not 10 digits or are blacklisted fail, and their cost is kept for a refund.
        /// </summary>
        private static JObject Send(JObject request, JObject user, JArray sends, JArray blacklist)
        {
            if (!user["basliklar"].Any(b => (string)b == (string)request["msgBaslik"]))
            {
                return Error("Başlık tanımlı değil.");
            }
            if (!(request["msgData"] is JArray messages) || messages.Count == 0)
            {
                return Error("Mesaj girilmedi.");
            }
            JArray sent = new JArray(), failed = new JArray();
            int amount = 0, failedAmount = 0;
            foreach (JToken message in messages)
            {
                int cost = (((string)message["msg"] ?? "").Length + 159) / 160;
                foreach (string number in message["tel"].Select(t => (string)t))
                {
                    bool fails = !Regex.IsMatch(number, "^[0-9]{10}$") || blacklist.Any(b => (string)b == number);
                    (fails ? failed : sent).Add(number);
                    amount += cost;
                    failedAmount += fails ? cost : 0;
                }
            }
            if (amount > (int)user["orjinli"])
            {
                return Error("Yetersiz kredi.");
            }
            user["orjinli"] = (int)user["orjinli"] - amount;
            int id = sends.Select(s => (int)s["id"]).DefaultIfEmpty(0).Max() + 1;
            sends.Add(new JObject
            {
                ["id"] = id,
                ["baslik"] = request["msgBaslik"],
                ["mesaj"] = messages[0]["msg"],
                ["tarih"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                ["adet"] = sent.Count + failed.Count,
                ["dusulen_kredi"] = amount,
                ["hata_kredi"] = failedAmount,
                ["numaralar"] = new JObject { ["gonderilmis"] = sent, ["bekleyen"] = new JArray(), ["hata"] = failed }
            });
            JObject reply = Ok("ref", id);
            reply["amount"] = amount;
            reply["type"] = "orjinli";
            reply["credits"] = user["orjinli"];
            return reply;
        }

        private static JObject Ok(string name = null, JToken value = null)
        {
            JObject reply = new JObject { ["status"] = true };
            if (name != null)
            {
                reply[name] = value;
            }
            return reply;
        }

        private static JObject Error(string error)
        {
            return new JObject { ["status"] = false, ["error"] = error };
        }
    }
}
