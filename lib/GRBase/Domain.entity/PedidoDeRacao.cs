/*
 * Feed order of a farm with its item lines; each line has a requested and an adjusted quantity of
 * one stock item.
 */
using System;
using System.Collections.Generic;

namespace Domain.entity
{
    /// <summary>
    /// Pedido de rações de uma granja.
    /// </summary>
    public class PedidoDeRacao
    {
        public int Id { get; set; }
        public long TimeStamp { get; set; }
        public DateTime DataDeEmissao { get; set; }
        public int IdGranja { get; set; }
        public string NomeDaGranja { get; set; }
        /// <summary>
        /// Null means no cancellation date is recorded.
        /// </summary>
        public DateTime? DataDeCancelamento { get; set; }
        public List<ItemDePedidoDeRacao> Itens { get; set; } = new List<ItemDePedidoDeRacao>();
    }

    public class ItemDePedidoDeRacao
    {
        public int Id { get; set; }
        public int IdItemDeEstoque { get; set; }
        public string NomeDoItemDeEstoque { get; set; }
        public decimal QuantidadePedida { get; set; }
        /// <summary>
        /// Kept beside the requested quantity, so the original request stays visible after
        /// adjustment.
        /// </summary>
        public decimal QuantidadeAjustada { get; set; }
    }
}
