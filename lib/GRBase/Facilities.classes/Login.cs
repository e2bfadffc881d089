/*
 * Keeps the signed-in session in static state. Entra posts the credentials, stores the session id
 * both here and on RestClient, and keeps the granted feature ids for PodeAcessar. Preferences are
 * a string dictionary read lazily from a JSON file named by the user id and rewritten whole on
 * every SetPreferencia. Because of that, Entra must run before preferences are used, or they are
 * read from and written to the file for user 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DataTransfer.DTO;
using Newtonsoft.Json;
using WebserviceClients.Rest;

namespace Facilities.classes
{
    /// <summary>
    /// Sessão do usuário conectado: identificação, permissões e preferências.
    /// </summary>
    public static class Login
    {
        /// <summary>
        /// Starts empty, so every PodeAcessar check is false until Entra has run.
        /// </summary>
        private static HashSet<int> funcionalidades = new HashSet<int>();
        private static Dictionary<string, string> preferencias;

        public static UsuarioDTO Usuario { get; private set; }
        public static int IdUsuario => Usuario?.Id ?? 0;
        public static string SessionId { get; private set; }

        /// <summary>
        /// Entra no sistema com o usuário e a senha; lança a mensagem do servidor quando recusado.
        /// </summary>
        public static void Entra(string usuario, string senha)
        {
            var sessao = RestClient.Post<SessaoDTO>("RacoesAPI/Sessoes/Entra", new CredenciaisDTO { Usuario = usuario, Senha = senha });
            SessionId = sessao.SessionId;
            RestClient.SessionId = sessao.SessionId;
            Usuario = sessao.Usuario;
            funcionalidades = new HashSet<int>(sessao.Funcionalidades);
            // Cleared so the next preference read loads the new user's file instead of keeping the
            // previous user's dictionary.
            preferencias = null;
        }

        /// <summary>
        /// Indica se o usuário tem acesso à funcionalidade.
        /// </summary>
        public static bool PodeAcessar(int idFuncionalidade) => funcionalidades.Contains(idFuncionalidade);

        public static string GetPreferencia(string chave, string valorPadrao) =>
            Preferencias.TryGetValue(chave, out var valor) ? valor : valorPadrao;

        /// <summary>
        /// Parsed with the invariant culture to match the "s" form SetPreferencia writes; an absent
        /// or unparsable value gives valorPadrao.
        /// </summary>
        public static DateTime GetPreferenciaAsDateTime(string chave, DateTime valorPadrao) =>
            DateTime.TryParse(GetPreferencia(chave, null), CultureInfo.InvariantCulture, DateTimeStyles.None, out var data) ? data : valorPadrao;

        public static void SetPreferencia(string chave, object valor)
        {
            // Every change is written to disk at once. CreateDirectory makes the folder on first
            // use and does nothing when it already exists.
            Preferencias[chave] = valor is DateTime data ? data.ToString("s") : Convert.ToString(valor, CultureInfo.InvariantCulture);
            Directory.CreateDirectory(Path.GetDirectoryName(ArquivoDePreferencias));
            File.WriteAllText(ArquivoDePreferencias, JsonConvert.SerializeObject(Preferencias, Formatting.Indented));
        }

        // One file a user, in the user's application data folder.
        private static string ArquivoDePreferencias =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ValdaRio", $"preferencias-{IdUsuario}.json");

        private static Dictionary<string, string> Preferencias
        {
            get
            {
                // A missing file gives an empty dictionary; the file is read only once, until
                // Entra clears the field.
                if (preferencias == null)
                    preferencias = File.Exists(ArquivoDePreferencias)
                        ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(ArquivoDePreferencias))
                        : new Dictionary<string, string>();
                return preferencias;
            }
        }
    }
}
