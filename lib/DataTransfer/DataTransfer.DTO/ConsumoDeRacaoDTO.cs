using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Lançamento manual do consumo de uma ração num centro de custo, num dia.
    /// </summary>
    public class ConsumoDeRacaoDTO
    {
        public int Id { get; set; }
        public long TimeStamp { get; set; }
        public int IdAnoAgricola { get; set; }
        public int IdCentroDeCusto { get; set; }
        public string NomeDoCentroDeCusto { get; set; }
        public int IdLocalDeArmazenagem { get; set; }
        public string NomeDoLocalDeArmazenagem { get; set; }
        public int IdItemDeEstoque { get; set; }
        public string NomeDoItemDeEstoque { get; set; }
        public DateTime DataDeReferencia { get; set; }
        public int NumeroDeAnimais { get; set; }
        public decimal ConsumoPorAnimal { get; set; }
        public decimal Quantidade { get; set; }
    }

    /// <summary>
    /// Consumo de rações de um período: por centro de custo, por dia.
    /// </summary>
    public class ConsumoDeRacoesDTO
    {
        public List<Centro> Centros { get; set; } = new List<Centro>();

        public class Centro
        {
            public int IdCentroDeCusto { get; set; }
            public string Nome { get; set; }
            public string NomeDoGrupo { get; set; }
            public List<Dia> Dias { get; set; } = new List<Dia>();
        }

        public class Dia
        {
            public DateTime Data { get; set; }
            public decimal Quantidade { get; set; }
        }
    }

    /// <summary>
    /// Centro de custo; os que alojam animais têm o número de animais alojados.
    /// </summary>
    public class CentroDeCustoDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string NomeDoGrupo { get; set; }
        public bool IsAlojaAnimais { get; set; }
        public int NumeroDeAnimais { get; set; }
    }
}
