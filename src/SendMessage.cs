/*
 * Sends SMS messages through the base json_api endpoint and prints the reference, status, amount,
 * type and credits that come back, or the error on failure. SendBulk and SendParam follow the same
 * steps: build a new SmsData with a UserInfo and a message header, add to msgData, post, and print
 * the result. Each method makes its own SmsData, so the two share no state and can be called in
 * either order.
 */
using MesajPaneli.Business;
using MesajPaneli.Models;
using MesajPaneli.Models.JsonPostModels;
using System;

namespace MesajPaneliConsoleApp
{
    /// <summary>
    /// Mesaj Gönderim API
    /// </summary>
    internal class SendMessage
    {
        public static void SendBulk()
        {
            SmsData data = new SmsData();
            data.user = new UserInfo("apihash");
            data.msgBaslik = "BASLIK";

            // Sık kullanılan : string dizisi -  Tüm tip ve gönderim şekilleri için dizi oluşturma örnekleri @Models.JsonPostModels.msgdata
            data.msgData.Add(new MesajPaneli.Models.JsonPostModels.msgdata("5551234567,5323456789,5412345678", "Toplu gönderim yapılacak mesaj metni."));

            // The whole request holds one msgdata entry whose first argument lists three numbers
            // separated by commas, all with the same text.
            ReturnValue _return = data.DoPost("https://api.mesajpaneli.com/json_api/", true);
            if (_return.status)
            {
                Console.WriteLine(_return.Ref);
                Console.WriteLine(_return.status);
                Console.WriteLine(_return.amount);
                Console.WriteLine(_return.type);
                Console.WriteLine(_return.credits);
            }
            else
            {
                Console.WriteLine(_return.error);
            }
            Console.ReadLine();
        }


        /// <summary>
        /// Differs from SendBulk only in the msgdata it adds; the post and the result printing are
        /// the same.
        /// </summary>
        public static void SendParam()
        {
            SmsData data = new SmsData();
            data.user = new UserInfo("apihash");
            data.msgBaslik = "BASLIK";
            // Here one entry pairs a single recipient string with its own message text.
            data.msgData.Add(new MesajPaneli.Models.JsonPostModels.msgdata("Alıcı No 1", "Mesaj 1"));
            ReturnValue _return = data.DoPost("https://api.mesajpaneli.com/json_api/", true);
            if (_return.status)
            {
                Console.WriteLine(_return.Ref);
                Console.WriteLine(_return.status);
                Console.WriteLine(_return.amount);
                Console.WriteLine(_return.type);
                Console.WriteLine(_return.credits);
            }
            else
            {
                Console.WriteLine(_return.error);
            }
            Console.ReadLine();
        }

    }
}
