// Stand-in for the company server: the daily feed production plans, the order items still to plan
// and the log of the changes made to the plans.
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace RacoesApi
{
    /// <summary>
    /// Uma gravação ou exclusão registrada no log.
    /// </summary>
    public class TransacaoRealizada
    {
        public DateTime DataEHora { get; set; }
        public string NomeDoUsuario { get; set; }
        public string Origem { get; set; }
        public int IdDaOrigem { get; set; }
        public string Operacao { get; set; }
    }

    public static class Planos
    {
        private const string Origem = "PLANOS DIÁRIOS DE PRODUÇÃO DE RAÇÕES";
        private const int Inclusao = 1157, Alteracao = 1158, Exclusao = 1159;

        public static void Registra(Servidor s)
        {
            var d = s.Dados;

            s.Get("RacoesAPI/PlanosDiariosDeProducao/ListaArvore", p => Arvore(d.PlanosDiarios.Select(x => x.DataDeProducao), false));

            s.Post<BasicPeriodoDTO>("RacoesAPI/PlanosDiariosDeProducao/ListaSumarios", periodo => d.PlanosDiarios
                .Where(x => x.DataDeProducao.Date >= periodo.DataInicial.Date && x.DataDeProducao.Date <= periodo.DataFinal.Date)
                .OrderBy(x => x.DataDeProducao)
                .Select(x => new SumarioDePlanoDiarioDeProducaoDeRacoesDTO
                {
                    DataDeProducao = x.DataDeProducao, ContagemDePedidos = x.Itens.Select(i => i.IdPedido).Distinct().Count(),
                    ContagemDeProdutos = x.Itens.Select(i => i.ItemDeEstoque.Id).Distinct().Count(),
                    QuantidadeAProduzir = x.Itens.Sum(i => i.QuantidadeAProduzir), QuantidadeProduzida = x.Itens.Sum(i => i.QuantidadeProduzida)
                }).ToList());

            s.Post<DateTime>("RacoesAPI/PlanosDiariosDeProducao/ConsultaPlano", data => PlanoDoDia(d, data));

            s.Post<PlanoDiarioDeProducaoDeRacoesDTO>("RacoesAPI/PlanosDiariosDeProducao/SalvaPlano", novo =>
            {
                var antigo = d.PlanosDiarios.FirstOrDefault(x => x.Id == novo.Id && novo.Id != 0);
                s.ExigePermissao(antigo == null ? Inclusao : Alteracao);
                if (d.PlanosDiarios.Any(x => x.Id != novo.Id && x.DataDeProducao.Date == novo.DataDeProducao.Date))
                    throw new RecusaException("Data já utilizada!");
                var workflow = d.Workflows.FirstOrDefault(w => w.DataDeProducao.Date == novo.DataDeProducao.Date);
                if (workflow?.EtapaDeVerificacaoDeIngredientes.Log != null)
                    throw new RecusaException("Plano com verificação de ingredientes realizada!");
                if (antigo != null && antigo.Itens.Any(i => i.QuantidadeProduzida > 0 && novo.Itens.All(n => n.Id != i.Id)))
                    throw new RecusaException("Operação não permitida para itens já produzidos!");
                if (antigo != null)
                {
                    programa(d, antigo, -1);
                    d.PlanosDiarios.Remove(antigo);
                }
                else
                    novo.Id = d.PlanosDiarios.Select(x => x.Id).DefaultIfEmpty().Max() + 1;
                var proximo = d.PlanosDiarios.SelectMany(x => x.Itens).Select(i => i.Id).Concat(novo.Itens.Select(i => i.Id)).DefaultIfEmpty().Max();
                foreach (var item in novo.Itens)
                {
                    item.IdPlano = novo.Id;
                    if (item.Id == 0)
                        item.Id = ++proximo;
                }
                d.PlanosDiarios.Add(novo);
                programa(d, novo, 1);
                RegistraTransacao(s, Origem, novo.Id, antigo == null ? "Inclusão" : "Alteração");
                if (workflow != null)
                    workflow.EtapaDePlanoDeProducao.Log = Workflows.Log(s);
                return PlanoDoDia(d, novo.DataDeProducao);
            });

            s.Post<int>("RacoesAPI/PlanosDiariosDeProducao/ExcluiPlano", id =>
            {
                s.ExigePermissao(Exclusao);
                var plano = d.PlanosDiarios.FirstOrDefault(x => x.Id == id) ?? throw new RecusaException("Plano não encontrado!");
                if (plano.Itens.Any(i => i.QuantidadeProduzida > 0))
                    throw new RecusaException("Plano com itens já produzidos!");
                programa(d, plano, -1);
                d.PlanosDiarios.Remove(plano);
                RegistraTransacao(s, Origem, id, "Exclusão");
                return null;
            });

            // Items of open orders with a balance still to plan.
            s.Get("RacoesAPI/Pedidos/ItensAProgramar", p => new ItensDePedidosDeRacaoAProgramarDTO
            {
                Itens = d.Pedidos.Where(x => x.DataDeCancelamento == null)
                    .SelectMany(x => x.Itens.Where(i => i.QuantidadeAjustada > i.QuantidadeProgramada).Select(i =>
                    {
                        var categoria = d.CategoriasDeRacoes.FirstOrDefault(c => d.CategoriasDasRacoes.TryGetValue(i.IdItemDeEstoque, out var id) && c.Id == id);
                        return new ItensDePedidosDeRacaoAProgramarDTO.Item
                        {
                            IdItemDePedido = i.Id, IdPedido = x.Id, DataDoPedido = x.DataDeEmissao, IdGranja = x.IdGranja, NomeDaGranja = d.NomeDaGranja(x.IdGranja),
                            IdItemDeEstoque = i.IdItemDeEstoque, NomeDoItemDeEstoque = d.NomeDoItem(i.IdItemDeEstoque), IdCategoriaDeRacao = categoria?.Id ?? 0,
                            NomeDaCategoriaDeRacao = categoria?.Nome, QuantidadeAjustada = i.QuantidadeAjustada, QuantidadeProgramada = i.QuantidadeProgramada,
                            SaldoAProduzir = i.QuantidadeAjustada - i.QuantidadeProgramada
                        };
                    })).ToList()
            });

            s.Post<List<FiltroDeOrigemDeTransacaoRealizadaDTO>>("AdministracaoAPI/TransacoesRealizadas/ListaPorOrigens", filtros => new TransacoesRealizadasDTO
            {
                Transacoes = d.TransacoesRealizadas.Where(t => filtros.Any(f => f.Origem == t.Origem && f.Ids.Contains(t.IdDaOrigem))).OrderBy(t => t.DataEHora)
                    .Select(t => new TransacoesRealizadasDTO.TransacaoDTO { DataEHora = t.DataEHora, NomeDoUsuario = t.NomeDoUsuario, Origem = t.Origem, IdDaOrigem = t.IdDaOrigem, Operacao = t.Operacao }).ToList()
            });
        }

        /// <summary>
        /// Os anos e as semanas das datas, em ordem crescente, com os dias de cada semana quando pedidos.
        /// </summary>
        public static ArvoreDeProducoesDeRacoesDTO Arvore(IEnumerable<DateTime> datas, bool comDias) => new ArvoreDeProducoesDeRacoesDTO
        {
            Anos = datas.Select(x => x.Date).Distinct().OrderBy(x => x).GroupBy(x => Semana(x).DataFinal)
                .Select(g => { var semana = Semana(g.Key); semana.Dias = comDias ? g.ToList() : semana.Dias; return semana; })
                .GroupBy(w => w.DataFinal.Year)
                .Select(g => new ArvoreDeProducoesDeRacoesDTO.NodeAno { Ano = g.Key, Semanas = g.ToList() }).ToList()
        };

        /// <summary>
        /// A semana de domingo a sábado da data, numerada no ano do seu sábado, como a tela a numera.
        /// </summary>
        public static ArvoreDeProducoesDeRacoesDTO.NodeSemana Semana(DateTime data)
        {
            var inicio = data.Date.AddDays(-(int)data.DayOfWeek);
            return new ArvoreDeProducoesDeRacoesDTO.NodeSemana { DataInicial = inicio, DataFinal = inicio.AddDays(6), Numero = (inicio.AddDays(6).DayOfYear - 1) / 7 + 1 };
        }

        public static PlanoDiarioDeProducaoDeRacoesDTO PlanoDoDia(Dados d, DateTime data)
        {
            var plano = d.PlanosDiarios.FirstOrDefault(x => x.DataDeProducao.Date == data.Date);
            plano?.Itens.Sort((a, b) => a.Sequencia.CompareTo(b.Sequencia));
            return plano;
        }

        // The planned quantities count as programmed on the order items.
        private static void programa(Dados d, PlanoDiarioDeProducaoDeRacoesDTO plano, int sinal)
        {
            foreach (var item in plano.Itens)
            {
                var doPedido = d.Pedidos.SelectMany(x => x.Itens).FirstOrDefault(i => i.Id == item.IdItemDePedido);
                if (doPedido != null)
                    doPedido.QuantidadeProgramada += sinal * item.QuantidadeAProduzir;
            }
        }

        /// <summary>
        /// Grava no log uma operação do usuário da sessão num registro da origem.
        /// </summary>
        public static void RegistraTransacao(Servidor s, string origem, int id, string operacao) => s.Dados.TransacoesRealizadas.Add(new TransacaoRealizada
        {
            DataEHora = DateTime.Now, NomeDoUsuario = s.Usuario?.Nome, Origem = origem, IdDaOrigem = id, Operacao = operacao
        });
    }
}
