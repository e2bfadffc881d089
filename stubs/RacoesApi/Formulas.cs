// Stand-in for the company server: feed formulas (list, one formula, save, activate, inactivate, delete).
using System;
using System.Linq;
using System.Text;
using DataTransfer.DTO;
using Newtonsoft.Json;

namespace RacoesApi
{
    public static class Formulas
    {
        public static void Registra(Servidor s)
        {
            var d = s.Dados;

            // Ativas: formulas not inactivated (drafts and the active one); Inativas: inactivated.
            s.Get("RacoesAPI/FormulasDeRacoes", p =>
            {
                bool ativas = bool.Parse(p[0]), inativas = bool.Parse(p[1]);
                return new FormulasDeRacoesDTO
                {
                    Formulas = d.Formulas
                        .Where(f => f.DataDaInativacao.HasValue ? inativas : ativas)
                        .OrderBy(f => d.NomeDoItem(f.IdProduto)).ThenBy(f => f.Versao)
                        .Select(f => new FormulasDeRacoesDTO.FormulaDTO
                        {
                            Id = f.Id, IdProduto = f.IdProduto, NomeDoProduto = d.NomeDoItem(f.IdProduto), Versao = f.Versao,
                            DataDaAtivacao = f.DataDaAtivacao, DataDaInativacao = f.DataDaInativacao, DataDaImplantacao = f.DataDaImplantacao,
                            NomeDoUsuario = d.NomeDoUsuario(f.IdUsuario),
                            PercentagemMilhoSeco = f.PercentagemMilhoSeco, PercentagemMilhoUmido = f.PercentagemMilhoUmido
                        }).ToList()
                };
            });

            s.Get("RacoesAPI/FormulasDeRacoes/Formula", p =>
            {
                var f = d.Formulas.FirstOrDefault(x => x.Id == int.Parse(p[0]));
                if (f == null)
                    return null;
                var copia = JsonConvert.DeserializeObject<FormulaDeRacaoDTO>(JsonConvert.SerializeObject(f));
                copia.NomeDoProduto = d.NomeDoItem(f.IdProduto);
                copia.NomeDoUsuario = d.NomeDoUsuario(f.IdUsuario);
                copia.Itens.ForEach(i => i.NomeDoProduto = d.NomeDoItem(i.IdProduto));
                return copia;
            });

            // Activation retires the product's other active formula; an inactivated one may be activated again.
            s.Post<int>("RacoesAPI/FormulasDeRacoes/AtivaFormula", id =>
            {
                var f = consulta(d, id);
                if (f.DataDaAtivacao.HasValue && !f.DataDaInativacao.HasValue)
                    throw new RecusaException("A fórmula já está ativa!");
                foreach (var outra in d.Formulas.Where(o => o.IdProduto == f.IdProduto && o.DataDaAtivacao.HasValue && !o.DataDaInativacao.HasValue))
                {
                    outra.DataDaInativacao = DateTime.Today;
                    outra.TimeStamp = d.NovaMarca();
                }
                f.DataDaAtivacao = DateTime.Today;
                f.DataDaInativacao = null;
                f.TimeStamp = d.NovaMarca();
                return null;
            });

            s.Post<int>("RacoesAPI/FormulasDeRacoes/InativaFormula", id =>
            {
                var f = consulta(d, id);
                if (!f.DataDaAtivacao.HasValue)
                    throw new RecusaException("A fórmula ainda não foi ativada!");
                if (f.DataDaInativacao.HasValue)
                    throw new RecusaException("A fórmula já está inativa!");
                f.DataDaInativacao = DateTime.Today;
                f.TimeStamp = d.NovaMarca();
                return null;
            });

            s.Post<int>("RacoesAPI/FormulasDeRacoes/ExcluiFormula", id =>
            {
                var f = consulta(d, id);
                if (f.DataDaAtivacao.HasValue || f.DataDaInativacao.HasValue)
                    throw new RecusaException("Não é permitido excluir fórmulas já ativadas/desativadas!");
                d.Formulas.Remove(f);
                return null;
            });

            // Inserts a formula (the next version of its product) or updates a draft, items included.
            s.Post<FormulaDeRacaoDTO>("RacoesAPI/FormulasDeRacoes/SalvaFormula", f =>
            {
                valida(d, f);
                if (f.Id == 0)
                {
                    f.Id = d.Formulas.Select(x => x.Id).DefaultIfEmpty().Max() + 1;
                    f.Versao = d.Formulas.Where(x => x.IdProduto == f.IdProduto).Select(x => x.Versao).DefaultIfEmpty().Max() + 1;
                    f.DataDaAtivacao = f.DataDaInativacao = null;
                }
                else
                {
                    var gravada = consulta(d, f.Id);
                    if (gravada.DataDaAtivacao.HasValue || gravada.DataDaInativacao.HasValue)
                        throw new RecusaException("Não é permitido alterar fórmulas já ativadas/desativadas!");
                    if (gravada.TimeStamp != f.TimeStamp)
                        throw new RecusaException("A fórmula foi alterada por outro usuário! Atualize e tente novamente.");
                    f.Versao = gravada.Versao;
                    d.Formulas.Remove(gravada);
                }
                var proximoItem = d.Formulas.SelectMany(x => x.Itens).Select(i => i.Id).DefaultIfEmpty().Max();
                foreach (var i in f.Itens)
                {
                    i.IdFormulaDeRacao = f.Id;
                    if (i.Id == 0)
                        i.Id = ++proximoItem;
                }
                f.TimeStamp = d.NovaMarca();
                d.Formulas.Add(f);
                return new IdentificadorDTO { Id = f.Id, TimeStamp = f.TimeStamp, Dados = f.Versao.ToString() };
            });
        }

        private static FormulaDeRacaoDTO consulta(Dados d, int id) =>
            d.Formulas.FirstOrDefault(f => f.Id == id) ?? throw new RecusaException("Fórmula não encontrada!");

        private static void valida(Dados d, FormulaDeRacaoDTO f)
        {
            var erros = new StringBuilder();
            if (f.IdProduto == 0)
                erros.AppendLine("Produto não informado!");
            if (f.PercentagemMilhoSeco + f.PercentagemMilhoUmido > 100)
                erros.AppendLine("A percentagem máxima de milho é 100%!");
            if (f.Itens.Count == 0)
                erros.AppendLine("Nenhum ingrediente informado!");
            if (f.Itens.GroupBy(i => i.IdProduto).Any(g => g.Count() > 1))
                erros.AppendLine("O ingrediente já consta na composição da ração!");
            var tolerancia = d.Parametro("RACOES_HABILITAR_TOLERANCIA_FORMULAS")?.Trim().ToUpperInvariant();
            if ((tolerancia == "S" || tolerancia == "TRUE" || tolerancia == "1") && f.Itens.Any(i => i.Tolerancia > 100))
                erros.AppendLine("Tolerância acima do limite de 100%");
            if (erros.Length > 0)
                throw new RecusaException(erros.ToString());
        }
    }
}
