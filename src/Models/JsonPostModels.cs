namespace MesajPaneli.Models.JsonPostModels
{
    /// <summary>
    /// The API key that every request carries as user.hash.
    /// </summary>
    public class UserInfo
    {
        public string hash { get; set; }

        public UserInfo(string hash)
        {
            this.hash = hash;
        }
    }

    /// <summary>
    /// One message and the numbers it goes to; tel is given comma-separated.
    /// </summary>
    public class msgdata
    {
        public string[] tel { get; set; }
        public string msg { get; set; }

        public msgdata(string tel, string msg)
        {
            this.tel = tel.Split(',');
            this.msg = msg;
        }
    }

    /// <summary>
    /// Report window as "yyyy-MM-dd HH:mm:ss" strings.
    /// </summary>
    public class Tarih
    {
        public string basla { get; set; }
        public string bitis { get; set; }
    }
}
