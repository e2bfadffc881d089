/*
 * Represents one feed formula version and its ingredient lines as a mutable object graph. Itens
 * starts as an empty list, so a new instance can be filled without a null check.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Fórmula de ração completa, com os seus ingredientes.
    /// </summary>
    public class FormulaDeRacaoDTO
    {
        public int Id { get; set; }
        public long TimeStamp { get; set; }
        public int Versao { get; set; }
        public int IdProduto { get; set; }
        public string NomeDoProduto { get; set; }
        public int IdUsuario { get; set; }
        public string NomeDoUsuario { get; set; }
        public DateTime DataDaImplantacao { get; set; }
        /// <summary>
        /// Both dates are nullable, so a formula can have neither activation nor inactivation set.
        /// </summary>
        public DateTime? DataDaAtivacao { get; set; }
        public DateTime? DataDaInativacao { get; set; }
        public decimal PercentagemMilhoSeco { get; set; }
        public decimal PercentagemMilhoUmido { get; set; }
        public List<Item> Itens { get; set; } = new List<Item>();

        public class Item
        {
            public int Id { get; set; }
            /// <summary>
            /// The parent does not set this value when items are added; whoever builds each item
            /// fills it.
            /// </summary>
            public int IdFormulaDeRacao { get; set; }
            public int IdProduto { get; set; }
            public string NomeDoProduto { get; set; }
            public decimal Quantidade { get; set; }
            public decimal Tolerancia { get; set; }
            public decimal CustoUnitario { get; set; }
            /// <summary>
            /// This is a stored value and is not computed here from Quantidade and CustoUnitario.
            /// </summary>
            public decimal CustoDoIngrediente { get; set; }
        }
    }
}
