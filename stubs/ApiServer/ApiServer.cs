// Stands in for the SMS API server that the samples in src/ call. It keeps the accounts of
// data.json in memory with their credits, sends, refunds and blacklists, and speaks the API's
// form field "data" (base64 of UTF-8 JSON) both ways.
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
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

        public void Stop()
        {
            listener.Close();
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
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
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
            switch (path)
            {
                case "login/":
                    return Ok("userData", user);
            }
            return Error("Bilinmeyen işlem.");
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
