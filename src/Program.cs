/*
 * Starts the Windows Forms application by setting the culture, the server address and the sign-in,
 * and only then runs the main window. If any of these steps throws, the message is shown and the
 * program ends without opening FPrincipal.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Facilities.classes;
using WebserviceClients.Rest;

namespace ValdaRio
{
    public static class Program
    {
        /// <summary>
        /// Signs in with the server, user and password of App.config and opens the main window.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                Inicia(ConfigurationManager.AppSettings["UrlDoServidor"], ConfigurationManager.AppSettings["Usuario"], ConfigurationManager.AppSettings["Senha"]);
            }
            catch (Exception e)
            {
                // Returning here skips Application.Run, so a failed sign-in ends the program.
                MessageBox.Show(e.Message, "ValdaRio", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Application.Run(new FPrincipal());
        }

        /// <summary>
        /// Brazilian formats, the server address and the sign-in.
        /// </summary>
        public static void Inicia(string urlDoServidor, string usuario, string senha)
        {
            // The defaults affect only threads created later, so the next line also switches the
            // thread already running.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("pt-BR");
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureInfo.DefaultThreadCurrentCulture;
            // The server address is set before the sign-in call.
            RestClient.UrlBase = urlDoServidor;
            Login.Entra(usuario, senha);
        }
    }
}
