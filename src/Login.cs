/*
 * Fetches the account details tied to an API key and prints them to the console. DoPost builds an
 * SmsData holding only a UserInfo, posts it to the login endpoint and then reads the returned
 * ReturnValue. On success it prints the userData fields and the header list. On failure it prints
 * only the error text.
 */
using MesajPaneli.Business;
using MesajPaneli.Models;
using MesajPaneli.Models.JsonPostModels;
using System;

namespace MesajPaneliConsoleApp
{
    internal class Login
    {
        /// <summary>
        /// API kullanıcısa ilişkilendirilen bilgilere erişimin yetkisini alma metodudur.
        /// <remarks>UserInfo"ApiKey" Erişim yetkilendirmesi  yapılmaktadır.</remarks>
        /// </summary>
        public static void DoPost()
        {
            SmsData data = new SmsData();
            data.user = new UserInfo("apihash");
            ReturnValue _return = data.DoPost("https://api.mesajpaneli.com/json_api/login/", true);
            if (_return.status)
            {
                Console.WriteLine(_return.userData.bayiid);
                Console.WriteLine(_return.userData.firma);
                Console.WriteLine(_return.userData.musteriid);
                Console.WriteLine(_return.userData.orjinli);
                Console.WriteLine(_return.userData.sistem_kredi);
                Console.WriteLine(_return.userData.yetkiliadsoyad);
                Console.WriteLine("----------- Başlıklar -----------");
                // Each entry in basliklar goes on its own line under the heading line, and an
                // empty list prints just that heading.
                foreach (String text in _return.userData.basliklar)
                {
                    Console.WriteLine(text);
                }
            }
            else
            {
                Console.WriteLine(_return.error);
            }
            // Blocks until Enter is pressed, so the printed output stays on screen in both
            // branches.
            Console.ReadLine();
        }
    }
}
