using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Registro do embarque de uma ordem de carregamento.
    /// </summary>
    public class EmbarqueDeRacaoDTO
    {
        public int IdOrdem { get; set; }
        public long TimeStamp { get; set; }
        public string NomeDaGranja { get; set; }
        public DateTime DataDeEmissao { get; set; }
        public decimal QuantidadeTotal { get; set; }
        public DateTime? DataDeEmbarque { get; set; }
        public string NomeDoMotorista { get; set; }
        public string PlacaDoVeiculo { get; set; }
        public int? IdPesagem { get; set; }
    }

    /// <summary>
    /// Registro da entrega de uma ordem de carregamento na granja.
    /// </summary>
    public class EntregaDeRacaoDTO
    {
        public int IdOrdem { get; set; }
        public long TimeStamp { get; set; }
        public string NomeDaGranja { get; set; }
        public DateTime DataDeEmissao { get; set; }
        public DateTime DataDeEmbarque { get; set; }
        public decimal QuantidadeTotal { get; set; }
        public DateTime? DataDeEntrega { get; set; }
    }
}
