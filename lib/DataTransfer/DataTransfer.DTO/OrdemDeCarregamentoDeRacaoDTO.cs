/*
 * Represents a feed loading order for one farm. It covers the vehicle, driver, loading and
 * delivery dates, an optional link to a weighing, and item lines that point back to request items.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Ordem de carregamento de rações de uma granja, com o embarque e a entrega.
    /// </summary>
    public class OrdemDeCarregamentoDeRacaoDTO
    {
        public int Id { get; set; }
        public long TimeStamp { get; set; }
        public DateTime DataDeEmissao { get; set; }
        public int IdGranja { get; set; }
        public string NomeDaGranja { get; set; }
        public string PlacaDoVeiculo { get; set; }
        public string NomeDoMotorista { get; set; }
        /// <summary>
        /// Both dates are nullable, so an order can exist without them being set.
        /// </summary>
        public DateTime? DataDeEmbarque { get; set; }
        public DateTime? DataDeEntrega { get; set; }
        /// <summary>
        /// These are nullable, so an order need not be tied to a weighing ticket.
        /// </summary>
        public int? IdPesagem { get; set; }
        public int? NumeroDoTicket { get; set; }

        /// <summary>
        /// Peso líquido da pesagem do caminhão ligada ao embarque.
        /// </summary>
        public decimal? PesoBalanca { get; set; }

        /// <summary>
        /// These totals are stored values; the class does not sum them from Itens.
        /// </summary>
        public decimal QuantidadePedida { get; set; }
        public decimal QuantidadeExpedida { get; set; }
        public List<Item> Itens { get; set; } = new List<Item>();

        public class Item
        {
            public int Id { get; set; }
            /// <summary>
            /// Each line carries its own IdPedido and IdItemDoPedido, so one order can take lines
            /// from several requests.
            /// </summary>
            public int IdPedido { get; set; }
            public int IdItemDoPedido { get; set; }
            public int IdItemDeEstoque { get; set; }
            public string NomeDoItem { get; set; }
            public decimal Quantidade { get; set; }
            /// <summary>
            /// The unit value, lot, box and seal are all optional per line.
            /// </summary>
            public decimal? ValorUnitario { get; set; }
            public string NumeroDoLote { get; set; }
            public int? NumeroDaCaixa { get; set; }
            public string NumeroDoLacre { get; set; }
        }
    }
}
