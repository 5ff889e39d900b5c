using MesajPaneli.Business;
using MesajPaneli.Models.JsonPostModels;
using MesajPaneli.Models.JsonReturnModels;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace MesajPaneli.Models
{
    /// <summary>
    /// Body of the login, send, report and refund requests.
    /// </summary>
    public class SmsData : PostData
    {
        public string msgBaslik { get; set; }
        public List<msgdata> msgData { get; set; } = new List<msgdata>();
        public int refno { get; set; }
        public Tarih tarih { get; set; } = new Tarih();
        public int limit { get; set; }
    }

    /// <summary>
    /// Body of the blacklist requests; numbers is comma-separated.
    /// </summary>
    public class BlacklistData : PostData
    {
        public string numbers { get; set; }
        public bool blacklist { get; set; }
        public bool whitelist { get; set; }
    }

    /// <summary>
    /// The API's reply. refList starts empty and refData with id 0, so a reply without them reads
    /// as nothing found.
    /// </summary>
    public class ReturnValue
    {
        public bool status { get; set; }
        public string error { get; set; }
        public UserData userData { get; set; }
        public RefundData refundData { get; set; }
        public List<RefList> refList { get; set; } = new List<RefList>();
        public RefData refData { get; set; } = new RefData();
        [JsonProperty("ref")]
        public int Ref { get; set; }
        public int amount { get; set; }
        public string type { get; set; }
        public int credits { get; set; }
        public string blacklist { get; set; }
        public string whitelist { get; set; }
    }
}
