// Stand-in for the company server: an in-memory REST server over HttpListener, seeded from
// dados.json. Each API area registers its routes (Sessoes, Cadastros, Formulas, ...).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace RacoesApi
{
    /// <summary>
    /// Recusa de uma regra do negócio; o cliente recebe a mensagem.
    /// </summary>
    public class RecusaException : Exception
    {
        public RecusaException(string mensagem) : base(mensagem)
        {
        }
    }

    public class Servidor : IDisposable
    {
        private readonly HttpListener ouvinte = new HttpListener();
        private readonly Dictionary<string, Func<string[], string, object>> rotas = new Dictionary<string, Func<string[], string, object>>();
        private Thread laco;

        public Dados Dados { get; }
        public string Url { get; }

        /// <summary>
        /// O usuário da sessão do pedido em atendimento.
        /// </summary>
        public Usuario Usuario { get; private set; }

        public Servidor(int porta, string arquivoDeDados)
        {
            Url = $"http://127.0.0.1:{porta}/";
            Dados = JsonConvert.DeserializeObject<Dados>(File.ReadAllText(arquivoDeDados));
            ouvinte.Prefixes.Add(Url);
            Sessoes.Registra(this);
            Cadastros.Registra(this);
            Formulas.Registra(this);
            Pedidos.Registra(this);
            OrdensDeCarregamento.Registra(this);
            AnalisesDeMilho.Registra(this);
            Consumos.Registra(this);
            Custos.Registra(this);
            GradesDeSensibilidade.Registra(this);
            Planos.Registra(this);
            Workflows.Registra(this);
            Pesagens.Registra(this);
            Prescricoes.Registra(this);
        }

        /// <summary>
        /// Recusa a operação quando o usuário da sessão não tem a funcionalidade.
        /// </summary>
        public void ExigePermissao(int funcionalidade)
        {
            if (Usuario?.Funcionalidades.Contains(funcionalidade) != true)
                throw new RecusaException("Sem permissão!");
        }

        /// <summary>
        /// Rota GET: a ação recebe os segmentos do caminho depois do recurso.
        /// </summary>
        public void Get(string recurso, Func<string[], object> acao) => rotas["GET " + recurso] = (p, corpo) => acao(p);

        /// <summary>
        /// Rota POST: a ação recebe o corpo JSON desserializado.
        /// </summary>
        public void Post<T>(string recurso, Func<T, object> acao) => rotas["POST " + recurso] = (p, corpo) => acao(JsonConvert.DeserializeObject<T>(corpo));

        public void Inicia()
        {
            ouvinte.Start();
            laco = new Thread(() =>
            {
                while (ouvinte.IsListening)
                {
                    HttpListenerContext contexto;
                    try { contexto = ouvinte.GetContext(); }
                    catch (Exception) { break; }
                    atende(contexto);
                }
            }) { IsBackground = true };
            laco.Start();
        }

        private void atende(HttpListenerContext contexto)
        {
            var resposta = contexto.Response;
            string texto;
            try
            {
                var segmentos = contexto.Request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
                string corpo;
                using (var leitor = new StreamReader(contexto.Request.InputStream, Encoding.UTF8))
                    corpo = leitor.ReadToEnd();
                // The longest registered resource wins; the segments after it are the parameters.
                var tamanhoDoRecurso = Enumerable.Range(1, segmentos.Length).Reverse()
                    .FirstOrDefault(i => rotas.ContainsKey(contexto.Request.HttpMethod + " " + string.Join("/", segmentos.Take(i))));
                if (tamanhoDoRecurso == 0)
                {
                    resposta.StatusCode = 404;
                    texto = "Recurso não encontrado: " + contexto.Request.Url.AbsolutePath;
                }
                else
                {
                    lock (Dados)
                    {
                        var sessao = contexto.Request.Headers["SessionId"];
                        Usuario = sessao != null && Dados.Sessoes.TryGetValue(sessao, out var u) ? u : null;
                        var resultado = rotas[contexto.Request.HttpMethod + " " + string.Join("/", segmentos.Take(tamanhoDoRecurso))](segmentos.Skip(tamanhoDoRecurso).ToArray(), corpo);
                        texto = JsonConvert.SerializeObject(resultado);
                    }
                }
            }
            catch (RecusaException e)
            {
                resposta.StatusCode = 400;
                texto = e.Message;
            }
            catch (Exception e)
            {
                resposta.StatusCode = 500;
                texto = e.Message;
            }
            var bytes = Encoding.UTF8.GetBytes(texto);
            resposta.ContentType = resposta.StatusCode == 200 ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
            resposta.ContentLength64 = bytes.Length;
            resposta.OutputStream.Write(bytes, 0, bytes.Length);
            resposta.Close();
        }

        public void Dispose()
        {
            if (ouvinte.IsListening)
                ouvinte.Stop();
            ouvinte.Close();
        }
    }
}
