/*
 * Lists feed formulas, one row per formula. Each row carries a flat subset of the formula header,
 * without ingredient lines or TimeStamp; Formulas starts empty.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Lista de fórmulas de rações, uma linha por fórmula.
    /// </summary>
    public class FormulasDeRacoesDTO
    {
        public List<FormulaDTO> Formulas { get; set; } = new List<FormulaDTO>();

        public class FormulaDTO
        {
            public int Id { get; set; }
            public int IdProduto { get; set; }
            public string NomeDoProduto { get; set; }
            public int Versao { get; set; }
            /// <summary>
            /// Nullable as in the full formula, so a row may show no activation or inactivation.
            /// </summary>
            public DateTime? DataDaAtivacao { get; set; }
            public DateTime? DataDaInativacao { get; set; }
            public DateTime DataDaImplantacao { get; set; }
            public string NomeDoUsuario { get; set; }
            public decimal PercentagemMilhoSeco { get; set; }
            public decimal PercentagemMilhoUmido { get; set; }
        }
    }
}
