using MesajPaneli.Models;
using MesajPaneli.Models.JsonPostModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace MesajPaneli.Business
{
    /// <summary>
    /// A request to the API: the object is sent as JSON in the form field "data".
    /// </summary>
    public abstract class PostData
    {
        private const string ApiPath = "/json_api/";

        public UserInfo user { get; set; }

        /// <summary>
        /// Posts this object to url and reads the reply. With base64 both bodies are base64 of
        /// UTF-8 JSON, else plain JSON. SMS_API_URL, when set, takes the place of the URL's
        /// prefix up to json_api/.
        /// </summary>
        public ReturnValue DoPost(string url, bool base64)
        {
            string api = Environment.GetEnvironmentVariable("SMS_API_URL");
            if (!string.IsNullOrEmpty(api) && url.Contains(ApiPath))
            {
                url = api + url.Substring(url.IndexOf(ApiPath) + ApiPath.Length);
            }
            string json = JsonConvert.SerializeObject(this);
            string body = base64 ? Convert.ToBase64String(Encoding.UTF8.GetBytes(json)) : json;
            using (HttpClient client = new HttpClient())
            {
                FormUrlEncodedContent form = new FormUrlEncodedContent(new Dictionary<string, string> { { "data", body } });
                string reply = client.PostAsync(url, form).Result.Content.ReadAsStringAsync().Result;
                if (base64)
                {
                    reply = Encoding.UTF8.GetString(Convert.FromBase64String(reply));
                }
                return JsonConvert.DeserializeObject<ReturnValue>(reply);
            }
        }
    }
}
