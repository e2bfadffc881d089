/*
 * A modal list of the feed-consumption entries for one cost centre and reference date, backed by a
 * view model that owns the list and the changed flag. On Load the grid and the description label
 * are bound to the view model. The toolbar buttons pass the selected row index to the view model.
 * EditaConsumo, part of the view's interface, shows the dialog for a single entry. Fechar passes
 * IsAlterado to Fecha.
 */
using System;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.classes;
using GRBase.generico;
using ValdaRio.Interfaces;
using ValdaRio.ViewModels;

namespace ValdaRio.Views
{
    /// <summary>
    /// The manual consumption entries of a cost centre on a day; closes with OK when any changed.
    /// </summary>
    public partial class ConsumoDeRacoesPorDataView : GenericFormModal, IConsumoDeRacoesPorDataView
    {
        private readonly ConsumoDeRacoesPorDataViewModel viewModel;

        public ConsumoDeRacoesPorDataView(int idCentroDeCusto, DateTime dataDeReferencia)
        {
            InitializeComponent();
            viewModel = new ConsumoDeRacoesPorDataViewModel(this, idCentroDeCusto, dataDeReferencia);
        }

        public override void AtribuiDataSources()
        {
            gridItens.DataSource = viewModel.Consumos;
        }

        public override void AtribuiDataBindings()
        {
            lbDescricao.DataBindings.Add("Text", viewModel, "Descricao");
        }

        public bool EditaConsumo(ConsumoDeRacaoDTO consumo, bool isModoConsulta)
        {
            // The using block disposes the child dialog once it closes; the method returns true
            // only when that dialog ended with OK.
            using (var view = new ConsumoDeRacaoView(consumo, isModoConsulta))
                return view.ShowDialog(this) == DialogResult.OK;
        }

        private void view_Load(object sender, EventArgs e)
        {
            // Binding waits for Load, after the constructor has created the view model that both
            // calls read from.
            AtribuiDataSources();
            AtribuiDataBindings();
        }

        private void btIncluir_Click(object sender, EventArgs e) => viewModel.Inclui();

        private void btAlterar_Click(object sender, EventArgs e) => viewModel.Altera(gridItens.SelectedIndex());

        private void btConsultar_Click(object sender, EventArgs e) => viewModel.Consulta(gridItens.SelectedIndex());

        private void btExcluir_Click(object sender, EventArgs e) => viewModel.Exclui(gridItens.SelectedIndex());

        private void btFechar_Click(object sender, EventArgs e) => Fecha(viewModel.IsAlterado);
    }
}
