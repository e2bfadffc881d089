using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Lotes de ingredientes recebidos num período, com o que foi usado e o que resta de cada um.
    /// </summary>
    public class RelatorioDeLotesIngredientesParaRacoesDTO
    {
        public List<Item> Itens { get; set; } = new List<Item>();

        public class Item
        {
            public int IdLote { get; set; }
            public int IdItemDeEstoque { get; set; }
            public DateTime? DataDeEntrada { get; set; }
            public string NomeDoProduto { get; set; }
            public string NumeroDoLote { get; set; }
            public DateTime? DataDeValidade { get; set; }
            public string NomeDoFornecedor { get; set; }
            public int NumeroNotaFiscal { get; set; }
            public decimal QuantidadeRecebida { get; set; }
            public DateTime? PrimeiroUso { get; set; }
            public DateTime? UltimoUso { get; set; }
            public decimal QuantidadeEmEstoque { get; set; }
        }
    }

    /// <summary>
    /// Filtro do relatório de lotes de ingredientes: o período de entrada dos lotes.
    /// </summary>
    public class FiltroDoRelatorioDeLotesDeIngredientesParaRacoesDTO
    {
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }

        public FiltroDoRelatorioDeLotesDeIngredientesParaRacoesDTO Clona() =>
            new FiltroDoRelatorioDeLotesDeIngredientesParaRacoesDTO { DataInicial = DataInicial, DataFinal = DataFinal };

        /// <summary>
        /// Copia os valores da origem para o destino existente.
        /// </summary>
        public static void Copia(FiltroDoRelatorioDeLotesDeIngredientesParaRacoesDTO origem, FiltroDoRelatorioDeLotesDeIngredientesParaRacoesDTO destino)
        {
            destino.DataInicial = origem.DataInicial;
            destino.DataFinal = origem.DataFinal;
        }
    }

    /// <summary>
    /// As bateladas que usaram um lote de ingrediente.
    /// </summary>
    public class ConsumoDeLoteDeIngredientesDeRacoesDTO
    {
        public List<Item> Itens { get; set; } = new List<Item>();

        public class Item
        {
            public DateTime? DataDeProducao { get; set; }
            public int? NumeroDaBatelada { get; set; }
            public int IdProduto { get; set; }
            public int? IdPedido { get; set; }
            public DateTime? DataDeEmissaoDoPedido { get; set; }
            public int? IdGranja { get; set; }
            public decimal? QuantidadeProduzida { get; set; }
            public decimal QuantidadeDeIngredienteUtilizada { get; set; }

            /// <summary>
            /// Preenchidos por Denormaliza.
            /// </summary>
            public string NomeDoProduto { get; set; }
            public string NomeDaGranja { get; set; }
        }
    }
}
