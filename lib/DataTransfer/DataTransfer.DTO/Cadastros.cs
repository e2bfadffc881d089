using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Credenciais de entrada no sistema.
    /// </summary>
    public class CredenciaisDTO
    {
        public string Usuario { get; set; }
        public string Senha { get; set; }
    }

    /// <summary>
    /// Sessão aberta: o usuário e as funcionalidades que ele pode acessar.
    /// </summary>
    public class SessaoDTO
    {
        public string SessionId { get; set; }
        public UsuarioDTO Usuario { get; set; }
        public List<int> Funcionalidades { get; set; } = new List<int>();
    }

    public class UsuarioDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }

    public class ParametroDeSistemaDTO
    {
        public string Nome { get; set; }
        public string Valor { get; set; }
    }

    public class UnidadeDeMedidaDTO
    {
        public int Id { get; set; }
        public string Abreviatura { get; set; }
        public string Descricao { get; set; }
    }

    /// <summary>
    /// Grupo de estoque; diz se os seus itens são rações, ingredientes ou medicamentos.
    /// </summary>
    public class GrupoDeEstoqueDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public bool IsRacao { get; set; }
        public bool IsIngredienteParaRacao { get; set; }
        public bool IsMedicamentoVeterinario { get; set; }
    }

    public class CadastroDeItemDeEstoqueDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public int IdUnidade { get; set; }
        public int IdGrupo { get; set; }
        public bool Ativo { get; set; }
    }

    public class LocalDeArmazenagemDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public bool ArmazenaRacoes { get; set; }
    }

    public class AnoAgricolaDTO
    {
        public int Id { get; set; }
        public int AnoInicial { get; set; }

        /// <summary>
        /// O ano agrícola como "2025/2026".
        /// </summary>
        public string AnoFormatado => $"{AnoInicial}/{AnoInicial + 1}";
    }

    public class EmpresaDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public bool Ativa { get; set; }
        public byte[] Logotipo { get; set; }
    }

    public class ClienteFornecedorDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public bool IsFornecedor { get; set; }
        public bool IsVeterinario { get; set; }
        public bool Ativo { get; set; }
    }

    /// <summary>
    /// Balança: como se comunica e o coeficiente que converte a leitura em quilos.
    /// </summary>
    public class BalancaDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Comunicacao { get; set; }
        public decimal CoeficienteDeCorrecao { get; set; }
    }
}
