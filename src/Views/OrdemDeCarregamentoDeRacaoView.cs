/*
 * Lets the user edit a loading order's vehicle plate and each item's lot, box and seal, or only
 * view the order. The constructor keeps the order object and the mode. Load binds the item grid
 * and the header controls to that order. In consultation mode it then locks the header panel and
 * the grid and hides Save. Save posts the whole order to the server and keeps the timestamp it
 * returns.
 */
using System;
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase.generico;
using WebserviceClients.Rest;

namespace ValdaRio.Views
{
    /// <summary>
    /// Edits a loading order before its shipment (vehicle plate, lot, box and seal of each item), or
    /// shows it for consultation.
    /// </summary>
    public partial class OrdemDeCarregamentoDeRacaoView : GenericFormModal
    {
        private readonly OrdemDeCarregamentoDeRacaoDTO ordem;
        private readonly bool isModoConsulta;

        public OrdemDeCarregamentoDeRacaoView(OrdemDeCarregamentoDeRacaoDTO ordem, bool isModoConsulta)
        {
            InitializeComponent();
            this.ordem = ordem;
            this.isModoConsulta = isModoConsulta;
        }

        public override void AtribuiDataSources()
        {
            gridItens.DataSource = ordem.Itens;
        }

        public override void AtribuiDataBindings()
        {
            lbId.DataBindings.Add("Text", ordem, "Id");
            lbGranja.DataBindings.Add("Text", ordem, "NomeDaGranja");
            // DataSourceUpdateMode.Never makes these labels display-only. The format strings apply
            // because formatting is enabled, so a quantity of 1234.5 shows with digit grouping and
            // two decimals.
            lbDataDeEmissao.DataBindings.Add("Text", ordem, "DataDeEmissao", true, DataSourceUpdateMode.Never, null, "dd/MM/yyyy");
            lbQuantidadePedida.DataBindings.Add("Text", ordem, "QuantidadePedida", true, DataSourceUpdateMode.Never, null, "#,##0.00");
            lbDataDeEmbarque.DataBindings.Add("Text", ordem, "DataDeEmbarque", true, DataSourceUpdateMode.Never, null, "dd/MM/yyyy");
            lbDataDeEntrega.DataBindings.Add("Text", ordem, "DataDeEntrega", true, DataSourceUpdateMode.Never, null, "dd/MM/yyyy");
            // OnPropertyChanged writes the plate into the order on each keystroke, so Save posts
            // the current text even if the box never loses focus.
            tbPlacaDoVeiculo.DataBindings.Add("Text", ordem, "PlacaDoVeiculo", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        public override void AplicaModoConsulta()
        {
            AplicaModoConsulta(panelDados);
            gridItens.ReadOnly = true;
            btSalvar.Visible = false;
            btCancelar.Text = "Fechar";
        }

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
            AtribuiDataBindings();
            // Consultation mode is applied last, over controls that are already bound.
            if (isModoConsulta)
                AplicaModoConsulta();
        }

        /// <summary>
        /// Closes with OK only after the server has saved the order.
        /// </summary>
        private void btSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a grid cell that is still being edited into its item, so a lot, box or
                // seal typed last is included in the post.
                gridItens.EndEdit();
                showWaitCursor();
                // The server's returned TimeStamp is copied back into the order object.
                ordem.TimeStamp = RestClient.Post<IdentificadorDTO>("RacoesAPI/OrdensDeCarregamento/SalvaOrdem", ordem).TimeStamp;
                // This line is reached only if the post succeeds. If it fails, the form stays open
                // and shows the error, and the finally block restores the cursor in both cases.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }
    }
}
