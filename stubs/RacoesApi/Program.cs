// Stand-in for the company server: see Servidor.
using System;
using System.IO;
using System.Threading;

namespace RacoesApi
{
    public static class Program
    {
        /// <summary>
        /// Sobe o servidor substituto na porta dada (5080 por padrão) com os dados de dados.json.
        /// </summary>
        public static void Main(string[] args)
        {
            var porta = args.Length > 0 ? int.Parse(args[0]) : 5080;
            var dados = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dados.json");
            using (var servidor = new Servidor(porta, dados))
            {
                servidor.Inicia();
                Console.WriteLine($"RacoesApi (servidor substituto) em {servidor.Url}");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
