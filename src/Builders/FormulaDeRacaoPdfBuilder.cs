/*
 * Builds the feed formula PDF from a DTO by copying it into a FormulaDeRacao entity and passing
 * that to ConsultaFormulaDeRacaoPdfBuilder. The other arguments are passed through unchanged.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataTransfer.DTO;
using Domain.entity;

namespace ValdaRio.Builders
{
    /// <summary>
    /// PDF of a feed formula DTO, laid out by ConsultaFormulaDeRacaoPdfBuilder.
    /// </summary>
    public static class FormulaDeRacaoPdfBuilder
    {
        public static MemoryStream Build(FormulaDeRacaoDTO formula, string reportTitle, Dictionary<string, string> filterDescriptions, string textFooter, bool rotate)
        {
            // Only Itens is filled, and each item gets only its product name, quantity, unit cost
            // and ingredient cost. Every other field of the entity keeps its default.
            var entidade = new FormulaDeRacao
            {
                Itens = formula.Itens.Select(i => new ItemDeFormulaDeRacao
                {
                    NomeDoProduto = i.NomeDoProduto,
                    Quantidade = i.Quantidade,
                    CustoUnitario = i.CustoUnitario,
                    CustoDoIngrediente = i.CustoDoIngrediente
                }).ToList()
            };
            return ConsultaFormulaDeRacaoPdfBuilder.Build(entidade, reportTitle, filterDescriptions, textFooter, rotate);
        }
    }
}
