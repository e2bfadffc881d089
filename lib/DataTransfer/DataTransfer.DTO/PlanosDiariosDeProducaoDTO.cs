using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Plano de produção de rações de um dia: os itens de pedidos a produzir, na sequência de produção.
    /// </summary>
    public class PlanoDiarioDeProducaoDeRacoesDTO
    {
        public int Id { get; set; }
        public DateTime DataDeProducao { get; set; }
        public List<ItemDTO> Itens { get; set; } = new List<ItemDTO>();

        public class ItemDTO
        {
            public int Id { get; set; }
            public int IdPlano { get; set; }
            public int Sequencia { get; set; }
            public int IdItemDePedido { get; set; }
            public int? IdPedido { get; set; }
            public GranjaDTO Granja { get; set; }
            public ItemDeEstoqueDTO ItemDeEstoque { get; set; }
            public decimal QuantidadeAProduzir { get; set; }
            public decimal QuantidadeProduzida { get; set; }

            /// <summary>
            /// Calculado na tela pela grade de sensibilidade vigente.
            /// </summary>
            public bool IsSequenciaValidaQuantoASensibilidade { get; set; }

            public ItemDTO Clona()
            {
                var copia = new ItemDTO();
                Copia(this, copia);
                return copia;
            }

            /// <summary>
            /// Copia todos os campos da origem para o destino existente.
            /// </summary>
            public static void Copia(ItemDTO origem, ItemDTO destino)
            {
                destino.Id = origem.Id;
                destino.IdPlano = origem.IdPlano;
                destino.Sequencia = origem.Sequencia;
                destino.IdItemDePedido = origem.IdItemDePedido;
                destino.IdPedido = origem.IdPedido;
                destino.Granja = origem.Granja;
                destino.ItemDeEstoque = origem.ItemDeEstoque;
                destino.QuantidadeAProduzir = origem.QuantidadeAProduzir;
                destino.QuantidadeProduzida = origem.QuantidadeProduzida;
                destino.IsSequenciaValidaQuantoASensibilidade = origem.IsSequenciaValidaQuantoASensibilidade;
            }
        }

        public class GranjaDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
        }

        public class ItemDeEstoqueDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
            public CategoriaDeRacao Categoria { get; set; }
        }
    }

    /// <summary>
    /// Resumo do plano de um dia.
    /// </summary>
    public class SumarioDePlanoDiarioDeProducaoDeRacoesDTO
    {
        public DateTime DataDeProducao { get; set; }
        public int ContagemDeProdutos { get; set; }
        public int ContagemDePedidos { get; set; }
        public decimal QuantidadeAProduzir { get; set; }
        public decimal QuantidadeProduzida { get; set; }
    }

    /// <summary>
    /// Os anos e, em cada um, as semanas que têm planos ou workflows, em ordem crescente.
    /// </summary>
    public class ArvoreDeProducoesDeRacoesDTO
    {
        public List<NodeAno> Anos { get; set; } = new List<NodeAno>();

        public class NodeAno
        {
            public int Ano { get; set; }
            public List<NodeSemana> Semanas { get; set; } = new List<NodeSemana>();
        }

        public class NodeSemana
        {
            public int Numero { get; set; }
            public DateTime DataInicial { get; set; }
            public DateTime DataFinal { get; set; }

            /// <summary>
            /// Os dias da semana que têm workflow (só na árvore dos workflows).
            /// </summary>
            public List<DateTime> Dias { get; set; } = new List<DateTime>();
        }
    }

    /// <summary>
    /// Itens de pedidos de rações com saldo a programar.
    /// </summary>
    public class ItensDePedidosDeRacaoAProgramarDTO
    {
        public List<Item> Itens { get; set; } = new List<Item>();

        public class Item
        {
            public int IdItemDePedido { get; set; }
            public int IdPedido { get; set; }
            public DateTime DataDoPedido { get; set; }
            public int IdGranja { get; set; }
            public string NomeDaGranja { get; set; }
            public int IdItemDeEstoque { get; set; }
            public string NomeDoItemDeEstoque { get; set; }
            public int IdCategoriaDeRacao { get; set; }
            public string NomeDaCategoriaDeRacao { get; set; }
            public decimal QuantidadeAjustada { get; set; }
            public decimal QuantidadeProgramada { get; set; }

            /// <summary>
            /// A quantidade ajustada menos a programada.
            /// </summary>
            public decimal SaldoAProduzir { get; set; }
        }
    }

    /// <summary>
    /// Filtro do log de transações: a origem e os identificadores dos registros.
    /// </summary>
    public class FiltroDeOrigemDeTransacaoRealizadaDTO
    {
        public string Origem { get; set; }
        public List<int> Ids { get; set; } = new List<int>();

        public FiltroDeOrigemDeTransacaoRealizadaDTO()
        {
        }

        public FiltroDeOrigemDeTransacaoRealizadaDTO(string origem, List<int> ids)
        {
            Origem = origem;
            Ids = ids;
        }
    }

    /// <summary>
    /// As transações gravadas no log para as origens consultadas.
    /// </summary>
    public class TransacoesRealizadasDTO
    {
        public List<TransacaoDTO> Transacoes { get; set; } = new List<TransacaoDTO>();

        public class TransacaoDTO
        {
            public DateTime DataEHora { get; set; }
            public string NomeDoUsuario { get; set; }
            public string Origem { get; set; }
            public int IdDaOrigem { get; set; }
            public string Operacao { get; set; }
        }
    }
}
