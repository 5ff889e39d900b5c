using MesajPaneli.Business;
using MesajPaneli.Models;
using MesajPaneli.Models.JsonPostModels;
using System;
using System.Linq;

namespace MesajPaneliConsoleApp
{
    public class Report
    {
        /// <summary>
        /// Tüm Raporlar listeleme , belirtilen ref numarasına göre de alma işlemi bulunmaktadır.
        /// </summary>
        public static void DoPost()
        {
            SmsData data = new SmsData();
            data.user = new UserInfo("apihash");
            Console.Write("Lütfen referans numarasını girin. (0 veya ref no): ");
            string no = Console.ReadLine();

            // An empty line or text that is not a number gives zero, so all reports are listed.
            int.TryParse(no, out int refno);
            data.refno = refno;
            // Start and end are sent as fixed date-time strings in "yyyy-MM-dd HH:mm:ss" form, so
            // the report window stays the same whatever date the program runs.
            data.tarih.basla = "2024-01-01 00:00:00";
            data.tarih.bitis = "2024-01-31 23:59:00";
            data.limit = 0;

            ReturnValue _return = data.DoPost("https://api.mesajpaneli.com/json_api/report/", true);
            // A failed request prints the error; else the branch tests refno as sent, so zero
            // means a list in refList and any other number means one record in refData.
            if (!_return.status)
            {
                Console.WriteLine(_return.error);
            }
            else if (data.refno == 0)
            {
                int i = 0;
                foreach (MesajPaneli.Models.JsonReturnModels.RefList ref_ in _return.refList)
                {
                    i++;
                    Console.WriteLine("------------ Satır ------------: " + i.ToString());
                    Console.WriteLine("Ref ID: " + ref_.id.ToString());
                    Console.WriteLine("Mesaj: " + ref_.mesaj);
                    Console.WriteLine("Tarih: " + ref_.tarih);
                    Console.WriteLine("Durum: " + ref_.durum);
                    Console.WriteLine("Başlık: " + ref_.baslik);
                    Console.WriteLine("Adet: " + ref_.adet.ToString());
                }

            }
            else
            {
                Console.WriteLine("Ref ID: " + _return.refData.id);
                Console.WriteLine("Mesaj: " + _return.refData.mesaj);
                Console.WriteLine("Tarih: " + _return.refData.tarih);
                Console.WriteLine("Başlık: " + _return.refData.baslik);
                Console.WriteLine("Adet: " + _return.refData.adet);
                Console.WriteLine("Düşülen Kredi: " + _return.refData.dusulen_kredi);
                // An id of 0 is treated as no detail record, and the per-status number lists are
                // read only when the id is non-zero.
                if (_return.refData.id != 0)
                {
                    // The three counts come from the same lists printed below, so each count
                    // matches the number of lines in its section.
                    Console.WriteLine("Gönderilmiş Adet: " + _return.refData.numaralar.gonderilmis.Count());
                    Console.WriteLine("Bekleyen Adet: " + _return.refData.numaralar.bekleyen.Count());
                    Console.WriteLine("Hatalı Adet: " + _return.refData.numaralar.hata.Count());
                    Console.WriteLine("----- İletilmiş Numaralar -----: ");
                    foreach (String str in _return.refData.numaralar.gonderilmis)
                    {
                        Console.WriteLine(str);
                    }
                    Console.WriteLine("----- Bekleyen Numaralar -----: ");
                    foreach (String str in _return.refData.numaralar.bekleyen)
                    {
                        Console.WriteLine(str);
                    }
                    Console.WriteLine("----- Hatalı Numaralar -----: ");
                    foreach (String str in _return.refData.numaralar.hata)
                    {
                        Console.WriteLine(str);
                    }
                }
                else
                {
                    Console.WriteLine("Detay bilgisi okunamadı.");
                }
            }
            Console.ReadLine();
        }
    }
}
