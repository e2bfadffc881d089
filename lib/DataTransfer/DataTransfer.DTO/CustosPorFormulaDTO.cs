using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Filtro do relatório de custos por fórmula: o período, as rações e as granjas.
    /// </summary>
    public class FiltroCustosPorFormulaDTO
    {
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public List<int> IdsDosProdutos { get; set; } = new List<int>();
        public List<int> IdsDasGranjas { get; set; } = new List<int>();
    }

    /// <summary>
    /// Custos por fórmula: cada produção de uma ração para uma granja num dia, com o custo dos
    /// ingredientes usados e os custos fabris.
    /// </summary>
    public class CustosPorFormulaDTO
    {
        public List<Item> Itens { get; set; } = new List<Item>();

        public class Item
        {
            public DateTime DataDeProducao { get; set; }
            public int IdItemDeEstoque { get; set; }
            public string NomeDoItemDeEstoque { get; set; }
            public int IdGranja { get; set; }
            public string NomeDaGranja { get; set; }
            public List<Subitem> Subitens { get; set; } = new List<Subitem>();
        }

        /// <summary>
        /// Um ingrediente usado, ou os custos fabris (sem quantidade).
        /// </summary>
        public class Subitem
        {
            public int IdItemDeEstoque { get; set; }
            public string NomeDoItemDeEstoque { get; set; }
            public decimal QuantidadeUtilizada { get; set; }
            public decimal CustoTotal { get; set; }
        }
    }

    /// <summary>
    /// Custos fabris de uma granja num ano: o custo por quilo de ração de cada mês.
    /// </summary>
    public class CustosFabrisDTO
    {
        public int IdGranja { get; set; }
        public int Ano { get; set; }
        public long TimeStamp { get; set; }
        public List<Parcela> Parcelas { get; set; } = new List<Parcela>();

        public class Parcela
        {
            public int Mes { get; set; }
            public decimal CustoPorKg { get; set; }
        }
    }
}
