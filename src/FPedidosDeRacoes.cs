/*
 * Shows feed orders for a date period in a read-only grid and lets the user add, edit, delete,
 * view and cancel them, filter by column, and export to PDF or Excel. On load the period defaults
 * to the last month, and the date boxes are bound to the DataInicial and DataFinal properties.
 * carregaPedidos then posts the period to the REST service and wraps the result in a
 * FilterManager, whose FilteredData list becomes the grid's data source. calculaSumario keeps one
 * IsSummary entry holding the quantity totals, and the handlers treat the grid's last row as that
 * entry: edit, delete, view and cancel skip it, and it is drawn bold and blanked outside the
 * quantity columns. Inserts, edits, deletes and filter changes are each followed by calculaSumario
 * so the totals stay current.
 */
using DataTransfer.DTO;
using Domain.entity;
using Domain.selectable;
using Domain.service;
using Facilities.Caches;
using Facilities.classes;
using GRBase.generico;
using GRBase.selecao;
using ValdaRio.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Presentation.Infra.Context;
using WebserviceClients.Rest;
using WebserviceClients.Services;
using Button = System.Windows.Forms.Button;
using Cursors = System.Windows.Forms.Cursors;
using DataGridViewAutoSizeColumnMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode;
using DataGridViewCell = System.Windows.Forms.DataGridViewCell;
using DataGridViewCellEventArgs = System.Windows.Forms.DataGridViewCellEventArgs;
using DataGridViewCellFormattingEventArgs = System.Windows.Forms.DataGridViewCellFormattingEventArgs;
using DataGridViewCellPaintingEventArgs = System.Windows.Forms.DataGridViewCellPaintingEventArgs;
using DataGridViewColumn = System.Windows.Forms.DataGridViewColumn;
using DataGridViewComboBoxColumn = System.Windows.Forms.DataGridViewComboBoxColumn;
using DataGridViewContentAlignment = System.Windows.Forms.DataGridViewContentAlignment;
using DataGridViewHeaderBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle;
using DataGridViewTriState = System.Windows.Forms.DataGridViewTriState;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using Label = System.Windows.Forms.Label;
using MyDate = Infra.TypeExtension.MyDate;
using Pedido = DataTransfer.DTO.PedidosDeRacaoDTO.Pedido;
using ToolStrip = System.Windows.Forms.ToolStrip;
using ToolStripButton = System.Windows.Forms.ToolStripButton;
using ToolStripDropDownButton = System.Windows.Forms.ToolStripDropDownButton;
using ToolStripItemClickedEventArgs = System.Windows.Forms.ToolStripItemClickedEventArgs;
using ToolStripSeparator = System.Windows.Forms.ToolStripSeparator;
using Type = System.Type;

namespace ValdaRio
{
    public class FPedidosDeRacoes : GenericFormChild
    {
        /// <summary>
        /// Holds the start of the period. DateTime.MinValue means no date was entered; the
        /// DataInicial getter shows it as empty text and validaDatas reports it as not informed.
        /// </summary>
        private DateTime dataInicial;
        private DateTime dataFinal;
        /// <summary>
        /// Null until the first successful carregaPedidos. After that it owns both the loaded
        /// orders and the filtered list bound to the grid, and every later load replaces it with a
        /// new instance.
        /// </summary>
        private FilterManager<Pedido> filterManager;
        private IContainer components;
        private ToolStrip toolBar;
        private ToolStripButton btIncluir;
        private ToolStripButton btEditar;
        private ToolStripButton btExcluir;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btAtualizar;
        private Panel panel1;
        private Label label1;
        private Button btOK;
        private ToolStripButton btConsultar;
        private ToolStripButton btCancelar;
        private ToolStripDropDownButton btFiltrar;
        private DataGridView grid;
        private BindingSource bindingSource;
        public ImageList imageList;
        private ToolStripSeparator toolStripSeparator1;
        private DataGridViewTextBoxColumn idPedidoDeRacaoDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn dataDeEmissaoDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn nomeDaGranjaDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn dataDeCancelamentoDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn QuantidadePedida;
        private DataGridViewTextBoxColumn QuantidadeAjustada;
        private DataGridViewTextBoxColumn QuantidadeProgramada;
        private DataGridViewTextBoxColumn QuantidadeProduzida;
        private DataGridViewTextBoxColumn QuantidadeExpedida;
        private DataGridViewTextBoxColumn QuantidadeRecebida;
        private ToolStripDropDownButton mnExportarParaPdf;
        private ToolStripMenuItem mnExportarParaExcel;
        private ToolStripMenuItem mnExportarPdf;
        private GRBase.components.DateTextBox tbDataFinal;
        private GRBase.components.DateTextBox tbDataInicial;

        #region Propriedades

        public string DataInicial
        {
            // Uses the same dd/MM/yyyy pattern as the binding, so the text box round-trips the
            // value.
            get => dataInicial == DateTime.MinValue ? string.Empty : dataInicial.ToString("dd/MM/yyyy");
            set
            {
                // Comparing with the current formatted text means re-entering the same text
                // neither reparses it nor raises PropertyChanged again. This matters because the
                // binding writes back on every property change.
                if (string.Equals(DataInicial, value, StringComparison.Ordinal))
                    return;

                // Whatever MyDate.FormatAndParse returns is stored as is; validaDatas, not this
                // setter, decides whether the date is usable.
                dataInicial = MyDate.FormatAndParse(value);
                NotifyPropertyChanged("DataInicial");
            }
        }

        /// <summary>
        /// Mirrors DataInicial for the end of the period, with the same empty-text and no-repeat
        /// rules.
        /// </summary>
        public string DataFinal
        {
            get => dataFinal == DateTime.MinValue ? string.Empty : dataFinal.ToString("dd/MM/yyyy");
            set
            {
                if (string.Equals(DataFinal, value, StringComparison.Ordinal))
                    return;

                dataFinal = MyDate.FormatAndParse(value);
                NotifyPropertyChanged("DataFinal");
            }
        }

        #endregion

        public FPedidosDeRacoes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds each date box's Text two-way to the matching property. With OnPropertyChanged the
        /// setter runs on every text change, and view_Load calls this only after assigning the
        /// default dates, so the boxes open showing them.
        /// </summary>
        public override void AtribuiDataBindings()
        {
            tbDataInicial.TextBox.DataBindings.Add("Text", this, "DataInicial", true, DataSourceUpdateMode.OnPropertyChanged, null, "dd/MM/yyyy");
            tbDataFinal.TextBox.DataBindings.Add("Text", this, "DataFinal", true, DataSourceUpdateMode.OnPropertyChanged, null, "dd/MM/yyyy");
        }

        /// <summary>
        /// If the request fails, the error is shown and filterManager and the grid stay as they
        /// were. The finally block restores the cursor either way.
        /// </summary>
        private void carregaPedidos()
        {
            try
            {
                showWaitCursor();

                var filtro = new BasicPeriodoDTO {DataInicial = dataInicial, DataFinal = dataFinal};
                var consultaPedidos = RestClient.Post<PedidosDeRacaoDTO>("RacoesAPI/Pedidos", filtro);

                // The summary is computed after binding, so it lands in the same list the grid
                // displays.
                filterManager = new FilterManager<Pedido>(consultaPedidos.Pedidos);
                grid.DataSource = filterManager.FilteredData;
                calculaSumario();

                SortGrid<Pedido>(grid, 1);
            }
            catch (Exception exception)
            {
                showMessage(exception);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        /// <summary>
        /// Finds or appends the single IsSummary entry, then sums the six quantities over every
        /// other entry of the filtered list, so the totals follow the active filter. For example,
        /// orders with QuantidadePedida of 1,000 and 2,500 give a summary of 3,500. An empty list
        /// still gets a summary with zero totals.
        /// </summary>
        private void calculaSumario()
        {
            var resumo = filterManager.FilteredData.FirstOrDefault(p => p.IsSummary);
            if (resumo == null)
            {
                resumo = new Pedido {IsSummary = true};
                filterManager.FilteredData.Add(resumo);
            }

            // Excluding the summary keeps it from adding its own previous totals into the new
            // ones.
            var pedidos = filterManager.FilteredData.Where(p => !p.IsSummary).ToList();

            resumo.QuantidadePedida = pedidos.Sum(i => i.QuantidadePedida);
            resumo.QuantidadeAjustada = pedidos.Sum(i => i.QuantidadeAjustada);
            resumo.QuantidadeProgramada = pedidos.Sum(i => i.QuantidadeProgramada);
            resumo.QuantidadeProduzida = pedidos.Sum(i => i.QuantidadeProduzida);
            resumo.QuantidadeExpedida = pedidos.Sum(i => i.QuantidadeExpedida);
            resumo.QuantidadeRecebida = pedidos.Sum(i => i.QuantidadeRecebida);

            // Resets the last position, where a newly appended summary lands, so the grid rereads
            // its totals. This relies on the summary being the last entry.
            filterManager.FilteredData.ResetItem(filterManager.FilteredData.Count - 1);
        }

        /// <summary>
        /// Collects every applicable message before throwing a single Exception with them on
        /// separate lines, so the user sees all problems at once.
        /// </summary>
        private void validaDatas()
        {
            var erros = new System.Text.StringBuilder();

            var dataInicialInformada = dataInicial > DateTime.MinValue;
            if (!dataInicialInformada)
                erros.AppendLine("Data inicial não informada!");

            // Valid means later than SqlDateTime.MinValue, the lowest value SQL Server's datetime
            // type accepts. The check is strict, so that exact instant is rejected.
            var dataInicialValida = dataInicial > (DateTime) SqlDateTime.MinValue;
            if (dataInicialInformada && !dataInicialValida)
                erros.AppendLine("Data inicial inválida!");

            var dataFinalInformada = dataFinal > DateTime.MinValue;
            if (!dataFinalInformada)
                erros.AppendLine("Data final não informada!");

            var dataFinalValida = dataFinal > (DateTime) SqlDateTime.MinValue;
            if (dataFinalInformada && !dataFinalValida)
                erros.AppendLine("Data final inválida!");

            // Equal dates pass.
            var dataFinalMaiorOuIgualAInicial = dataFinal >= dataInicial;
            // The order and span checks run only when both dates passed both earlier checks, so a
            // missing date is not also reported as out of order.
            if (dataInicialInformada & dataInicialValida & dataFinalInformada & dataFinalValida & !dataFinalMaiorOuIgualAInicial)
                erros.AppendLine("Data final menor que data inicial!");

            if (dataInicialInformada & dataInicialValida & dataFinalInformada & dataFinalValida & dataFinalMaiorOuIgualAInicial)
            {
                // TimeSpan.Days counts whole days, so dates 366 days apart pass and 367 days apart
                // fail.
                if ((dataFinal - dataInicial).Days > 366)
                    erros.AppendLine("Período superior a 1 ano!");
            }

            if (erros.Length > 0)
                throw new Exception(erros.ToString());
        }

        /// <summary>
        /// Defaults the period to one month back through today before binding, and the first load
        /// runs without calling validaDatas.
        /// </summary>
        private void view_Load(object sender, EventArgs e)
        {
            dataInicial = DateTime.Today.AddMonths(-1);
            dataFinal = DateTime.Today;
            AtribuiDataBindings();

            // Each filter menu item carries its column's DataPropertyName in Tag. That is the key
            // btFiltrar_DropDownOpening and btFiltrar_DropDownItemClicked pass to filterManager.
            // The columns already exist because the constructor ran InitializeComponent.
            foreach (DataGridViewColumn c in grid.Columns)
                btFiltrar.DropDownItems.Add(c.HeaderText).Tag = c.DataPropertyName;

            DataGridFacilities.WrapColumnHeaders(grid);
            carregaPedidos();
        }

        private void view_Shown(object sender, EventArgs e)
        {
            SortGrid<Pedido>(grid, 1);
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these shortcuts reach the form before the
        /// focused control handles them.
        /// </summary>
        private void view_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert:
                    btIncluir_Click(btIncluir, e);
                    break;
                case Keys.F2:
                    btEditar_Click(btEditar, e);
                    break;
                // Delete removes an order only while the grid has focus, so the key still edits
                // text in the date boxes.
                case Keys.Delete when grid.Focused:
                    btExcluir_Click(btExcluir, e);
                    break;
                case Keys.F5:
                    // btAtualizar_Click ignores its arguments, so null is passed.
                    btAtualizar_Click(btAtualizar, null);
                    break;
                case Keys.Escape:
                    Close();
                    break;
            }
        }

        private void mnExportarPdf_Click(object sender, EventArgs e)
        {
            exportToPdf(grid, Text, null, Context.NomeDoAplicativo, true);
        }

        private void mnExportarParaExcel_Click(object sender, EventArgs e)
        {
            ExcelUtility.XlsViewer.View(grid, Context.NomeDoAplicativo, Text);
        }

        /// <summary>
        /// Adding requires at least one farm authorized to the user. The editor receives a new
        /// entity dated today plus an empty Pedido proxy.
        /// </summary>
        private void btIncluir_Click(object sender, EventArgs e)
        {
            try
            {
                if (CacheLocal.GranjasAutorizadasAoUsuario.Count == 0)
                {
                    showMessage("Usuário sem permissão de acesso a granjas!");
                    return;
                }

                var ped = new Domain.entity.PedidoDeRacao
                {
                    DataDeEmissao = DateTime.Today,
                };

                var proxy = new Pedido();
                var form = new FEditaPedidoDeRacao(ped, proxy);
                if (form.ShowDialog() != DialogResult.OK)
                    return;

                // Grid.Rows.Count - 1 places the new order just above the summary row. With five
                // orders plus the summary the grid has six rows, so the new order goes to index 5
                // and the summary moves to 6.
                filterManager.Insert(grid.Rows.Count - 1, form.Proxy);

                SelectRow(grid, form.Proxy);
                calculaSumario();
            }
            catch (Exception exception)
            {
                showMessage(exception);
            }
        }

        private void btEditar_Click(object sender, EventArgs e)
        {
            try
            {
                // If no row is selected, this indexer throws and the catch below reports it.
                var index = grid.SelectedRows[0].Index;

                // The last row is the summary, which has no order behind it.
                if (index == grid.Rows.Count - 1)
                    return;

                var proxy = grid.Rows[index].DataBoundItem as Pedido;

                if (proxy.DataDeCancelamento.HasValue)
                {
                    showMessage("Não é possível alterar pedidos de ração cancelados!");
                    return;
                }

                // The full entity is loaded through the Racao service with the session id, while
                // the grid holds only the Pedido proxy. The editor gets both, and on OK its Proxy
                // replaces the row at the same index.
                var ped = Racao.ConsultaPedido(Login.SessionId, proxy.IdPedidoDeRacao);

                using var form = new FEditaPedidoDeRacao(ped, proxy);
                form.ShowDialog();

                if (form.DialogResult != DialogResult.OK)
                    return;

                filterManager.SetItem(index, form.Proxy);
                calculaSumario();
            }
            catch (Exception exception)
            {
                addMessage(exception.Message);
                showMessages();
            }
        }

        private void btExcluir_Click(object sender, EventArgs e)
        {
            try
            {
                if (grid.SelectedRows.Count == 0)
                    return;

                var index = grid.SelectedRows[0].Index;

                if (index == grid.Rows.Count - 1)
                    return;

                var proxy = grid.Rows[index].DataBoundItem as Pedido;

                if (!Confirma("Confirma exclusão?"))
                    return;

                // The delete goes through the full entity loaded by id. The proxy is removed and
                // the totals recomputed only after both service calls return, so a failed delete
                // leaves the grid unchanged.
                var domain = Racao.ConsultaPedido(Login.SessionId, proxy.IdPedidoDeRacao);
                Racao.ExcluiPedido(Login.SessionId, domain);

                filterManager.Remove(proxy);
                calculaSumario();

                // After calculaSumario the list holds at least the summary, and its last entry is
                // selected.
                if (filterManager.FilteredData.Count > 0)
                    SelectRow(grid, filterManager.FilteredData[filterManager.FilteredData.Count - 1]);
            }
            catch (Exception exception)
            {
                showMessage(exception.Message);
            }
        }

        private void btConsultar_Click(object sender, EventArgs e)
        {
            try
            {
                var index = grid.SelectedRows[0].Index;

                if (index == grid.Rows.Count - 1)
                    return;

                // Only the id is taken from the proxy; the full order is fetched from the REST
                // service.
                var id = (grid.Rows[index].DataBoundItem as Pedido).IdPedidoDeRacao;

                showWaitCursor();
                var pedidoDeRacao = RestClient.Get<PedidoDeRacaoDTO>("RacoesAPI/Pedidos/Pedido", id);
                // The wait cursor is reset before the dialog opens so it does not stay on while
                // the order is read. The finally block resets it again when the request throws.
                showDefaultCursor();

                var formConsultaPedido = new FConsultaPedidoDeRacao(pedidoDeRacao);
                formConsultaPedido.ShowDialog();
            }
            catch (Exception exception)
            {
                showMessage(exception);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void btCancelar_Click(object sender, EventArgs e)
        {
            try
            {
                if (grid.SelectedRows.Count == 0)
                    return;

                var index = grid.SelectedRows[0].Index;

                if (index == grid.Rows.Count - 1)
                    return;

                var ped = grid.Rows[index].DataBoundItem as Pedido;

                if (ped.DataDeCancelamento.HasValue)
                {
                    showInfo("Pedido já cancelado!");
                    return;
                }

                if (!Confirma("Confirma o cancelamento?"))
                    return;

                showWaitCursor();
                // Locally only the cancellation date changes, set to today instead of reloading.
                // No quantity changes, so the totals are not recomputed and SetItem just redraws
                // the row.
                RestClient.Post("RacoesAPI/Pedidos/CancelaPedido", ped.IdPedidoDeRacao);
                ped.DataDeCancelamento = DateTime.Today;
                filterManager.SetItem(index, ped);
            }
            catch (Exception exception)
            {
                showMessage(exception);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        /// <summary>
        /// Reloads with the current period without running validaDatas, then sets the cached farm
        /// list to null.
        /// </summary>
        private void btAtualizar_Click(object sender, EventArgs e)
        {
            carregaPedidos();
            CacheLocal.Granjas = null;
        }

        private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Sorts by the column's DataPropertyName, the same key the filter items use.
            var colName = grid.Columns[e.ColumnIndex].DataPropertyName;
            SortGrid<Pedido>(grid, colName, 1);
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on a column header sorts; it does not open the order.
            if (e.RowIndex < 0)
                return;
            btEditar_Click(btEditar, e);
        }

        private void btFiltrar_DropDownOpening(object sender, EventArgs e)
        {
            // Before a first successful load there is no filter manager, and nothing is filtered.
            foreach (ToolStripItem item in btFiltrar.DropDownItems)
                item.Image = filterManager != null && filterManager.IsFiltered(item.Tag as string) ? imageList.Images[0] : null;
        }

        private void btFiltrar_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Before a first successful load there are no options to edit, so the click is
            // ignored.
            if (filterManager == null)
                return;
            var propertyName = e.ClickedItem.Tag as string;
            var opcoesOriginais = filterManager.GetOptions(propertyName);
            // The dialog edits a clone, so cancelling leaves the filter options untouched. On OK
            // the clone's selections are copied back into the original list held by filterManager.
            var opcoesClone = CloneObject<SelectableList>.Clone(opcoesOriginais);
            Form form = new FSelecionaOpcoes(opcoesClone);
            form.ShowDialog();
            if (form.DialogResult != DialogResult.OK)
                return;

            CloneObject<SelectableList>.Clone(opcoesClone, ref opcoesOriginais);
            // After filtering, the grid is rebound to FilteredData, and calculaSumario finds or
            // appends the summary and totals only the orders still shown.
            filterManager.ApplyFilters();
            grid.DataSource = filterManager.FilteredData;
            calculaSumario();
            SortGrid<Pedido>(grid, 1);
        }

        private void grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Bolds every cell of the last row, the summary.
            if (e.RowIndex == grid.Rows.Count - 1)
                e.CellStyle.Font = Fontes.Bold;
        }

        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the last row is formatted. Its cells outside the six quantity columns get empty
            // text, so the summary shows totals only.
            if (e.RowIndex < grid.Rows.Count - 1)
                return;

            var nomesDasColunasComNumeros = new[]
            {
                nameof(Pedido.QuantidadePedida),
                nameof(Pedido.QuantidadeAjustada),
                nameof(Pedido.QuantidadeProgramada),
                nameof(Pedido.QuantidadeProduzida),
                nameof(Pedido.QuantidadeExpedida),
                nameof(Pedido.QuantidadeRecebida)
            };

            var col = grid.Columns[e.ColumnIndex];
            // The match is on column Name. In InitializeComponent only the quantity columns have a
            // Name equal to their property name, so renaming one of them would blank its total on
            // the summary row.
            if (nomesDasColunasComNumeros.Contains(col.Name))
                return;

            e.Value = string.Empty;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            try
            {
                // A validation exception skips carregaPedidos and is shown by the catch below.
                validaDatas();
                carregaPedidos();
            }
            catch (Exception exception)
            {
                showMessage(exception);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components owns the bindingSource and imageList created in InitializeComponent.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(FPedidosDeRacoes));
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new DataGridViewCellStyle();
            var dataGridViewCellStyle4 = new DataGridViewCellStyle();
            var dataGridViewCellStyle5 = new DataGridViewCellStyle();
            var dataGridViewCellStyle6 = new DataGridViewCellStyle();
            var dataGridViewCellStyle7 = new DataGridViewCellStyle();
            var dataGridViewCellStyle8 = new DataGridViewCellStyle();
            var dataGridViewCellStyle9 = new DataGridViewCellStyle();
            var dataGridViewCellStyle10 = new DataGridViewCellStyle();
            var dataGridViewCellStyle11 = new DataGridViewCellStyle();
            var dataGridViewCellStyle12 = new DataGridViewCellStyle();
            this.toolBar = new ToolStrip();
            this.btIncluir = new ToolStripButton();
            this.btEditar = new ToolStripButton();
            this.btExcluir = new ToolStripButton();
            this.btConsultar = new ToolStripButton();
            this.btCancelar = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.btFiltrar = new ToolStripDropDownButton();
            this.btAtualizar = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.mnExportarParaPdf = new ToolStripDropDownButton();
            this.mnExportarParaExcel = new ToolStripMenuItem();
            this.mnExportarPdf = new ToolStripMenuItem();
            this.panel1 = new Panel();
            this.btOK = new Button();
            this.label1 = new Label();
            this.grid = new DataGridView();
            this.idPedidoDeRacaoDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.dataDeEmissaoDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.nomeDaGranjaDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.dataDeCancelamentoDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.QuantidadePedida = new DataGridViewTextBoxColumn();
            this.QuantidadeAjustada = new DataGridViewTextBoxColumn();
            this.QuantidadeProgramada = new DataGridViewTextBoxColumn();
            this.QuantidadeProduzida = new DataGridViewTextBoxColumn();
            this.QuantidadeExpedida = new DataGridViewTextBoxColumn();
            this.QuantidadeRecebida = new DataGridViewTextBoxColumn();
            this.bindingSource = new BindingSource(this.components);
            this.imageList = new ImageList(this.components);
            this.tbDataInicial = new GRBase.components.DateTextBox();
            this.tbDataFinal = new GRBase.components.DateTextBox();
            this.toolBar.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.grid)).BeginInit();
            ((ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.BackColor = Color.LightSteelBlue;
            this.toolBar.GripStyle = ToolStripGripStyle.Hidden;
            this.toolBar.ImageScalingSize = new Size(20, 20);
            this.toolBar.Items.AddRange(new ToolStripItem[]
            {
                this.btIncluir,
                this.btEditar,
                this.btExcluir,
                this.btConsultar,
                this.btCancelar,
                this.toolStripSeparator2,
                this.btFiltrar,
                this.btAtualizar,
                this.toolStripSeparator1,
                this.mnExportarParaPdf
            });
            this.toolBar.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolBar.Location = new Point(0, 0);
            this.toolBar.MinimumSize = new Size(0, 50);
            this.toolBar.Name = "toolBar";
            this.toolBar.Padding = new Padding(4);
            this.toolBar.RenderMode = ToolStripRenderMode.System;
            this.toolBar.RightToLeft = RightToLeft.No;
            this.toolBar.Size = new Size(981, 50);
            this.toolBar.TabIndex = 4;
            this.toolBar.TabStop = true;
            // 
            // btIncluir
            // 
            this.btIncluir.Font = new Font("Segoe UI", 8.25F);
            this.btIncluir.Image = ((Image)(resources.GetObject("btIncluir.Image")));
            this.btIncluir.ImageScaling = ToolStripItemImageScaling.None;
            this.btIncluir.ImageTransparentColor = Color.Magenta;
            this.btIncluir.Margin = new Padding(0, 1, 4, 0);
            this.btIncluir.Name = "btIncluir";
            this.btIncluir.Size = new Size(43, 41);
            this.btIncluir.Text = "Incluir";
            this.btIncluir.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btIncluir.ToolTipText = "Incluir (INS)";
            this.btIncluir.Click += new EventHandler(this.btIncluir_Click);
            // 
            // btEditar
            // 
            this.btEditar.Font = new Font("Segoe UI", 8.25F);
            this.btEditar.Image = ((Image)(resources.GetObject("btEditar.Image")));
            this.btEditar.ImageScaling = ToolStripItemImageScaling.None;
            this.btEditar.ImageTransparentColor = Color.Magenta;
            this.btEditar.Margin = new Padding(0, 1, 4, 0);
            this.btEditar.Name = "btEditar";
            this.btEditar.Size = new Size(45, 41);
            this.btEditar.Text = "Alterar";
            this.btEditar.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btEditar.ToolTipText = "Alterar (F2)";
            this.btEditar.Click += new EventHandler(this.btEditar_Click);
            // 
            // btExcluir
            // 
            this.btExcluir.Font = new Font("Segoe UI", 8.25F);
            this.btExcluir.Image = ((Image)(resources.GetObject("btExcluir.Image")));
            this.btExcluir.ImageScaling = ToolStripItemImageScaling.None;
            this.btExcluir.ImageTransparentColor = Color.Magenta;
            this.btExcluir.Margin = new Padding(0, 1, 4, 0);
            this.btExcluir.Name = "btExcluir";
            this.btExcluir.Size = new Size(44, 41);
            this.btExcluir.Text = "Excluir";
            this.btExcluir.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btExcluir.ToolTipText = "Excluir (Del)";
            this.btExcluir.Click += new EventHandler(this.btExcluir_Click);
            // 
            // btConsultar
            // 
            this.btConsultar.Font = new Font("Segoe UI", 8.25F);
            this.btConsultar.Image = ((Image)(resources.GetObject("btConsultar.Image")));
            this.btConsultar.ImageScaling = ToolStripItemImageScaling.None;
            this.btConsultar.ImageTransparentColor = Color.Magenta;
            this.btConsultar.Margin = new Padding(0, 1, 4, 0);
            this.btConsultar.Name = "btConsultar";
            this.btConsultar.Size = new Size(61, 41);
            this.btConsultar.Text = "Consultar";
            this.btConsultar.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btConsultar.Click += new EventHandler(this.btConsultar_Click);
            // 
            // btCancelar
            // 
            this.btCancelar.Font = new Font("Segoe UI", 8.25F);
            this.btCancelar.Image = ((Image)(resources.GetObject("btCancelar.Image")));
            this.btCancelar.ImageScaling = ToolStripItemImageScaling.None;
            this.btCancelar.ImageTransparentColor = Color.Magenta;
            this.btCancelar.Margin = new Padding(0, 1, 4, 0);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new Size(55, 41);
            this.btCancelar.Text = "Cancelar";
            this.btCancelar.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btCancelar.Click += new EventHandler(this.btCancelar_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 42);
            // 
            // btFiltrar
            // 
            this.btFiltrar.Font = new Font("Segoe UI", 8.25F);
            this.btFiltrar.Image = ((Image)(resources.GetObject("btFiltrar.Image")));
            this.btFiltrar.ImageScaling = ToolStripItemImageScaling.None;
            this.btFiltrar.ImageTransparentColor = Color.Magenta;
            this.btFiltrar.Margin = new Padding(0, 1, 4, 0);
            this.btFiltrar.Name = "btFiltrar";
            this.btFiltrar.Size = new Size(50, 41);
            this.btFiltrar.Text = "Filtrar";
            this.btFiltrar.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btFiltrar.DropDownOpening += new EventHandler(this.btFiltrar_DropDownOpening);
            this.btFiltrar.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.btFiltrar_DropDownItemClicked);
            // 
            // btAtualizar
            // 
            this.btAtualizar.Font = new Font("Segoe UI", 8.25F);
            this.btAtualizar.Image = ((Image)(resources.GetObject("btAtualizar.Image")));
            this.btAtualizar.ImageScaling = ToolStripItemImageScaling.None;
            this.btAtualizar.ImageTransparentColor = Color.Magenta;
            this.btAtualizar.Margin = new Padding(0, 1, 4, 0);
            this.btAtualizar.Name = "btAtualizar";
            this.btAtualizar.Size = new Size(56, 41);
            this.btAtualizar.Text = "Atualizar";
            this.btAtualizar.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btAtualizar.ToolTipText = "Atualizar (F5)";
            this.btAtualizar.Click += new EventHandler(this.btAtualizar_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 42);
            // 
            // mnExportarParaPdf
            // 
            this.mnExportarParaPdf.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.mnExportarParaExcel,
                this.mnExportarPdf
            });
            this.mnExportarParaPdf.Font = new Font("Segoe UI", 8.25F);
            this.mnExportarParaPdf.Image = ((Image)(resources.GetObject("mnExportarParaPdf.Image")));
            this.mnExportarParaPdf.ImageScaling = ToolStripItemImageScaling.None;
            this.mnExportarParaPdf.ImageTransparentColor = Color.Magenta;
            this.mnExportarParaPdf.Margin = new Padding(0, 1, 4, 0);
            this.mnExportarParaPdf.Name = "mnExportarParaPdf";
            this.mnExportarParaPdf.Size = new Size(63, 41);
            this.mnExportarParaPdf.Text = "Exportar";
            this.mnExportarParaPdf.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // mnExportarParaExcel
            // 
            this.mnExportarParaExcel.Image = Resources.excel;
            this.mnExportarParaExcel.ImageScaling = ToolStripItemImageScaling.None;
            this.mnExportarParaExcel.Name = "mnExportarParaExcel";
            this.mnExportarParaExcel.ShortcutKeys = Keys.F6;
            this.mnExportarParaExcel.Size = new Size(118, 22);
            this.mnExportarParaExcel.Text = "Excel";
            this.mnExportarParaExcel.Click += new EventHandler(this.mnExportarParaExcel_Click);
            // 
            // mnExportarPdf
            // 
            this.mnExportarPdf.Image = Resources.page_white_acrobat;
            this.mnExportarPdf.ImageScaling = ToolStripItemImageScaling.None;
            this.mnExportarPdf.Name = "mnExportarPdf";
            this.mnExportarPdf.ShortcutKeys = Keys.F7;
            this.mnExportarPdf.Size = new Size(118, 22);
            this.mnExportarPdf.Text = "Pdf";
            this.mnExportarPdf.Click += new EventHandler(this.mnExportarPdf_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panel1.BackColor = Color.LightSteelBlue;
            this.panel1.Controls.Add(this.tbDataFinal);
            this.panel1.Controls.Add(this.tbDataInicial);
            this.panel1.Controls.Add(this.btOK);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(683, 10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(291, 31);
            this.panel1.TabIndex = 6;
            // 
            // btOK
            // 
            this.btOK.Location = new Point(251, 4);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(29, 23);
            this.btOK.TabIndex = 3;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new EventHandler(this.btOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(122, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(13, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "a";
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = true;
            this.grid.AllowUserToResizeRows = false;
            this.grid.AutoGenerateColumns = false;
            this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.grid.BackgroundColor = SystemColors.Window;
            this.grid.BorderStyle = BorderStyle.Fixed3D;
            this.grid.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            this.grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Columns.AddRange(new DataGridViewColumn[]
            {
                this.idPedidoDeRacaoDataGridViewTextBoxColumn,
                this.dataDeEmissaoDataGridViewTextBoxColumn,
                this.nomeDaGranjaDataGridViewTextBoxColumn,
                this.dataDeCancelamentoDataGridViewTextBoxColumn,
                this.QuantidadePedida,
                this.QuantidadeAjustada,
                this.QuantidadeProgramada,
                this.QuantidadeProduzida,
                this.QuantidadeExpedida,
                this.QuantidadeRecebida
            });
            this.grid.DataSource = this.bindingSource;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.MenuHighlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.grid.DefaultCellStyle = dataGridViewCellStyle2;
            this.grid.Dock = DockStyle.Fill;
            this.grid.GridColor = SystemColors.ControlLight;
            this.grid.Location = new Point(0, 50);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.RowHeadersWidth = 51;
            this.grid.RowTemplate.Height = 18;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.ShowCellToolTips = false;
            this.grid.ShowEditingIcon = false;
            this.grid.Size = new Size(981, 359);
            this.grid.StandardTab = true;
            this.grid.TabIndex = 7;
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.grid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
            this.grid.CellPainting += new DataGridViewCellPaintingEventHandler(this.grid_CellPainting);
            this.grid.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.grid_ColumnHeaderMouseClick);
            // 
            // idPedidoDeRacaoDataGridViewTextBoxColumn
            // 
            this.idPedidoDeRacaoDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.idPedidoDeRacaoDataGridViewTextBoxColumn.DataPropertyName = "IdPedidoDeRacao";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Format = "#";
            this.idPedidoDeRacaoDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.idPedidoDeRacaoDataGridViewTextBoxColumn.HeaderText = "Id";
            this.idPedidoDeRacaoDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.idPedidoDeRacaoDataGridViewTextBoxColumn.Name = "idPedidoDeRacaoDataGridViewTextBoxColumn";
            this.idPedidoDeRacaoDataGridViewTextBoxColumn.ReadOnly = true;
            this.idPedidoDeRacaoDataGridViewTextBoxColumn.Width = 60;
            // 
            // dataDeEmissaoDataGridViewTextBoxColumn
            // 
            this.dataDeEmissaoDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.dataDeEmissaoDataGridViewTextBoxColumn.DataPropertyName = "DataDeEmissao";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "dd/MM/yyyy";
            dataGridViewCellStyle4.NullValue = null;
            this.dataDeEmissaoDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataDeEmissaoDataGridViewTextBoxColumn.HeaderText = "Data_Emissão";
            this.dataDeEmissaoDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.dataDeEmissaoDataGridViewTextBoxColumn.Name = "dataDeEmissaoDataGridViewTextBoxColumn";
            this.dataDeEmissaoDataGridViewTextBoxColumn.ReadOnly = true;
            this.dataDeEmissaoDataGridViewTextBoxColumn.Width = 99;
            // 
            // nomeDaGranjaDataGridViewTextBoxColumn
            // 
            this.nomeDaGranjaDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.nomeDaGranjaDataGridViewTextBoxColumn.DataPropertyName = "NomeDaGranja";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.nomeDaGranjaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.nomeDaGranjaDataGridViewTextBoxColumn.HeaderText = "Granja";
            this.nomeDaGranjaDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.nomeDaGranjaDataGridViewTextBoxColumn.Name = "nomeDaGranjaDataGridViewTextBoxColumn";
            this.nomeDaGranjaDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // dataDeCancelamentoDataGridViewTextBoxColumn
            // 
            this.dataDeCancelamentoDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataDeCancelamentoDataGridViewTextBoxColumn.DataPropertyName = "DataDeCancelamento";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "dd/MM/yyyy";
            dataGridViewCellStyle6.NullValue = null;
            this.dataDeCancelamentoDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataDeCancelamentoDataGridViewTextBoxColumn.HeaderText = "Data_Cancelamento";
            this.dataDeCancelamentoDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.dataDeCancelamentoDataGridViewTextBoxColumn.Name = "dataDeCancelamentoDataGridViewTextBoxColumn";
            this.dataDeCancelamentoDataGridViewTextBoxColumn.ReadOnly = true;
            this.dataDeCancelamentoDataGridViewTextBoxColumn.Width = 80;
            // 
            // QuantidadePedida
            // 
            this.QuantidadePedida.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.QuantidadePedida.DataPropertyName = "QuantidadePedida";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "#,##0.00";
            dataGridViewCellStyle7.NullValue = null;
            this.QuantidadePedida.DefaultCellStyle = dataGridViewCellStyle7;
            this.QuantidadePedida.HeaderText = "Quantidade_Pedida_(Kg)";
            this.QuantidadePedida.MinimumWidth = 6;
            this.QuantidadePedida.Name = "QuantidadePedida";
            this.QuantidadePedida.ReadOnly = true;
            this.QuantidadePedida.Width = 125;
            // 
            // QuantidadeAjustada
            // 
            this.QuantidadeAjustada.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.QuantidadeAjustada.DataPropertyName = "QuantidadeAjustada";
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "#,##0.00";
            this.QuantidadeAjustada.DefaultCellStyle = dataGridViewCellStyle8;
            this.QuantidadeAjustada.HeaderText = "Quantidade_Ajustada_(Kg)";
            this.QuantidadeAjustada.MinimumWidth = 6;
            this.QuantidadeAjustada.Name = "QuantidadeAjustada";
            this.QuantidadeAjustada.ReadOnly = true;
            this.QuantidadeAjustada.Width = 125;
            // 
            // QuantidadeProgramada
            // 
            this.QuantidadeProgramada.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.QuantidadeProgramada.DataPropertyName = "QuantidadeProgramada";
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "#,##0.00";
            dataGridViewCellStyle9.NullValue = null;
            this.QuantidadeProgramada.DefaultCellStyle = dataGridViewCellStyle9;
            this.QuantidadeProgramada.HeaderText = "Quantidade_Programada_(Kg)";
            this.QuantidadeProgramada.MinimumWidth = 6;
            this.QuantidadeProgramada.Name = "QuantidadeProgramada";
            this.QuantidadeProgramada.ReadOnly = true;
            this.QuantidadeProgramada.Width = 125;
            // 
            // QuantidadeProduzida
            // 
            this.QuantidadeProduzida.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.QuantidadeProduzida.DataPropertyName = "QuantidadeProduzida";
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "#,##0.00";
            this.QuantidadeProduzida.DefaultCellStyle = dataGridViewCellStyle10;
            this.QuantidadeProduzida.HeaderText = "Quantidade_Produzida_(Kg)";
            this.QuantidadeProduzida.MinimumWidth = 6;
            this.QuantidadeProduzida.Name = "QuantidadeProduzida";
            this.QuantidadeProduzida.ReadOnly = true;
            this.QuantidadeProduzida.Width = 125;
            // 
            // QuantidadeExpedida
            // 
            this.QuantidadeExpedida.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.QuantidadeExpedida.DataPropertyName = "QuantidadeExpedida";
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "#,##0.00";
            dataGridViewCellStyle11.NullValue = null;
            this.QuantidadeExpedida.DefaultCellStyle = dataGridViewCellStyle11;
            this.QuantidadeExpedida.HeaderText = "Quantidade_Embarcada_(Kg)";
            this.QuantidadeExpedida.MinimumWidth = 6;
            this.QuantidadeExpedida.Name = "QuantidadeExpedida";
            this.QuantidadeExpedida.ReadOnly = true;
            this.QuantidadeExpedida.Width = 125;
            // 
            // QuantidadeRecebida
            // 
            this.QuantidadeRecebida.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.QuantidadeRecebida.DataPropertyName = "QuantidadeRecebida";
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "#,##0.00";
            dataGridViewCellStyle12.NullValue = null;
            this.QuantidadeRecebida.DefaultCellStyle = dataGridViewCellStyle12;
            this.QuantidadeRecebida.HeaderText = "Quantidade_Entregue_(Kg)";
            this.QuantidadeRecebida.MinimumWidth = 6;
            this.QuantidadeRecebida.Name = "QuantidadeRecebida";
            this.QuantidadeRecebida.ReadOnly = true;
            this.QuantidadeRecebida.Width = 125;
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Pedido);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = Color.Transparent;
            this.imageList.Images.SetKeyName(0, "filter.png");
            // 
            // tbDataInicial
            // 
            this.tbDataInicial.Location = new Point(12, 5);
            this.tbDataInicial.Name = "tbDataInicial";
            this.tbDataInicial.Size = new Size(104, 21);
            this.tbDataInicial.TabIndex = 0;
            // 
            // tbDataFinal
            // 
            this.tbDataFinal.Location = new Point(141, 5);
            this.tbDataFinal.Name = "tbDataFinal";
            this.tbDataFinal.Size = new Size(104, 21);
            this.tbDataFinal.TabIndex = 2;
            // 
            // FPedidosDeRacoes
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(981, 409);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolBar);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FPedidosDeRacoes";
            this.ShowInTaskbar = false;
            this.Text = "069 - Pedidos de rações";
            this.Load += new EventHandler(this.view_Load);
            this.Shown += new EventHandler(this.view_Shown);
            this.KeyDown += new KeyEventHandler(this.view_KeyDown);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.grid)).EndInit();
            ((ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
