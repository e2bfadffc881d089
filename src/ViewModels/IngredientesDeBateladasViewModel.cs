/*
 * Shows the ingredients of one feed batch as a list of rows with a totals row at the end. The view
 * model copies each ingredient of the batch into an IngredienteVM row. It then adds one SumarioVM
 * row whose values are computed from the same batch. It also exposes the batch's production date
 * and product name, including as label/value pairs for display. Load errors are passed to the view
 * instead of being thrown.
 */
using DataTransfer.DTO;
using Infra.Type;
using GRBase.viewModel;
using ValdaRio.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValdaRio.ViewModels
{
    public class IngredientesDeBateladasViewModel : VmBase
    {
        /// <summary>
        /// Receives load errors through showMessage.
        /// </summary>
        private readonly IIngredientesDeBateladasView view;
        private readonly BateladaDeRacaoDTO batelada;

        /// <summary>
        /// Builds a new dictionary on every read. Because it calls DataDeProducao.Value, reading it
        /// throws InvalidOperationException when the batch has no production date.
        /// </summary>
        public Dictionary<string,string> FilterDescriptions
        {
            get { return new Dictionary<string, string>{
                    { "Data de produção: ", batelada.DataDeProducao.Value.ToString("dd/MM/yyyy") },
                    { "Produto: ",          batelada.NomeDoItemDeEstoque },
                };
            }
        }

        public DateTime? DataDeProducao { get { return batelada.DataDeProducao; } }

        public string NomeDoItemDeEstoque { get { return batelada.NomeDoItemDeEstoque; } }

        /// <summary>
        /// Holds one row per ingredient, in the batch's order, followed by a single SumarioVM row.
        /// </summary>
        public ExtendedBindingList<IngredienteVM> Ingredientes { get; } = new ExtendedBindingList<IngredienteVM>();

        public IngredientesDeBateladasViewModel(IIngredientesDeBateladasView view, BateladaDeRacaoDTO batelada)
        {
            this.view = view;
            this.batelada = batelada;

            // Rows are loaded once, here, so later changes to the batch's ingredient list add or
            // remove no rows.
            this.carregaIngredientes();
        }

        /// <summary>
        /// If an ingredient or the batch's list makes this fail, the rows added so far stay, no
        /// totals row is added, and the exception goes to the view.
        /// </summary>
        private void carregaIngredientes()
        {
            try
            {
                foreach (var ingrediente in batelada.Ingredientes)
                {
                    this.Ingredientes.AddItem(new IngredienteVM(ingrediente));
                }

                this.Ingredientes.AddItem(new SumarioVM(batelada));
            }
            catch (Exception e)
            {
                this.view.showMessage(e);
            }
        }

        #region Definições Privadas

        /// <summary>
        /// Wraps one ingredient of the batch. The properties are virtual so the totals row can
        /// replace every value without holding an ingredient.
        /// </summary>
        public class IngredienteVM : VmBase
        {
            public BateladaDeRacaoDTO.Ingrediente Ingrediente { get; }

            public virtual string NomeDoProduto { get { return Ingrediente.NomeDoProduto; } }

            public virtual string NumeroDoLote { get { return Ingrediente.NumeroDoLote; } }

            public virtual decimal Quantidade { get { return Ingrediente.Quantidade; } }

            public virtual decimal? CustoMedio { get { return Ingrediente.CustoMedio; } }

            public virtual decimal? EstoqueAtual { get { return Ingrediente.EstoqueAtual; } }

            public IngredienteVM()
            {

            }

            public IngredienteVM(BateladaDeRacaoDTO.Ingrediente ingrediente)
            {
                this.Ingrediente = ingrediente;

            }

        }

        /// <summary>
        /// The totals row. It is built with the parameterless base constructor, so Ingrediente is
        /// null, and each override avoids touching it.
        /// </summary>
        public class SumarioVM : IngredienteVM
        {
            private readonly BateladaDeRacaoDTO batelada;

            public override string NomeDoProduto { get { return null; } }

            public override string NumeroDoLote { get { return null; } }

            /// <summary>
            /// Recomputed on every read from the batch's current ingredients. For example, 10 and 5
            /// give 15.
            /// </summary>
            public override decimal Quantidade { get { return this.batelada.Ingredientes.Sum(f => f.Quantidade); } }

            /// <summary>
            /// Adds quantity times cost over all ingredients, so the result is a total cost, not an
            /// average. A null cost makes its product null, and Sum skips nulls. For example, 10 at
            /// 2 and 5 at null give 20. If every cost is null, the result is 0.
            /// </summary>
            public override decimal? CustoMedio { get { return this.batelada.Ingredientes.Sum(i => i.Quantidade * i.CustoMedio); } }

            public override decimal? EstoqueAtual { get { return null; } }

            public SumarioVM(BateladaDeRacaoDTO batelada)
            {
                this.batelada = batelada;
            }
        }

        #endregion
    }
}
