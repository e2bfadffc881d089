/*
 * Shows one ration order without editing: the constructor keeps the DTO, and on Load the grid is
 * bound to its items and the labels to its id, issue date, farm name and cancellation date.
 */
using System;
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase.generico;

namespace ValdaRio
{
    /// <summary>
    /// Mostra um pedido de rações, só para consulta.
    /// </summary>
    public partial class FConsultaPedidoDeRacao : GenericFormModal
    {
        private readonly PedidoDeRacaoDTO pedido;

        public FConsultaPedidoDeRacao(PedidoDeRacaoDTO pedido)
        {
            InitializeComponent();
            this.pedido = pedido;
        }

        public override void AtribuiDataSources()
        {
            gridItens.DataSource = pedido.Itens;
        }

        public override void AtribuiDataBindings()
        {
            lbId.DataBindings.Add("Text", pedido, "Id");
            // Formatting is switched on so the dd/MM/yyyy pattern applies, and the Never mode
            // keeps the label from writing back to the DTO; the cancellation date below is bound
            // the same way.
            lbDataDeEmissao.DataBindings.Add("Text", pedido, "DataDeEmissao", true, DataSourceUpdateMode.Never, null, "dd/MM/yyyy");
            lbGranja.DataBindings.Add("Text", pedido, "NomeDaGranja");
            lbDataDeCancelamento.DataBindings.Add("Text", pedido, "DataDeCancelamento", true, DataSourceUpdateMode.Never, null, "dd/MM/yyyy");
        }

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
            AtribuiDataBindings();
        }
    }
}
