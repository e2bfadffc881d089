using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Nome e identificador de um cadastro citado nas pesagens.
    /// </summary>
    public class ReferenciaDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }

    /// <summary>
    /// Quando e por quem um registro foi feito.
    /// </summary>
    public class LogDeUsuarioDTO
    {
        public DateTime DataEHora { get; set; }
        public string NomeDoUsuario { get; set; }
    }

    /// <summary>
    /// Uma batelada do plano de um dia: a ração, a granja do pedido e os quilos a produzir.
    /// </summary>
    public class BateladaDoDiaDTO
    {
        public int Id { get; set; }
        public int Numero { get; set; }
        public ReferenciaDTO Granja { get; set; }
        public ReferenciaDTO Racao { get; set; }
        public decimal QuantidadeDeRacao { get; set; }
    }

    /// <summary>
    /// As bateladas de um dia com as pesagens de macro, micro e meso ingredientes e a dosagem de medicamentos.
    /// </summary>
    public class PesagensDeIngredientesParaRacaoDTO
    {
        public List<BateladaDTO> Bateladas { get; set; } = new List<BateladaDTO>();

        public class BateladaDTO : BateladaDoDiaDTO
        {
            public PesagemDTO MacroPesagem { get; set; } = new PesagemDTO();
            public PesagemDTO MicroPesagem { get; set; } = new PesagemDTO();
            public PesagemDTO MesoPesagem { get; set; } = new PesagemDTO();

            /// <summary>
            /// Nula quando a batelada não tem medicamentos.
            /// </summary>
            public DosagemDeMedicamentosParaRacaoDTO DosagemDeMedicamentos { get; set; }
        }

        public class PesagemDTO
        {
            public int Id { get; set; }
            public long TimeStamp { get; set; }
            public LogDTO Log { get; set; }
            public List<IngredientePesadoDTO> Ingredientes { get; set; } = new List<IngredientePesadoDTO>();
        }

        public class IngredientePesadoDTO
        {
            public int Id { get; set; }
            public ReferenciaDTO Ingrediente { get; set; }
            public decimal InclusaoKgPorTon { get; set; }
            public decimal InclusaoKgTotal { get; set; }
            public decimal InclusaoEfetivaKgTotal { get; set; }

            public IngredientePesadoDTO Clona() => (IngredientePesadoDTO)MemberwiseClone();
        }

        public class LogDTO : LogDeUsuarioDTO
        {
        }
    }

    /// <summary>
    /// Uma pesagem de ingredientes de uma batelada, como é gravada.
    /// </summary>
    public class PesagemDeIngredientesParaRacaoDTO
    {
        public int Id { get; set; }
        public int IdBatelada { get; set; }
        public int IdUsuario { get; set; }
        public DateTime DataEHora { get; set; }

        /// <summary>
        /// "Macro", "Micro" ou "Meso".
        /// </summary>
        public string TipoDePesagem { get; set; }
        public List<IngredientePesadoDTO> Ingredientes { get; set; } = new List<IngredientePesadoDTO>();

        public class IngredientePesadoDTO
        {
            public int Id { get; set; }
            public int IdPesagem { get; set; }
            public int IdIngrediente { get; set; }
            public decimal InclusaoEfetivaKgTotal { get; set; }
        }
    }

    /// <summary>
    /// As faixas de peso que separam micro, meso e macro ingredientes, com a tolerância de cada uma.
    /// </summary>
    public class FaixasDePesoDeIngredientesParaRacoesDTO
    {
        public FaixaDTO MicroIngredientes { get; set; } = new FaixaDTO();
        public FaixaDTO MesoIngredientes { get; set; } = new FaixaDTO();
        public FaixaDTO MacroIngredientes { get; set; } = new FaixaDTO();
        public LogDTO Log { get; set; }

        public class FaixaDTO
        {
            public decimal PesoMinimo { get; set; }
            public decimal PesoMaximo { get; set; }
            public decimal Tolerancia { get; set; }
        }

        public class LogDTO : LogDeUsuarioDTO
        {
        }
    }

    /// <summary>
    /// A dosagem de medicamentos de uma batelada, pela prescrição veterinária.
    /// </summary>
    public class DosagemDeMedicamentosParaRacaoDTO
    {
        public int Id { get; set; }
        public long TimeStamp { get; set; }
        public LogDTO Log { get; set; }
        public PrescricaoDTO Prescricao { get; set; }
        public ReferenciaDTO Racao { get; set; }
        public ReferenciaDTO Granja { get; set; }
        public BateladaDTO Batelada { get; set; }
        public List<MedicamentoDosadoDTO> MedicamentosDosados { get; set; } = new List<MedicamentoDosadoDTO>();

        public class LogDTO
        {
            public DateTime DataEHora { get; set; }
            public int IdUsuario { get; set; }
            public string NomeDoUsuario { get; set; }
        }

        public class PrescricaoDTO
        {
            public int Id { get; set; }
            public DateTime DataDeEmissao { get; set; }
            public VeterinarioDTO Veterinario { get; set; }
        }

        public class VeterinarioDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
        }

        public class BateladaDTO
        {
            public int Id { get; set; }
            public int Numero { get; set; }
            public decimal QuantidadeDeRacao { get; set; }
        }

        public class ItemDeEstoqueDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
        }

        public class MedicamentoDosadoDTO
        {
            public int Id { get; set; }
            public ItemDeEstoqueDTO Medicamento { get; set; }
            public decimal DoseMgPorKgPV { get; set; }
            public decimal InclusaoKgPorTon { get; set; }
            public decimal InclusaoKgTotal { get; set; }
            public decimal InclusaoEfetivaKgTotal { get; set; }

            public MedicamentoDosadoDTO Clona() => (MedicamentoDosadoDTO)MemberwiseClone();
        }
    }

    /// <summary>
    /// As bateladas de um dia com as suas dosagens de medicamentos.
    /// </summary>
    public class DosagensDeMedicamentosParaRacaoDTO
    {
        public List<BateladaDTO> Bateladas { get; set; } = new List<BateladaDTO>();

        public class BateladaDTO : BateladaDoDiaDTO
        {

            /// <summary>
            /// Nula quando a batelada não tem medicamentos.
            /// </summary>
            public DosagemDeMedicamentosParaRacaoDTO DosagemDeMedicamentos { get; set; }
        }
    }

    /// <summary>
    /// Uma prescrição veterinária de medicamentos para a ração de uma granja.
    /// </summary>
    public class PrescricaoDeMedicamentosParaRacaoDTO
    {
        public int Id { get; set; }
        public DateTime DataDeEmissao { get; set; }
        public ReferenciaDTO Veterinario { get; set; }
        public int DiasDeValidade { get; set; }
        public ReferenciaDTO Racao { get; set; }
        public decimal QuantidadeDeRacao { get; set; }
        public ReferenciaDTO Granja { get; set; }
        public List<MedicamentoPrescritoDTO> MedicamentosPrescritos { get; set; } = new List<MedicamentoPrescritoDTO>();
        public List<AnexoDTO> Anexos { get; set; } = new List<AnexoDTO>();

        public class MedicamentoPrescritoDTO
        {
            public int Id { get; set; }
            public ReferenciaDTO Medicamento { get; set; }
            public decimal DoseMgPorKgPV { get; set; }
            public decimal InclusaoKgPorTon { get; set; }

            /// <summary>
            /// As dosagens que usaram o medicamento desta prescrição (só leitura).
            /// </summary>
            public List<DosagemDTO> Dosagens { get; set; } = new List<DosagemDTO>();
        }

        public class DosagemDTO
        {
            public DateTime DataDeProducao { get; set; }
            public int NumeroDaBatelada { get; set; }
            public string NomeDaGranja { get; set; }
            public decimal InclusaoEfetivaKgTotal { get; set; }
        }

        public class AnexoDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
            public string Extensao { get; set; }
        }

        public override string ToString() => $"{Id:0000} - {DataDeEmissao:dd/MM/yyyy} - {Veterinario?.Nome}";
    }

    /// <summary>
    /// Resumo de uma prescrição para a lista de um período.
    /// </summary>
    public class SumarioDePrescricaoDeMedicamentosParaRacaoDTO
    {
        public int Id { get; set; }
        public DateTime DataDeEmissao { get; set; }
        public string NomeDoVeterinario { get; set; }
        public string NomeDaRacao { get; set; }
        public string NomeDaGranja { get; set; }
        public decimal QuantidadeDeRacao { get; set; }
        public int DiasDeValidade { get; set; }
    }

    /// <summary>
    /// Um documento anexado a um registro de uma origem, com o seu conteúdo.
    /// </summary>
    public class DocumentoCompartilhadoDTO
    {
        public int Id { get; set; }
        public string Origem { get; set; }
        public int IdOrigem { get; set; }
        public string Nome { get; set; }
        public string Extensao { get; set; }
        public byte[] Conteudo { get; set; }
    }

    /// <summary>
    /// As bateladas de um dia com os pesos pesados e a conferência de cada uma.
    /// </summary>
    public class ConferenciasDePesagensDeIngredientesParaRacaoDTO
    {
        public List<BateladaDTO> Bateladas { get; set; } = new List<BateladaDTO>();

        public class BateladaDTO : BateladaDoDiaDTO
        {
            public ConferenciaDTO Conferencia { get; set; } = new ConferenciaDTO();
        }

        public class ConferenciaDTO
        {
            public int Id { get; set; }
            public long TimeStamp { get; set; }
            public decimal PesoMedicamentosKg { get; set; }
            public decimal PesoMicroKg { get; set; }
            public decimal ConferenciaMedicamentosKg { get; set; }
            public decimal ConferenciaMicroKg { get; set; }
            public LogDTO Log { get; set; }
        }

        public class LogDTO : LogDeUsuarioDTO
        {
        }
    }

    /// <summary>
    /// A conferência de pesagem de uma batelada, como é gravada.
    /// </summary>
    public class ConferenciaDePesagemDeIngredientesParaRacaoDTO
    {
        public int Id { get; set; }
        public long TimeStamp { get; set; }
        public int IdBatelada { get; set; }
        public int IdUsuario { get; set; }
        public DateTime DataEHora { get; set; }
        public decimal ConferenciaMedicamentosKg { get; set; }
        public decimal ConferenciaMicroKg { get; set; }
    }

    /// <summary>
    /// As bateladas de um dia com os pesos de cada classe e o registro da sua produção.
    /// </summary>
    public class MisturasEArmazenagensDeRacoesDTO
    {
        public List<BateladaDTO> Bateladas { get; set; } = new List<BateladaDTO>();

        public class BateladaDTO
        {
            public int Id { get; set; }
            public int NumeroDaBatelada { get; set; }
            public RacaoDTO Racao { get; set; }
            public int IdPedido { get; set; }
            public ReferenciaDTO Granja { get; set; }
            public decimal QuantidadeDeRacao { get; set; }
            public decimal PesoMedicamentosKg { get; set; }
            public decimal PesoMicroKg { get; set; }
            public decimal PesoMesoKg { get; set; }
            public decimal PesoMacroKg { get; set; }

            /// <summary>
            /// Nulos enquanto a produção não foi registrada.
            /// </summary>
            public LocalDeArmazenagemDTO LocalDeArmazenagem { get; set; }
            public LogDTO Log { get; set; }
        }

        public class RacaoDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
            public string Categoria { get; set; }
        }

        public class LocalDeArmazenagemDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
        }

        public class LogDTO : LogDeUsuarioDTO
        {
        }
    }

    /// <summary>
    /// O registro da produção de uma batelada num local de armazenagem.
    /// </summary>
    public class RegistroDeProducaoDeBateladaDeRacaoDTO
    {
        public int IdBatelada { get; set; }
        public int IdLocalDeArmazenagem { get; set; }
        public int IdUsuario { get; set; }
        public DateTime DataEHora { get; set; }
    }

    /// <summary>
    /// Uma batelada produzida e os ingredientes que usou, com o lote, o custo médio e o estoque de cada um.
    /// </summary>
    public class BateladaDeRacaoDTO
    {
        public DateTime? DataDeProducao { get; set; }
        public string NomeDoItemDeEstoque { get; set; }
        public List<Ingrediente> Ingredientes { get; set; } = new List<Ingrediente>();

        public class Ingrediente
        {
            public string NomeDoProduto { get; set; }
            public string NumeroDoLote { get; set; }
            public decimal Quantidade { get; set; }
            public decimal? CustoMedio { get; set; }
            public decimal? EstoqueAtual { get; set; }
        }
    }
}
