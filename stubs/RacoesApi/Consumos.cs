// Stand-in for the company server: cost centres and their manual feed consumption entries, and
// the production and ingredient-lot reports computed from the batches produced.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DataTransfer.DTO;

namespace RacoesApi
{
    /// <summary>
    /// Batelada de ração produzida para um item de pedido, com os ingredientes que usou.
    /// </summary>
    public class BateladaProduzida
    {
        public int Id { get; set; }
        public int Numero { get; set; }
        public DateTime DataDeProducao { get; set; }
        public DateTime DataAtualizacao { get; set; }
        public int IdRacao { get; set; }
        public int IdItemDoPedido { get; set; }
        public decimal QuantidadeProduzida { get; set; }
        public List<IngredienteUsado> Ingredientes { get; set; } = new List<IngredienteUsado>();
    }

    public class IngredienteUsado
    {
        public int IdIngrediente { get; set; }
        public decimal Quantidade { get; set; }

        /// <summary>
        /// O lote de ingrediente de onde saiu a quantidade.
        /// </summary>
        public int? IdLote { get; set; }
    }

    /// <summary>
    /// Lote de ingrediente recebido de um fornecedor.
    /// </summary>
    public class LoteDeIngrediente
    {
        public int Id { get; set; }
        public int IdItemDeEstoque { get; set; }
        public string Numero { get; set; }
        public DateTime DataDeEntrada { get; set; }
        public DateTime? DataDeValidade { get; set; }
        public int IdFornecedor { get; set; }
        public int NumeroNotaFiscal { get; set; }
        public decimal QuantidadeRecebida { get; set; }
    }

    public static class Consumos
    {
        public static void Registra(Servidor s)
        {
            var d = s.Dados;
            registraLotes(s);

            s.Get("RacoesAPI/CentrosDeCusto", p => d.CentrosDeCusto.OrderBy(c => c.NomeDoGrupo).ThenBy(c => c.Nome).ToList());
            s.Get("RacoesAPI/LocaisDeArmazenagem/PermitidosAoUsuario", p => d.LocaisDeArmazenagem.Where(l => s.Usuario?.LocaisDeArmazenagem.Contains(l.Id) == true).ToList());

            // Per cost centre, the kilos of each day of the period.
            s.Get("RacoesAPI/ConsumoDeRacoes", p =>
            {
                DateTime inicio = DateTime.Parse(p[0]).Date, fim = DateTime.Parse(p[1]).Date;
                return new ConsumoDeRacoesDTO
                {
                    Centros = d.CentrosDeCusto.Select(c => new ConsumoDeRacoesDTO.Centro
                    {
                        IdCentroDeCusto = c.Id, Nome = c.Nome, NomeDoGrupo = c.NomeDoGrupo,
                        Dias = d.ConsumosDeRacoes.Where(x => x.IdCentroDeCusto == c.Id && x.DataDeReferencia.Date >= inicio && x.DataDeReferencia.Date <= fim)
                            .GroupBy(x => x.DataDeReferencia.Date).Select(g => new ConsumoDeRacoesDTO.Dia { Data = g.Key, Quantidade = g.Sum(x => x.Quantidade) }).ToList()
                    }).ToList()
                };
            });

            s.Get("RacoesAPI/ConsumoDeRacoes/Lancamentos", p => d.ConsumosDeRacoes
                .Where(x => x.IdCentroDeCusto == int.Parse(p[0]) && x.DataDeReferencia.Date == DateTime.Parse(p[1]).Date)
                .OrderBy(x => x.Id).Select(x => completa(d, x)).ToList());

            s.Get("RacoesAPI/ConsumoDeRacoes/Consumo", p => d.ConsumosDeRacoes.Where(x => x.Id == int.Parse(p[0])).Select(x => completa(d, x)).FirstOrDefault());

            s.Post<ConsumoDeRacaoDTO>("RacoesAPI/ConsumoDeRacoes/Salva", consumo =>
            {
                var erros = new StringBuilder();
                var centro = d.CentrosDeCusto.FirstOrDefault(c => c.Id == consumo.IdCentroDeCusto);
                if (d.AnosAgricolas.All(a => a.Id != consumo.IdAnoAgricola))
                    erros.AppendLine("Ano agrícola não informado!");
                if (centro == null)
                    erros.AppendLine("Centro de custos não informado!");
                if (d.LocaisDeArmazenagem.All(l => l.Id != consumo.IdLocalDeArmazenagem))
                    erros.AppendLine("Local de armazenagem não informado!");
                if (d.ItensDeEstoque.All(i => i.Id != consumo.IdItemDeEstoque))
                    erros.AppendLine("Ração não informada!");
                if (consumo.DataDeReferencia == DateTime.MinValue)
                    erros.AppendLine("Data de referência não informada!");
                if (centro?.IsAlojaAnimais == true && consumo.NumeroDeAnimais <= 0)
                    erros.AppendLine("Número de animais não informado!");
                if (consumo.Quantidade <= 0)
                    erros.AppendLine("Consumo total não informado!");
                if (erros.Length > 0)
                    throw new RecusaException(erros.ToString());
                if (consumo.Id == 0)
                    consumo.Id = d.ConsumosDeRacoes.Select(x => x.Id).DefaultIfEmpty().Max() + 1;
                else if (d.ConsumosDeRacoes.RemoveAll(x => x.Id == consumo.Id && x.TimeStamp == consumo.TimeStamp) == 0)
                    throw new RecusaException("O lançamento foi alterado por outro usuário! Atualize e tente novamente.");
                consumo.TimeStamp = d.NovaMarca();
                d.ConsumosDeRacoes.Add(consumo);
                return new IdentificadorDTO { Id = consumo.Id, TimeStamp = consumo.TimeStamp };
            });

            s.Post<int>("RacoesAPI/ConsumoDeRacoes/Exclui", id =>
            {
                if (d.ConsumosDeRacoes.RemoveAll(x => x.Id == id) == 0)
                    throw new RecusaException("Lançamento não encontrado!");
                return null;
            });

            // The kilos of each feed produced for each farm, per production day.
            s.Post<BasicPeriodoDTO>("RacoesAPI/RelatorioDeProducaoDeRacoes", periodo => new RelatorioDeProducaoDeRacoesDTO
            {
                Producoes = d.Bateladas.Where(b => b.DataDeProducao.Date >= periodo.DataInicial.Date && b.DataDeProducao.Date <= periodo.DataFinal.Date)
                    .GroupBy(b => new { b.DataDeProducao.Date, b.IdRacao, IdGranja = pedido(d, b).IdGranja })
                    .Select(g => new RelatorioDeProducaoDeRacoesDTO.ProducaoDTO { DataDeProducao = g.Key.Date, IdItemDeEstoque = g.Key.IdRacao, IdGranja = g.Key.IdGranja, QuantidadeProduzida = g.Sum(b => b.QuantidadeProduzida) })
                    .OrderBy(x => x.DataDeProducao).ToList()
            });

            // One row per ingredient used by each batch of the period.
            s.Get("RacoesAPI/ConsumoDeIngredientes", p =>
            {
                DateTime inicio = DateTime.Parse(p[0]).Date, fim = DateTime.Parse(p[1]).Date;
                return new ConsumoDeIngredientesDeRacoesDTO
                {
                    Itens = d.Bateladas.Where(b => b.DataDeProducao.Date >= inicio && b.DataDeProducao.Date <= fim).OrderBy(b => b.DataDeProducao).ThenBy(b => b.Numero)
                        .SelectMany(b => b.Ingredientes.Select(i =>
                        {
                            var ped = pedido(d, b);
                            var item = ped.Itens.First(x => x.Id == b.IdItemDoPedido);
                            return new ConsumoDeIngredientesDeRacoesDTO.Item
                            {
                                DataDeProducao = b.DataDeProducao, DataAtualizacao = b.DataAtualizacao, NumeroDaBatelada = b.Numero, IdProduto = b.IdRacao,
                                NumeroDoPedido = ped.Id, DataDeEmissaoDoPedido = ped.DataDeEmissao, IdGranja = ped.IdGranja, IdIngrediente = i.IdIngrediente,
                                QuantidadePedida = (int)item.QuantidadePedida, QuantidadeProduzida = (int)item.QuantidadeProduzida, QuantidadeDestinada = (int)b.QuantidadeProduzida,
                                QuantidadeDeIngredienteUtilizada = i.Quantidade
                            };
                        })).ToList()
                };
            });
        }

        private static void registraLotes(Servidor s)
        {
            var d = s.Dados;

            // The lots received in the period, with what the batches used of each.
            s.Get("RacoesAPI/RelatorioDeLotesDeIngredientes", p =>
            {
                DateTime inicio = DateTime.Parse(p[0]).Date, fim = DateTime.Parse(p[1]).Date;
                return new RelatorioDeLotesIngredientesParaRacoesDTO
                {
                    Itens = d.LotesDeIngredientes.Where(l => l.DataDeEntrada.Date >= inicio && l.DataDeEntrada.Date <= fim).OrderBy(l => l.DataDeEntrada).Select(l =>
                    {
                        var usos = usosDoLote(d, l.Id).ToList();
                        return new RelatorioDeLotesIngredientesParaRacoesDTO.Item
                        {
                            IdLote = l.Id, IdItemDeEstoque = l.IdItemDeEstoque, DataDeEntrada = l.DataDeEntrada, NomeDoProduto = d.NomeDoItem(l.IdItemDeEstoque),
                            NumeroDoLote = l.Numero, DataDeValidade = l.DataDeValidade, NomeDoFornecedor = d.ClientesFornecedores.FirstOrDefault(f => f.Id == l.IdFornecedor)?.Nome,
                            NumeroNotaFiscal = l.NumeroNotaFiscal, QuantidadeRecebida = l.QuantidadeRecebida,
                            PrimeiroUso = usos.Count == 0 ? (DateTime?)null : usos.Min(u => u.Batelada.DataDeProducao),
                            UltimoUso = usos.Count == 0 ? (DateTime?)null : usos.Max(u => u.Batelada.DataDeProducao),
                            QuantidadeEmEstoque = Saldo(d, l)
                        };
                    }).ToList()
                };
            });

            s.Get("RacoesAPI/ConsumoDeLoteDeIngredientes", p => new ConsumoDeLoteDeIngredientesDeRacoesDTO
            {
                Itens = usosDoLote(d, int.Parse(p[0])).OrderBy(u => u.Batelada.DataDeProducao).ThenBy(u => u.Batelada.Numero).Select(u =>
                {
                    var ped = pedido(d, u.Batelada);
                    return new ConsumoDeLoteDeIngredientesDeRacoesDTO.Item
                    {
                        DataDeProducao = u.Batelada.DataDeProducao, NumeroDaBatelada = u.Batelada.Numero, IdProduto = u.Batelada.IdRacao, IdPedido = ped.Id,
                        DataDeEmissaoDoPedido = ped.DataDeEmissao, IdGranja = ped.IdGranja, QuantidadeProduzida = u.Batelada.QuantidadeProduzida,
                        QuantidadeDeIngredienteUtilizada = u.Uso.Quantidade
                    };
                }).ToList()
            });
        }

        /// <summary>
        /// O que resta do lote: o recebido menos o que as bateladas usaram.
        /// </summary>
        public static decimal Saldo(Dados d, LoteDeIngrediente lote) => lote.QuantidadeRecebida - usosDoLote(d, lote.Id).Sum(u => u.Uso.Quantidade);

        private static IEnumerable<(BateladaProduzida Batelada, IngredienteUsado Uso)> usosDoLote(Dados d, int idLote) =>
            d.Bateladas.SelectMany(b => b.Ingredientes.Where(i => i.IdLote == idLote).Select(i => (b, i)));

        private static PedidoDeRacaoDTO pedido(Dados d, BateladaProduzida b) => d.Pedidos.First(p => p.Itens.Any(i => i.Id == b.IdItemDoPedido));

        private static ConsumoDeRacaoDTO completa(Dados d, ConsumoDeRacaoDTO consumo)
        {
            consumo.NomeDoCentroDeCusto = d.CentrosDeCusto.FirstOrDefault(c => c.Id == consumo.IdCentroDeCusto)?.Nome;
            consumo.NomeDoLocalDeArmazenagem = d.LocaisDeArmazenagem.FirstOrDefault(l => l.Id == consumo.IdLocalDeArmazenagem)?.Nome;
            consumo.NomeDoItemDeEstoque = d.NomeDoItem(consumo.IdItemDeEstoque);
            return consumo;
        }
    }
}
