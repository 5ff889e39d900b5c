using MesajPaneli.Business;
using MesajPaneli.Models;
using System;

namespace MesajPaneliConsoleApp
{
    /// <summary>
    /// Kara listeye (API anahtarınıza) zorunlu eklenen Numaralar , alıcı olan numara özellikleri.
    /// </summary>
    public class Blacklist
    {
        /// <summary>
        /// Erişim yetkilendirmesi için kullanılan API anahtarı.
        /// </summary>
        private const string ApiKey = "ApiAnahtarınız";

        /// <summary>
        /// var olan Kara liste 
        /// </summary>
        /// <param name="numbers">list , kara listeye eklenen her numara API anahtarınıza göre tüm bayilerin, tüm başlıkların Add ve Query numaralarda kullanılmaz.</param>
        public static void Query(string numbers)
        {
            // Both blacklist and whitelist are set to true so the reply splits the given numbers
            // into those on the list and those not on it.
            BlacklistData blacklistData = new BlacklistData
            {
                user = new MesajPaneli.Models.JsonPostModels.UserInfo(ApiKey),
                numbers = numbers,
                blacklist = true,
                whitelist = true
            };
            // Every call ends in Console.ReadLine, so each operation waits for Enter before
            // returning to the caller.
            ReturnValue _return = blacklistData.DoPost("https://api.mesajpaneli.com/json_api/blacklist/query", true);
            if (_return.status)
            {
                // On success the listed numbers come back in the blacklist field and the rest in
                // the whitelist field.
                Console.WriteLine("----------- Kara Listede olan numaralar -----------");
                Console.WriteLine(_return.blacklist);
                Console.WriteLine("----------- Kara Listede olmayan numaralar -----------");
                Console.WriteLine(_return.whitelist);
            }
            else
            {
                Console.WriteLine(_return.error);
            }
            Console.ReadLine();
        }

        /// <summary>
        /// Kara listeye numara(lar) ekler 
        /// </summary>
        /// <param name="numbers">list , kara listeye eklenen her numara API anahtarınıza göre tüm bayilerin, tüm başlıkların Add ve Query numaralarda kullanılmaz.</param>
        /// <remarks>MesajPaneli.Models.JsonPostModels.UserInfo"ApiKey" Erişim yetkilendirmesi  yapılmaktadır.</remarks>
        internal static void Add(string numbers)
        {
            // Add and Remove send only the key and the numbers, with no blacklist or whitelist
            // flags, unlike Query.
            BlacklistData blacklistData = new BlacklistData
            {
                user = new MesajPaneli.Models.JsonPostModels.UserInfo(ApiKey),
                numbers = numbers
            };
            ReturnValue _return = blacklistData.DoPost("https://api.mesajpaneli.com/json_api/blacklist/add", true);
            if (_return.status)
            {
                // The success text echoes the input string as given, not a list confirmed by the
                // server.
                Console.WriteLine("Numaralar (" + numbers + ") kara listeye eklendi.");
            }
            else
            {
                Console.WriteLine(_return.error);
            }
            Console.ReadLine();
        }

        /// <summary>
        /// Kara listedeki numara(lar)ı siler.
        /// Not: Erişim yetkilendirmesi  yapılmaktadır.
        /// </summary>
        /// <param name="numbers">list , kara listeye eklenen her numara API anahtarınıza göre tüm bayilerin, tüm başlıkların Add ve Query numaralarda kullanılmaz.</param>
        internal static void Remove(string numbers)
        {
            BlacklistData blacklistData = new BlacklistData
            {
                user = new MesajPaneli.Models.JsonPostModels.UserInfo(ApiKey),
                numbers = numbers
            };
            // Remove uses the same body as Add; only the endpoint path differs.
            ReturnValue _return = blacklistData.DoPost("https://api.mesajpaneli.com/json_api/blacklist/remove", true);
            if (_return.status)
            {
                Console.WriteLine("Numaralar (" + numbers + ") kara listeden kaldırıldı.");
            }
            else
            {
                Console.WriteLine(_return.error);
            }
            Console.ReadLine();
        }
    }
}
