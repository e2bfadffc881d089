using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Pedidos de rações de um período, uma linha por pedido com as quantidades somadas.
    /// </summary>
    public class PedidosDeRacaoDTO
    {
        public List<Pedido> Pedidos { get; set; } = new List<Pedido>();

        public class Pedido
        {
            public int IdPedidoDeRacao { get; set; }
            public DateTime DataDeEmissao { get; set; }
            public string NomeDaGranja { get; set; }
            public DateTime? DataDeCancelamento { get; set; }
            public decimal QuantidadePedida { get; set; }
            public decimal QuantidadeAjustada { get; set; }
            public decimal QuantidadeProgramada { get; set; }
            public decimal QuantidadeProduzida { get; set; }
            public decimal QuantidadeExpedida { get; set; }
            public decimal QuantidadeRecebida { get; set; }

            /// <summary>
            /// Marca a linha de totais da tela.
            /// </summary>
            public bool IsSummary { get; set; }
        }
    }
}
