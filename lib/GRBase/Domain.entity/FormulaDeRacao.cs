using System.Collections.Generic;

namespace Domain.entity
{
    /// <summary>
    /// Fórmula de ração; a lista de itens pode trazer a linha de totais no fim.
    /// </summary>
    public class FormulaDeRacao
    {
        public List<ItemDeFormulaDeRacao> Itens { get; set; } = new List<ItemDeFormulaDeRacao>();
    }

    public class ItemDeFormulaDeRacao
    {
        /// <summary>
        /// Marca a linha de totais.
        /// </summary>
        public bool IsSummary { get; set; }
        public string NomeDoProduto { get; set; }
        public decimal Quantidade { get; set; }
        public decimal CustoUnitario { get; set; }
        public decimal CustoDoIngrediente { get; set; }
    }
}
