/*
 * Shapes of the objects nested in ReturnValue: userData, refundData, each entry of refList, and
 * refData. Json.NET fills them by matching JSON names to these property names, so a renamed
 * property is simply left at its default.
 */
using System.Collections.Generic;

namespace MesajPaneli.Models.JsonReturnModels
{
    public class UserData
    {
        public int bayiid { get; set; }
        public string firma { get; set; }
        public int musteriid { get; set; }
        public int orjinli { get; set; }
        public int sistem_kredi { get; set; }
        public string yetkiliadsoyad { get; set; }
        public List<string> basliklar { get; set; }
    }

    public class RefundData
    {
        public int amount { get; set; }
        public string type { get; set; }
    }

    public class RefList
    {
        public int id { get; set; }
        public string mesaj { get; set; }
        public string tarih { get; set; }
        public string durum { get; set; }
        public string baslik { get; set; }
        public int adet { get; set; }
    }

    public class RefData
    {
        public int id { get; set; }
        public string mesaj { get; set; }
        public string tarih { get; set; }
        public string baslik { get; set; }
        public int adet { get; set; }
        public int dusulen_kredi { get; set; }
        public Numaralar numaralar { get; set; }
    }

    /// <summary>
    /// Splits a send's numbers into three lists; a list the reply leaves out stays null rather than
    /// empty.
    /// </summary>
    public class Numaralar
    {
        public List<string> gonderilmis { get; set; }
        public List<string> bekleyen { get; set; }
        public List<string> hata { get; set; }
    }
}
