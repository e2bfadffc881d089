/*
 * Holds a farm feed request and its item lines. Each item carries six quantity figures, from
 * requested to received, and none of them is derived from another here.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Pedido de rações de uma granja, com os seus itens.
    /// </summary>
    public class PedidoDeRacaoDTO
    {
        public int Id { get; set; }
        public long TimeStamp { get; set; }
        public DateTime DataDeEmissao { get; set; }
        public int IdGranja { get; set; }
        public string NomeDaGranja { get; set; }
        /// <summary>
        /// A non-null value is the only cancellation marker this class holds.
        /// </summary>
        public DateTime? DataDeCancelamento { get; set; }
        public List<Item> Itens { get; set; } = new List<Item>();

        public class Item
        {
            /// <summary>
            /// Item Id is the value that loading order lines reference through IdItemDoPedido.
            /// </summary>
            public int Id { get; set; }
            public int IdItemDeEstoque { get; set; }
            public string NomeDoItemDeEstoque { get; set; }
            public decimal QuantidadePedida { get; set; }
            public decimal QuantidadeAjustada { get; set; }
            public decimal QuantidadeProgramada { get; set; }
            public decimal QuantidadeProduzida { get; set; }
            public decimal QuantidadeExpedida { get; set; }
            public decimal QuantidadeRecebida { get; set; }
        }
    }
}
