/*
 * Holds two report payloads: quantities produced per feed stock item, farm and production day, and
 * ingredient consumption per batch and order. Each row carries ids and quantities, while the
 * nested name objects and name strings are reference types that stay null until something assigns
 * them. Both list properties start as empty lists, so a report with no rows is still safe to
 * enumerate.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Produção de rações de um período: uma linha por ração, granja e dia de produção.
    /// </summary>
    public class RelatorioDeProducaoDeRacoesDTO
    {
        public List<ProducaoDTO> Producoes { get; set; } = new List<ProducaoDTO>();

        public class ProducaoDTO
        {
            public int IdItemDeEstoque { get; set; }
            public int IdGranja { get; set; }
            public DateTime DataDeProducao { get; set; }
            /// <summary>
            /// Quantity per item, farm and day, so one stock item made for two farms on the same
            /// day gives two rows.
            /// </summary>
            public decimal QuantidadeProduzida { get; set; }

            /// <summary>
            /// Preenchidos por Denormaliza.
            /// </summary>
            public ItemDeEstoqueDTO ItemDeEstoque { get; set; }
            /// <summary>
            /// These nested classes carry only Id and Nome and are separate types from the
            /// like-named classes in the daily plan DTO.
            /// </summary>
            public GranjaDTO Granja { get; set; }
        }

        public class ItemDeEstoqueDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
        }

        public class GranjaDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
        }
    }

    /// <summary>
    /// Consumo de ingredientes por batelada e pedido: uma linha por ingrediente usado.
    /// </summary>
    public class ConsumoDeIngredientesDeRacoesDTO
    {
        public List<Item> Itens { get; set; } = new List<Item>();

        public class Item
        {
            /// <summary>
            /// The dates, batch number, order number and farm are nullable, so a consumption row
            /// can exist without a batch or an order.
            /// </summary>
            public DateTime? DataDeProducao { get; set; }
            public DateTime? DataAtualizacao { get; set; }
            public int? NumeroDaBatelada { get; set; }
            public int IdProduto { get; set; }
            public int? NumeroDoPedido { get; set; }
            public DateTime? DataDeEmissaoDoPedido { get; set; }
            public int? IdGranja { get; set; }
            public int IdIngrediente { get; set; }
            /// <summary>
            /// The order-side quantities are nullable integers, while the ingredient usage below is
            /// a non-null decimal.
            /// </summary>
            public int? QuantidadePedida { get; set; }
            public int? QuantidadeProduzida { get; set; }
            public int? QuantidadeDestinada { get; set; }
            public decimal QuantidadeDeIngredienteUtilizada { get; set; }

            /// <summary>
            /// Preenchidos por Denormaliza.
            /// </summary>
            public string NomeDoProduto { get; set; }
            /// <summary>
            /// The unit abbreviations are kept apart from the names so each quantity can be shown
            /// with its unit.
            /// </summary>
            public string AbreviaturaDaUnidadeDoProduto { get; set; }
            public string NomeDaGranja { get; set; }
            public string NomeDoIngrediente { get; set; }
            public string AbreviaturaDaUnidadeDoIngrediente { get; set; }
        }
    }
}
