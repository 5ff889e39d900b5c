using MesajPaneli.Business;
using MesajPaneli.Models.JsonPostModels;

namespace MesajPaneliConsoleApp
{
    internal class Program
    {

        /// <summary>
        /// Only the login sample runs; the other samples are called from here by adding their
        /// calls.
        /// </summary>
        private static void Main(string[] args)
        {
            #region LOGIN
            //Api anahtarınıza tanımlı hesap bilgileri.
            Login.DoPost(); //API kullanıcısa ilişkilendirilen bilgilere erişimin yetkisini alma metodudur.
            #endregion
        }
    }
}
