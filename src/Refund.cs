/*
 * Asks for a refund of one sent message by its reference number and prints the amount and type
 * that come back, or the error text when status is false.
 */
using MesajPaneli.Business;
using MesajPaneli.Models;
using MesajPaneli.Models.JsonPostModels;
using System;

namespace MesajPaneliConsoleApp
{
    internal class Refund
    {
        /// <summary>
        /// Hatalı gönderilen mesajların iadesi.
        /// </summary>
        public static void DoPost()
        {
            SmsData data = new SmsData();
            data.user = new UserInfo("apihash");
            // The reference number is fixed, so every call posts the same refund request.
            data.refno = 123456789;
            ReturnValue _return = data.DoPost("https://api.mesajpaneli.com/json_api/refund/", true);
            if (_return.status)
            {
                Console.WriteLine(_return.refundData.amount);
                Console.WriteLine(_return.refundData.type);
            }
            else
            {
                Console.WriteLine(_return.error);
            }
            Console.ReadLine();
        }
    }
}
