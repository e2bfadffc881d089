// Stand-in for the company server: corn quality analyses and the corn weighings they analyse.
using System;
using System.Linq;
using System.Text;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Newtonsoft.Json;

namespace RacoesApi
{
    public static class AnalisesDeMilho
    {
        public static void Registra(Servidor s)
        {
            var d = s.Dados;

            s.Get("RacoesAPI/Empresas", p => d.Empresas);
            s.Get("RacoesAPI/ClientesFornecedores", p => d.ClientesFornecedores);
            s.Get("RacoesAPI/Balancas", p => d.Balancas);

            // The corn receipts no analysis has taken yet, in the order they were weighed.
            s.Get("EstoquesAPI/Pesagens/MilhoSemAnaliseDeQualidade", p => d.Pesagens
                .Where(x => !x.IsExpedicao && d.AnalisesDeMilho.All(a => a.IdPesagem != x.Id))
                .OrderBy(x => x.DataEHoraDaEntrada)
                .Select(x => new PesagemProxy
                {
                    Id = x.Id, PrefixoDaBalanca = x.PrefixoDaBalanca, NumeroDoTicket = x.NumeroDoTicket, DataEHoraDaEntrada = x.DataEHoraDaEntrada,
                    PrimeiraPlaca = x.PrimeiraPlaca, PesoNaEntrada = x.PesoNaEntrada, PesoLiquido = x.PesoLiquido
                }).ToList());

            // Analyses of a period, with the company and supplier names.
            s.Get("RacoesAPI/AnalisesDeMilho", p =>
            {
                DateTime inicio = DateTime.Parse(p[0]), fim = DateTime.Parse(p[1]);
                return d.AnalisesDeMilho.Where(a => a.DataEHora.Date >= inicio.Date && a.DataEHora.Date <= fim.Date).OrderBy(a => a.DataEHora).Select(a => completa(d, a)).ToList();
            });

            s.Get("RacoesAPI/AnalisesDeMilho/Analise", p => d.AnalisesDeMilho.Where(a => a.Id == int.Parse(p[0])).Select(a => completa(d, a)).FirstOrDefault());

            s.Post<AnaliseDeMilhoDTO>("RacoesAPI/AnalisesDeMilho/Salva", analise =>
            {
                var erros = new StringBuilder();
                if (analise.DataEHora == DateTime.MinValue)
                    erros.AppendLine("Data não informada!");
                if (d.Empresas.All(e => e.Id != analise.IdEmpresa))
                    erros.AppendLine("Empresa não informada!");
                if (analise.IdPesagem.HasValue && d.AnalisesDeMilho.Any(a => a.IdPesagem == analise.IdPesagem && a.Id != analise.Id))
                    erros.AppendLine("A pesagem já tem análise de qualidade!");
                if (erros.Length > 0)
                    throw new RecusaException(erros.ToString());
                if (analise.Id == 0)
                    analise.Id = d.AnalisesDeMilho.Select(a => a.Id).DefaultIfEmpty().Max() + 1;
                else
                    d.AnalisesDeMilho.RemoveAll(a => a.Id == analise.Id);
                d.AnalisesDeMilho.Add(analise);
                return new IdentificadorDTO { Id = analise.Id, TimeStamp = d.NovaMarca() };
            });

            // Deleting frees the weighing for another analysis.
            s.Post<int>("RacoesAPI/AnalisesDeMilho/Exclui", id =>
            {
                if (d.AnalisesDeMilho.RemoveAll(a => a.Id == id) == 0)
                    throw new RecusaException("Análise não encontrada!");
                return null;
            });
        }

        private static AnaliseDeMilhoDTO completa(Dados d, AnaliseDeMilhoDTO analise)
        {
            var copia = JsonConvert.DeserializeObject<AnaliseDeMilhoDTO>(JsonConvert.SerializeObject(analise));
            copia.NomeDaEmpresa = d.Empresas.FirstOrDefault(e => e.Id == analise.IdEmpresa)?.Nome;
            copia.NomeDoFornecedor = d.ClientesFornecedores.FirstOrDefault(c => c.Id == analise.IdFornecedor)?.Nome;
            return copia;
        }
    }
}
