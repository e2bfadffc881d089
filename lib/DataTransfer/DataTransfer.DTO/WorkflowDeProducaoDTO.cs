using System;
using System.Collections.Generic;
using System.Linq;

namespace DataTransfer.DTO
{
    /// <summary>
    /// O workflow de produção de um dia: as etapas, cada uma realizada quando tem o seu log.
    /// </summary>
    public class WorkflowDeProducaoDeRacoesDTO
    {
        public int Id { get; set; }
        public DateTime DataDeProducao { get; set; }
        public EtapaDTO EtapaDePlanoDeProducao { get; set; } = new EtapaDTO();
        public EtapaDTO EtapaDeVerificacaoDeIngredientes { get; set; } = new EtapaDTO();
        public EtapaDTO EtapaDePesagemDeMedicamentos { get; set; } = new EtapaDTO();
        public EtapaDTO EtapaDePesagemDeMicroIngredientes { get; set; } = new EtapaDTO();
        public EtapaDTO EtapaDeConferenciaDaPesagem { get; set; } = new EtapaDTO();
        public EtapaDTO EtapaDeMisturaArmazenagem { get; set; } = new EtapaDTO();

        public class EtapaDTO
        {
            /// <summary>
            /// Nulo enquanto a etapa não foi realizada.
            /// </summary>
            public LogDTO Log { get; set; }
        }

        public class LogDTO
        {
            public DateTime DataEHoraRealizacao { get; set; }
            public int IdUsuario { get; set; }
            public string NomeDoUsuario { get; set; }
        }
    }

    /// <summary>
    /// A demanda de ingredientes das bateladas planejadas de um dia, com o estoque e os lotes de cada ingrediente.
    /// </summary>
    public class DemandaDeIngredientesParaRacoesDTO
    {
        public DateTime DataDeProducao { get; set; }
        public List<IngredienteDTO> Ingredientes { get; set; } = new List<IngredienteDTO>();

        public class IngredienteDTO
        {
            public int IdIngrediente { get; set; }
            public string NomeDoIngrediente { get; set; }
            public decimal QuantidadeEmEstoque { get; set; }
            public List<ItemDTO> Itens { get; set; } = new List<ItemDTO>();
            public List<LoteDTO> Lotes { get; set; } = new List<LoteDTO>();
        }

        /// <summary>
        /// A demanda de um item de pedido do plano.
        /// </summary>
        public class ItemDTO
        {
            public int IdPedido { get; set; }
            public DateTime DataDoPedido { get; set; }
            public string NomeDaRacao { get; set; }
            public string NomeDaGranja { get; set; }
            public decimal DemandaPorBatelada { get; set; }
            public decimal NumeroDeBateladas { get; set; }
        }

        public class LoteDTO
        {
            public int Id { get; set; }
            public string Descricao { get; set; }
            public decimal SaldoEmEstoque { get; set; }
        }
    }

    /// <summary>
    /// As tolerâncias de pesagem, em percentual, de cada classe de ingredientes.
    /// </summary>
    public class ToleranciasPesagemIngredientesParaRacoesDTO
    {
        public const string ClasseDeMedicamentos = "Medicamentos";
        public const string ClasseDeMicroIngredientes = "Micro ingredientes";

        public List<ClasseDTO> Classes { get; set; } = new List<ClasseDTO>();
        public LogDTO Log { get; set; }

        public ClasseDTO Medicamentos => Classes.First(c => c.Nome == ClasseDeMedicamentos);
        public ClasseDTO MicroIngredientes => Classes.First(c => c.Nome == ClasseDeMicroIngredientes);

        public class ClasseDTO
        {
            public string Nome { get; set; }
            public decimal Tolerancia { get; set; }
        }

        public class LogDTO : LogDeUsuarioDTO
        {
        }
    }
}
