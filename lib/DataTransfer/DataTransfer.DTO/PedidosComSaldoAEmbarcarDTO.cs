using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Itens de pedidos de rações com saldo ainda não posto em ordens de carregamento.
    /// </summary>
    public class PedidosComSaldoAEmbarcarDTO
    {
        public List<Item> Itens { get; set; } = new List<Item>();

        public class Item
        {
            public int IdPedido { get; set; }
            public int IdItemDoPedido { get; set; }
            public DateTime DataDeEmissao { get; set; }
            public string NomeDaGranja { get; set; }
            public string NomeDoItem { get; set; }
            public decimal Saldo { get; set; }
        }
    }

    /// <summary>
    /// Os itens de pedidos e as quantidades escolhidas para as novas ordens de carregamento.
    /// </summary>
    public class PedidosDeRacaoACarregarDTO
    {
        public List<Item> Itens { get; set; } = new List<Item>();

        public class Item
        {
            public int IdItemDoPedido { get; set; }
            public decimal Quantidade { get; set; }
        }
    }

    public class MotoristaDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }

    public class VeiculoDTO
    {
        public int Id { get; set; }
        public string Placa { get; set; }
    }
}
