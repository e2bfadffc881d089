// Stand-in for the company server: the data it holds in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace RacoesApi
{
    public class Usuario
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
        public List<int> Funcionalidades { get; set; } = new List<int>();

        /// <summary>
        /// As granjas em que o usuário pode lançar.
        /// </summary>
        public List<int> Granjas { get; set; } = new List<int>();

        /// <summary>
        /// Os locais de armazenagem em que o usuário pode lançar.
        /// </summary>
        public List<int> LocaisDeArmazenagem { get; set; } = new List<int>();
    }

    /// <summary>
    /// Pesagem de um caminhão: expedição de ração ou recebimento de grãos.
    /// </summary>
    public class Pesagem
    {
        public int Id { get; set; }
        public string PrefixoDaBalanca { get; set; }
        public int NumeroDoTicket { get; set; }
        public DateTime DataEHoraDaEntrada { get; set; }
        public string PrimeiraPlaca { get; set; }
        public decimal PesoNaEntrada { get; set; }
        public decimal? PesoNaSaida { get; set; }
        public bool IsExpedicao { get; set; }

        public decimal? PesoLiquido => PesoNaSaida.HasValue ? System.Math.Abs(PesoNaSaida.Value - PesoNaEntrada) : (decimal?)null;
    }

    public class Granja
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public bool SituacaoAsBoolean { get; set; }
        public int IdLocalDeArmazenagem { get; set; }
    }

    public class Dados
    {
        private long marca;

        public List<Usuario> Usuarios { get; set; } = new List<Usuario>();
        public List<ParametroDeSistemaDTO> ParametrosDeSistema { get; set; } = new List<ParametroDeSistemaDTO>();
        public List<UnidadeDeMedidaDTO> UnidadesDeMedida { get; set; } = new List<UnidadeDeMedidaDTO>();
        public List<GrupoDeEstoqueDTO> GruposDeEstoque { get; set; } = new List<GrupoDeEstoqueDTO>();
        public List<CadastroDeItemDeEstoqueDTO> ItensDeEstoque { get; set; } = new List<CadastroDeItemDeEstoqueDTO>();
        public List<CustoMedioDeEstoqueDTO> CustosMedios { get; set; } = new List<CustoMedioDeEstoqueDTO>();
        public List<FormulaDeRacaoDTO> Formulas { get; set; } = new List<FormulaDeRacaoDTO>();
        public List<Granja> Granjas { get; set; } = new List<Granja>();
        public List<LocalDeArmazenagemDTO> LocaisDeArmazenagem { get; set; } = new List<LocalDeArmazenagemDTO>();
        public List<AnoAgricolaDTO> AnosAgricolas { get; set; } = new List<AnoAgricolaDTO>();
        public List<PedidoDeRacaoDTO> Pedidos { get; set; } = new List<PedidoDeRacaoDTO>();
        public List<InventarioDeRacoesEmGranjaDTO> Inventarios { get; set; } = new List<InventarioDeRacoesEmGranjaDTO>();
        public List<Pesagem> Pesagens { get; set; } = new List<Pesagem>();
        public List<MotoristaDTO> Motoristas { get; set; } = new List<MotoristaDTO>();
        public List<VeiculoDTO> Veiculos { get; set; } = new List<VeiculoDTO>();
        public List<OrdemDeCarregamentoDeRacaoDTO> OrdensDeCarregamento { get; set; } = new List<OrdemDeCarregamentoDeRacaoDTO>();
        public DateTime? PrazoDeLancamento { get; set; }
        public List<EmpresaDTO> Empresas { get; set; } = new List<EmpresaDTO>();
        public List<ClienteFornecedorDTO> ClientesFornecedores { get; set; } = new List<ClienteFornecedorDTO>();
        public List<Balanca> Balancas { get; set; } = new List<Balanca>();
        public List<AnaliseDeMilhoDTO> AnalisesDeMilho { get; set; } = new List<AnaliseDeMilhoDTO>();
        public List<CentroDeCustoDTO> CentrosDeCusto { get; set; } = new List<CentroDeCustoDTO>();
        public List<ConsumoDeRacaoDTO> ConsumosDeRacoes { get; set; } = new List<ConsumoDeRacaoDTO>();
        public List<BateladaProduzida> Bateladas { get; set; } = new List<BateladaProduzida>();
        public List<LoteDeIngrediente> LotesDeIngredientes { get; set; } = new List<LoteDeIngrediente>();
        public List<CategoriaDeRacao> CategoriasDeRacoes { get; set; } = new List<CategoriaDeRacao>();
        public Dictionary<int, int> CategoriasDasRacoes { get; set; } = new Dictionary<int, int>();
        public List<PlanoDiarioDeProducaoDeRacoesDTO> PlanosDiarios { get; set; } = new List<PlanoDiarioDeProducaoDeRacoesDTO>();
        public List<TransacaoRealizada> TransacoesRealizadas { get; set; } = new List<TransacaoRealizada>();
        public List<WorkflowDeProducaoDeRacoesDTO> Workflows { get; set; } = new List<WorkflowDeProducaoDeRacoesDTO>();
        public ToleranciasPesagemIngredientesParaRacoesDTO Tolerancias { get; set; } = new ToleranciasPesagemIngredientesParaRacoesDTO();
        public FaixasDePesoDeIngredientesParaRacoesDTO FaixasDePeso { get; set; } = new FaixasDePesoDeIngredientesParaRacoesDTO();
        public List<PrescricaoDeMedicamentosParaRacaoDTO> Prescricoes { get; set; } = new List<PrescricaoDeMedicamentosParaRacaoDTO>();
        public List<DocumentoCompartilhadoDTO> Documentos { get; set; } = new List<DocumentoCompartilhadoDTO>();
        public List<PesagemGravada> PesagensDeIngredientes { get; set; } = new List<PesagemGravada>();
        public List<DosagemDeMedicamentosParaRacaoDTO> Dosagens { get; set; } = new List<DosagemDeMedicamentosParaRacaoDTO>();
        public List<ConferenciaGravada> Conferencias { get; set; } = new List<ConferenciaGravada>();
        public List<RegistroDeProducao> RegistrosDeProducao { get; set; } = new List<RegistroDeProducao>();
        public List<GradeDeSensibilidadeDTO> GradesDeSensibilidade { get; set; } = new List<GradeDeSensibilidadeDTO>();
        public List<CustosFabrisDTO> CustosFabris { get; set; } = new List<CustosFabrisDTO>();

        /// <summary>
        /// As sessões abertas e os seus usuários.
        /// </summary>
        public Dictionary<string, Usuario> Sessoes { get; } = new Dictionary<string, Usuario>();

        public string NomeDoItem(int id) => ItensDeEstoque.FirstOrDefault(i => i.Id == id)?.Nome;
        public string NomeDoUsuario(int id) => Usuarios.FirstOrDefault(u => u.Id == id)?.Nome;
        public string NomeDaGranja(int id) => Granjas.FirstOrDefault(g => g.Id == id)?.Nome;
        public string Parametro(string nome) => ParametrosDeSistema.FirstOrDefault(p => p.Nome == nome)?.Valor;

        /// <summary>
        /// Nova marca de concorrência, a cada gravação.
        /// </summary>
        public long NovaMarca() => ++marca;
    }
}
