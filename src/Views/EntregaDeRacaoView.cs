/*
 * Shows a loading order's details read-only and lets the user type the delivery date, which the
 * DataDeEntrega property writes straight into the caller's DTO. The load handler calls
 * AtribuiDataBindings; Salvar checks the date, posts the DTO to the server, copies the returned
 * time stamp back onto it and closes the form with OK.
 */
using System;
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase.generico;
using WebserviceClients.Rest;
using MyDate = Infra.TypeExtension.MyDate;

namespace ValdaRio.Views
{
    /// <summary>
    /// Records the delivery of a shipped loading order at the farm.
    /// </summary>
    public partial class EntregaDeRacaoView : GenericFormModal
    {
        /// <summary>
        /// The caller's DTO, changed in place: DataDeEntrega is written on each edit, even if the
        /// dialog is later cancelled, and TimeStamp is written after a successful save.
        /// </summary>
        private readonly EntregaDeRacaoDTO entrega;

        public string DataDeEntrega
        {
            get => entrega.DataDeEntrega?.ToString("dd/MM/yyyy") ?? string.Empty;
            set
            {
                // Skips unchanged text, so the binding's write-back does not parse the date again
                // or raise another change notice.
                if (string.Equals(DataDeEntrega, value, StringComparison.Ordinal))
                    return;
                var data = MyDate.FormatAndParse(value);
                // A parse result of DateTime.MinValue is stored as no date, so the save check
                // later rejects it.
                entrega.DataDeEntrega = data == DateTime.MinValue ? (DateTime?)null : data;
                NotifyPropertyChanged("DataDeEntrega");
            }
        }

        public EntregaDeRacaoView(EntregaDeRacaoDTO entrega)
        {
            InitializeComponent();
            this.entrega = entrega;
        }

        public override void AtribuiDataBindings()
        {
            lbIdOrdem.DataBindings.Add("Text", entrega, "IdOrdem");
            lbGranja.DataBindings.Add("Text", entrega, "NomeDaGranja");
            // These bindings never write back, so the labels only display the order's data.
            lbDataDeEmissao.DataBindings.Add("Text", entrega, "DataDeEmissao", true, DataSourceUpdateMode.Never, null, "dd/MM/yyyy");
            lbDataDeEmbarque.DataBindings.Add("Text", entrega, "DataDeEmbarque", true, DataSourceUpdateMode.Never, null, "dd/MM/yyyy");
            lbQuantidadeTotal.DataBindings.Add("Text", entrega, "QuantidadeTotal", true, DataSourceUpdateMode.Never, null, "#,##0.00");
            // OnPropertyChanged sends every edit through the DataDeEntrega setter, so the DTO
            // always holds the current text's date.
            tbDataDeEntrega.TextBox.DataBindings.Add("Text", this, "DataDeEntrega", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataBindings();
        }

        /// <summary>
        /// Closes with OK only after the server has recorded the delivery.
        /// </summary>
        private void btSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                if (!entrega.DataDeEntrega.HasValue)
                    throw new Exception("Data de entrega não informada!");
                // Compared with the shipment's date part only, so a shipment at 10/03 14:00 still
                // allows delivery on 10/03.
                if (entrega.DataDeEntrega.Value < entrega.DataDeEmbarque.Date)
                    throw new Exception("A data de entrega não pode ser anterior ao embarque!");
                showWaitCursor();
                // DialogResult is set only if Post returns without throwing; any exception,
                // including the two checks above, is shown and the form stays open.
                entrega.TimeStamp = RestClient.Post<IdentificadorDTO>("RacoesAPI/OrdensDeCarregamento/RegistraEntrega", entrega).TimeStamp;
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
