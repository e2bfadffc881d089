using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace WebserviceClients.Rest
{
    /// <summary>
    /// Cliente REST síncrono do servidor da empresa.
    /// </summary>
    public static class RestClient
    {
        /// <summary>
        /// Endereço base do servidor, terminado em barra.
        /// </summary>
        public static string UrlBase { get; set; }

        /// <summary>
        /// Sessão enviada em cada chamada.
        /// </summary>
        public static string SessionId { get; set; }

        /// <summary>
        /// Consulta o recurso; cada parâmetro é um segmento do caminho.
        /// </summary>
        public static T Get<T>(string recurso, params object[] parametros)
        {
            var caminho = recurso.TrimEnd('/') + string.Concat(parametros.Select(p => "/" + Uri.EscapeDataString(segmento(p))));
            return desserializa<T>(envia("GET", caminho, null));
        }

        /// <summary>
        /// Envia o corpo como JSON e lê a resposta.
        /// </summary>
        public static T Post<T>(string recurso, object corpo) => desserializa<T>(envia("POST", recurso, corpo));

        /// <summary>
        /// Envia o corpo como JSON.
        /// </summary>
        public static void Post(string recurso, object corpo) => envia("POST", recurso, corpo);

        private static string segmento(object parametro)
        {
            switch (parametro)
            {
                case null: return "null";
                case DateTime data: return data.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                case bool b: return b ? "true" : "false";
                default: return Convert.ToString(parametro, CultureInfo.InvariantCulture);
            }
        }

        private static T desserializa<T>(string json) =>
            string.IsNullOrWhiteSpace(json) ? default(T) : JsonConvert.DeserializeObject<T>(json);

        private static string envia(string metodo, string caminho, object corpo)
        {
            var pedido = (HttpWebRequest)WebRequest.Create(UrlBase.TrimEnd('/') + "/" + caminho.TrimStart('/'));
            pedido.Method = metodo;
            pedido.Proxy = null;
            if (SessionId != null)
                pedido.Headers["SessionId"] = SessionId;
            if (metodo == "POST")
            {
                var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(corpo));
                pedido.ContentType = "application/json; charset=utf-8";
                pedido.ContentLength = bytes.Length;
                using (var s = pedido.GetRequestStream())
                    s.Write(bytes, 0, bytes.Length);
            }
            try
            {
                using (var resposta = pedido.GetResponse())
                    return le(resposta);
            }
            catch (WebException e) when (e.Response != null)
            {
                // The server answers a refusal with its message as text.
                using (e.Response)
                    throw new Exception(le(e.Response));
            }
        }

        private static string le(WebResponse resposta)
        {
            using (var leitor = new StreamReader(resposta.GetResponseStream(), Encoding.UTF8))
                return leitor.ReadToEnd();
        }
    }
}
