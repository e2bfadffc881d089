/*
 * Lists maize quality analyses in a read-only grid and hands every user action to an
 * AnalisesDeMilhoViewModel, which holds the rows, the filter state and the permissions. The
 * constructor builds the controls and then creates the view model with this form. On Load the grid
 * is bound to the view model's list, the filter chips are bound to its properties, and permissions
 * and saved column preferences are applied. Toolbar buttons, shortcut keys, filter chips and the
 * search box each forward to one view model member. Search text reaches the view model only after
 * a 700 ms pause in typing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.classes;
using GRBase.generico;
using GRBase.selecao;
using ValdaRio.Interfaces;
using ValdaRio.ViewModels;
using ExcelUtility;
using GRBase.components;
using PdfUtility;
using Presentation.Infra.Context;

namespace ValdaRio.Views
{
    /// <summary>
    /// AtribuiDataSources, AtribuiDataBindings and AtribuiPermissoes override GenericFormChild
    /// members; showWaitCursor, showDefaultCursor and showMessage are not declared here.
    /// </summary>
    public class AnalisesDeMilhoView : GenericFormChild, IAnalisesDeMilhoView
    {
        private readonly AnalisesDeMilhoViewModel viewModel;
        private IContainer components;
        private ToolStrip tsDireitaSuperior;
        private ToolStripButton btAtualizar;
        private DataGridView grid;
        private BindingSource bindingSource;
        private TextBox tbLocalizar;
        public ImageList imageList;
        private OpenFileDialog ofArquivo;
        private ToolStripButton btSelecionarColunas;
        private TableLayoutPanel layoutPanel;
        private ToolTip toolTip;
        private FlowLayoutPanel panelBotoesDoFiltro;
        private Button btAplicarFiltro;
        private Button btCancelarFiltro;
        private Timer timer;
        private ContextMenuStrip mnFiltros;
        private ToolStripMenuItem miPeriodo;
        private ToolStripMenuItem miFornecedores;
        private ToolStripMenuItem miTipos;
        private FlowLayoutPanel panelFiltros;
        private Button btAdicionarFiltro;
        private ToolStripSeparator toolStripSeparator1;
        private FilterButton lbPeriodo;
        private FilterButton lbFornecedor;
        private FilterButton lbTipo;
        private ToolStripButton btIncluir;
        private ToolStripButton btAlterar;
        private ToolStripButton btExcluir;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btConsultar;
        private DataGridViewTextBoxColumn DataEHora;
        private DataGridViewTextBoxColumn NumeroDaAmostra;
        private DataGridViewTextBoxColumn NumeroNotaFiscal;
        private DataGridViewTextBoxColumn NomeDaEmpresa;
        private DataGridViewTextBoxColumn NomeDoFornecedor;
        private DataGridViewTextBoxColumn NumeroDoTicket;
        private DataGridViewTextBoxColumn PlacaDoVeiculo;
        private DataGridViewTextBoxColumn PercentualUmidade;
        private DataGridViewTextBoxColumn PesoAmostraSuja;
        private DataGridViewTextBoxColumn PercentualAmostraSuja;
        private DataGridViewTextBoxColumn PesoAmostraLimpa;
        private DataGridViewTextBoxColumn PercentualAmostraLimpa;
        private DataGridViewTextBoxColumn PesoImpurezas;
        private DataGridViewTextBoxColumn PercentualImpurezas;
        private DataGridViewTextBoxColumn PesoQuebrados;
        private DataGridViewTextBoxColumn PercentualQuebrados;
        private DataGridViewTextBoxColumn PesoCarunchados;
        private DataGridViewTextBoxColumn PercentualCarunchados;
        private DataGridViewTextBoxColumn PesoArdidos;
        private DataGridViewTextBoxColumn PercentualArdidos;
        private DataGridViewTextBoxColumn PesoAvariados;
        private DataGridViewTextBoxColumn PercentualAvariados;
        private DataGridViewTextBoxColumn PesoArdidosEAvariados;
        private DataGridViewTextBoxColumn PercentualArdidosEAvariados;
        private DataGridViewTextBoxColumn PesoSadiosQuebrados;
        private DataGridViewTextBoxColumn PercentualSadiosQuebrados;
        private DataGridViewTextBoxColumn PesoGraosBons;
        private DataGridViewTextBoxColumn PercentualGraosBons;
        private DataGridViewTextBoxColumn Tipo;
        private DataGridViewTextBoxColumn Observacoes;
        private ToolStripDropDownButton mnExportarParaPdf;
        private ToolStripMenuItem mnExportarParaExcel;
        private ToolStripMenuItem pdfToolStripMenuItem;

        public AnalisesDeMilhoView()
        {
            InitializeComponent();
            // Created only after InitializeComponent, so every control exists before the view
            // model receives this form.
            viewModel = new AnalisesDeMilhoViewModel(this);
        }

        public override void AtribuiDataSources()
        {
            // Replaces the designer's bindingSource. AutoGenerateColumns is false, so each
            // column's DataPropertyName must match a property of the listed items; a column whose
            // name matches nothing stays empty.
            grid.DataSource = viewModel.Itens;
        }

        public override void AtribuiDataBindings()
        {
            // The bound property names are plain strings. Renaming a view model property without
            // renaming it here is not caught by the compiler.
            lbPeriodo.Text.DataBindings.Add("Text", viewModel, "Periodo");
            lbFornecedor.Text.DataBindings.Add("Text", viewModel, "NomesDosFornecedores");
            lbTipo.Text.DataBindings.Add("Text", viewModel, "NomesDosTipos");

            // Only the chips of active filters are shown, and the Ok/Cancelar pair appears while
            // IsBotoesDoFiltroVisiveis is true.
            panelBotoesDoFiltro.DataBindings.Add("Visible", viewModel, "IsBotoesDoFiltroVisiveis");
            lbPeriodo.DataBindings.Add("Visible", viewModel, "IsFiltrarPeriodo");
            lbFornecedor.DataBindings.Add("Visible", viewModel, "IsFiltrarFornecedores");
            lbTipo.DataBindings.Add("Visible", viewModel, "IsFiltrarTipos");
        }

        public override void AtribuiPermissoes()
        {
            // Permissions are read once, when the form loads.
            btIncluir.Enabled = viewModel.IsInclusaoPermitida;
            btAlterar.Enabled = viewModel.IsAlteracaoPermitida;
            btExcluir.Enabled = viewModel.IsExclusaoPermitida;
        }

        /// <summary>
        /// Opens one analysis in a modal dialog, which the using statement disposes. Returns true
        /// only when the dialog closed with OK; isModoConsulta is passed straight to the dialog.
        /// </summary>
        public bool EditaAnalise(AnaliseDeMilhoDTO analise, bool isModoConsulta)
        {
            using var form = new AnaliseDeMilhoView(analise, isModoConsulta);
            form.ShowDialog();
            return form.DialogResult == DialogResult.OK;
        }

        /// <summary>
        /// Data sources are assigned before the bindings and permissions. Column preferences are
        /// keyed by the type name, the same key that btSelecionarColunas_Click passes to
        /// FSelecionaColunas.
        /// </summary>
        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
            AtribuiDataBindings();
            AtribuiPermissoes();

            DataGridFacilities.WrapColumnHeaders(grid);
            PreferenciasDeColunasCache.AplicaPreferencias(GetType().Name, grid.Columns);
        }

        private void view_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is true, so the form sees keys before the focused control. Any modifier
            // turns off every shortcut, so Shift+Insert in the search box stays a paste.
            if (e.Modifiers != Keys.None) return;

            switch (e.KeyCode)
            {
                case Keys.Insert:
                    // Handlers are called directly with null EventArgs, and none of them reads e.
                    btIncluir_Click(btIncluir, null);
                    break;

                case Keys.F2:
                    btAlterar_Click(btAlterar, null);
                    break;

                // Delete removes analyses only while the grid has focus, so in the search box it
                // stays a text edit.
                case Keys.Delete when grid.Focused:
                    btExcluir_Click(btExcluir, null);
                    break;

                case Keys.F5:
                    btAtualizar_Click(btAtualizar, null);
                    break;

                case Keys.Escape:
                    Close();
                    break;
            }
        }

        private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Every column is NotSortable, so the grid never sorts by itself; sorting is done by
            // the view model, keyed by the column's DataPropertyName.
            viewModel.Ordena(grid.Columns[e.ColumnIndex].DataPropertyName);
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on a column header sorts; it does not open the analysis.
            if (e.RowIndex < 0)
                return;
            viewModel.AlteraAnalise(DataGridFacilities.SelectedIndexes(grid));
        }

        private void grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only the last row is painted bold. With 10 rows, row 9 gets Fontes.Bold. With an
            // empty grid RowCount - 1 is -1, so header cells (RowIndex -1) do not return early and
            // are painted bold too.
            if (e.RowIndex < grid.RowCount - 1) return;
            e.CellStyle.Font = Fontes.Bold;
        }

        private void mnExportarParaExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // The default cursor is restored on both success and failure.
                showWaitCursor();
                XlsViewer.View(grid, Context.NomeDoAplicativo, Text);
                showDefaultCursor();
            }
            catch (Exception ex)
            {
                showDefaultCursor();
                showMessage(ex);
            }
        }

        private void mnExportarParaPdf_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs from the Pdf menu item (F7); the drop-down field named mnExportarParaPdf
                // has no click handler. Cancelling the settings dialog returns before the wait
                // cursor is shown.
                using var form = new FConfiguraImpressao();

                if (form.ShowDialog() != DialogResult.OK) return;

                showWaitCursor();

                // The paper size is passed as the combo's index. Landscape is chosen only when the
                // orientation text is exactly "Paisagem".
                var tamanhoDePapel = form.cbPapel.SelectedIndex;
                var paisagem = form.cbOrientacao.Text == @"Paisagem";

                showWaitCursor();
                var pdf = PdfBuilder.Build(tamanhoDePapel, grid, Text, null, Context.NomeDoAplicativo, paisagem);

                // The PDF is written to a file, and the path that comes back is opened in the
                // viewer. The finally block resets the cursor on every path.
                var file = FileWriter.Write(pdf);
                PdfViewer.View(file);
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

        private void btAtualizar_Click(object sender, EventArgs e)
        {
            viewModel.Atualiza();
        }

        private void btSelecionarColunas_Click(object sender, EventArgs e)
        {
            // On OK the grid is only repainted.
            var form = new FSelecionaColunas(GetType().Name, grid.Columns);
            if (form.ShowDialog() != DialogResult.OK) return;

            grid.Refresh();
        }

        private void tbLocalizar_KeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down move focus to the grid and replay the key with SendKeys, so the
            // selection moves one row while typing. This is skipped when the grid has no rows.
            if (grid.RowCount == 0) return;

            switch (e.KeyCode)
            {
                case Keys.Up:
                    grid.Focus();
                    SendKeys.Send("{UP}");
                    break;

                case Keys.Down:
                    grid.Focus();
                    SendKeys.Send("{DOWN}");
                    break;
            }

            // Not handled, so the text box still gets the key.
            e.Handled = false;
        }

        private void tbLocalizar_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke restarts the 700 ms countdown. Typing "abc" with 200 ms between keys
            // gives a single tick, 700 ms after the "c".
            timer.Stop();
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes the tick fire once per pause instead of repeating. The wait
                // cursor covers the time taken by the TextoParaBusca assignment.
                timer.Stop();
                showWaitCursor();
                viewModel.TextoParaBusca = tbLocalizar.Text;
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

        private void btAplicarFiltro_Click(object sender, EventArgs e)
        {
            viewModel.AplicaFiltro();
        }

        private void btCancelarFiltro_Click(object sender, EventArgs e)
        {
            viewModel.CancelaFiltro();
        }

        private void btAdicionarFiltro_Click(object sender, EventArgs e)
        {
            var button = (Button)sender;
            // The point just below the button's bottom-left corner is converted to screen
            // coordinates, so the menu drops down under the button.
            var location = new Point(0, button.Height);
            location = button.PointToScreen(location);

            mnFiltros.Show(location);
        }

        private void mnFiltros_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Items are compared by reference; an item other than these three does nothing.
            if (e.ClickedItem == miPeriodo)
            {
                viewModel.SelecionaPeriodo();
            }
            else if (e.ClickedItem == miFornecedores)
            {
                viewModel.SelecionaFornecedores();
            }
            else if (e.ClickedItem == miTipos)
            {
                viewModel.SelecionaTipos();
            }
        }

        /// <summary>
        /// Clicking a chip's text reopens the same selection as its menu item.
        /// </summary>
        private void lbPeriodo_TextClick(object sender, EventArgs e)
        {
            viewModel.SelecionaPeriodo();
        }

        private void lbFornecedor_TextClick(object sender, EventArgs e)
        {
            viewModel.SelecionaFornecedores();
        }

        private void lbTipo_TextClick(object sender, EventArgs e)
        {
            viewModel.SelecionaTipos();
        }

        private void lbPeriodo_CloseIconClick(object sender, EventArgs e)
        {
            // The chip's Visible is bound to this flag, so the chip hides once the flag is
            // cleared.
            viewModel.IsFiltrarPeriodo = false;
        }

        private void lbFornecedor_CloseIconClick(object sender, EventArgs e)
        {
            viewModel.IsFiltrarFornecedores = false;
        }

        private void lbTipo_CloseIconClick(object sender, EventArgs e)
        {
            viewModel.IsFiltrarTipos = false;
        }

        private void btIncluir_Click(object sender, EventArgs e)
        {
            // The view model may reload the list, which resets scrolling. The top visible row is
            // saved here and restored afterwards, when the list still has it. The value is -1 when
            // the grid shows no rows, and in that case nothing is restored.
            var indice = grid.FirstDisplayedScrollingRowIndex;
            viewModel.IncluiAnalise();

            if (indice >= 0 && indice < grid.RowCount)
            {
                grid.FirstDisplayedScrollingRowIndex = indice;
            }
        }

        private void btAlterar_Click(object sender, EventArgs e)
        {
            // The selected indexes are read before the call. The top row is restored the same way
            // as in btIncluir_Click.
            var indice = grid.FirstDisplayedScrollingRowIndex;
            viewModel.AlteraAnalise(DataGridFacilities.SelectedIndexes(grid));

            if (indice >= 0 && indice < grid.RowCount)
            {
                grid.FirstDisplayedScrollingRowIndex = indice;
            }
        }

        private void btExcluir_Click(object sender, EventArgs e)
        {
            // The RowCount check matters most here, since removal shrinks the list. A saved top
            // row of 40 with 35 rows left skips the restore.
            var indice = grid.FirstDisplayedScrollingRowIndex;
            viewModel.ExcluiAnalises(DataGridFacilities.SelectedIndexes(grid));

            if (indice >= 0 && indice < grid.RowCount)
            {
                grid.FirstDisplayedScrollingRowIndex = indice;
            }
        }

        private void btConsultar_Click(object sender, EventArgs e)
        {
            // Consulting does not restore the scroll position.
            viewModel.ConsultaAnalise(DataGridFacilities.SelectedIndexes(grid));
        }

        protected override void Dispose(bool disposing)
        {
            // components owns imageList, bindingSource, toolTip, timer and mnFiltros, so disposing
            // it also stops the search timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds 30 read-only, non-sortable text columns and their styles. Weight and percentage
        /// columns use "##0.00", so 12.5 shows as "12.50", and several percentage columns are blue.
        /// Also builds the toolbar, the filter chips in a panel above the grid, the 700 ms timer,
        /// and the Load and KeyDown wiring that view_KeyDown depends on.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(AnalisesDeMilhoView));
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
            var dataGridViewCellStyle13 = new DataGridViewCellStyle();
            var dataGridViewCellStyle14 = new DataGridViewCellStyle();
            var dataGridViewCellStyle15 = new DataGridViewCellStyle();
            var dataGridViewCellStyle16 = new DataGridViewCellStyle();
            var dataGridViewCellStyle17 = new DataGridViewCellStyle();
            var dataGridViewCellStyle18 = new DataGridViewCellStyle();
            var dataGridViewCellStyle19 = new DataGridViewCellStyle();
            var dataGridViewCellStyle20 = new DataGridViewCellStyle();
            var dataGridViewCellStyle21 = new DataGridViewCellStyle();
            var dataGridViewCellStyle22 = new DataGridViewCellStyle();
            var dataGridViewCellStyle23 = new DataGridViewCellStyle();
            var dataGridViewCellStyle24 = new DataGridViewCellStyle();
            var dataGridViewCellStyle25 = new DataGridViewCellStyle();
            var dataGridViewCellStyle26 = new DataGridViewCellStyle();
            var dataGridViewCellStyle27 = new DataGridViewCellStyle();
            var dataGridViewCellStyle28 = new DataGridViewCellStyle();
            var dataGridViewCellStyle29 = new DataGridViewCellStyle();
            var dataGridViewCellStyle30 = new DataGridViewCellStyle();
            var dataGridViewCellStyle31 = new DataGridViewCellStyle();
            var dataGridViewCellStyle32 = new DataGridViewCellStyle();
            imageList = new ImageList(components);
            tbLocalizar = new TextBox();
            grid = new DataGridView();
            DataEHora = new DataGridViewTextBoxColumn();
            NumeroDaAmostra = new DataGridViewTextBoxColumn();
            NumeroNotaFiscal = new DataGridViewTextBoxColumn();
            NomeDaEmpresa = new DataGridViewTextBoxColumn();
            NomeDoFornecedor = new DataGridViewTextBoxColumn();
            NumeroDoTicket = new DataGridViewTextBoxColumn();
            PlacaDoVeiculo = new DataGridViewTextBoxColumn();
            PercentualUmidade = new DataGridViewTextBoxColumn();
            PesoAmostraSuja = new DataGridViewTextBoxColumn();
            PercentualAmostraSuja = new DataGridViewTextBoxColumn();
            PesoAmostraLimpa = new DataGridViewTextBoxColumn();
            PercentualAmostraLimpa = new DataGridViewTextBoxColumn();
            PesoImpurezas = new DataGridViewTextBoxColumn();
            PercentualImpurezas = new DataGridViewTextBoxColumn();
            PesoQuebrados = new DataGridViewTextBoxColumn();
            PercentualQuebrados = new DataGridViewTextBoxColumn();
            PesoCarunchados = new DataGridViewTextBoxColumn();
            PercentualCarunchados = new DataGridViewTextBoxColumn();
            PesoArdidos = new DataGridViewTextBoxColumn();
            PercentualArdidos = new DataGridViewTextBoxColumn();
            PesoAvariados = new DataGridViewTextBoxColumn();
            PercentualAvariados = new DataGridViewTextBoxColumn();
            PesoArdidosEAvariados = new DataGridViewTextBoxColumn();
            PercentualArdidosEAvariados = new DataGridViewTextBoxColumn();
            PesoSadiosQuebrados = new DataGridViewTextBoxColumn();
            PercentualSadiosQuebrados = new DataGridViewTextBoxColumn();
            PesoGraosBons = new DataGridViewTextBoxColumn();
            PercentualGraosBons = new DataGridViewTextBoxColumn();
            Tipo = new DataGridViewTextBoxColumn();
            Observacoes = new DataGridViewTextBoxColumn();
            bindingSource = new BindingSource(components);
            tsDireitaSuperior = new ToolStrip();
            btIncluir = new ToolStripButton();
            btAlterar = new ToolStripButton();
            btExcluir = new ToolStripButton();
            btConsultar = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            btAtualizar = new ToolStripButton();
            btSelecionarColunas = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            mnExportarParaPdf = new ToolStripDropDownButton();
            mnExportarParaExcel = new ToolStripMenuItem();
            pdfToolStripMenuItem = new ToolStripMenuItem();
            ofArquivo = new OpenFileDialog();
            layoutPanel = new TableLayoutPanel();
            panelFiltros = new FlowLayoutPanel();
            lbPeriodo = new FilterButton();
            lbFornecedor = new FilterButton();
            lbTipo = new FilterButton();
            btAdicionarFiltro = new Button();
            panelBotoesDoFiltro = new FlowLayoutPanel();
            btAplicarFiltro = new Button();
            btCancelarFiltro = new Button();
            toolTip = new ToolTip(components);
            timer = new Timer(components);
            mnFiltros = new ContextMenuStrip(components);
            miPeriodo = new ToolStripMenuItem();
            miFornecedores = new ToolStripMenuItem();
            miTipos = new ToolStripMenuItem();
            ((ISupportInitialize)grid).BeginInit();
            ((ISupportInitialize)bindingSource).BeginInit();
            tsDireitaSuperior.SuspendLayout();
            layoutPanel.SuspendLayout();
            panelFiltros.SuspendLayout();
            panelBotoesDoFiltro.SuspendLayout();
            mnFiltros.SuspendLayout();
            SuspendLayout();
            // 
            // imageList
            // 
            imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream");
            imageList.TransparentColor = Color.Transparent;
            imageList.Images.SetKeyName(0, "search_16.png");
            // 
            // tbLocalizar
            // 
            tbLocalizar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            tbLocalizar.Location = new Point(692, 15);
            tbLocalizar.Margin = new Padding(3, 3, 0, 3);
            tbLocalizar.Name = "tbLocalizar";
            tbLocalizar.Size = new Size(261, 21);
            tbLocalizar.TabIndex = 1;
            tbLocalizar.TabStop = false;
            tbLocalizar.TextChanged += tbLocalizar_TextChanged;
            tbLocalizar.KeyDown += tbLocalizar_KeyDown;
            // 
            // grid
            // 
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.AutoGenerateColumns = false;
            grid.BackgroundColor = Color.White;
            grid.BorderStyle = BorderStyle.Fixed3D;
            grid.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.WhiteSmoke;
            dataGridViewCellStyle1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.Columns.AddRange(new DataGridViewColumn[] { DataEHora, NumeroDaAmostra, NumeroNotaFiscal, NomeDaEmpresa, NomeDoFornecedor, NumeroDoTicket, PlacaDoVeiculo, PercentualUmidade, PesoAmostraSuja, PercentualAmostraSuja, PesoAmostraLimpa, PercentualAmostraLimpa, PesoImpurezas, PercentualImpurezas, PesoQuebrados, PercentualQuebrados, PesoCarunchados, PercentualCarunchados, PesoArdidos, PercentualArdidos, PesoAvariados, PercentualAvariados, PesoArdidosEAvariados, PercentualArdidosEAvariados, PesoSadiosQuebrados, PercentualSadiosQuebrados, PesoGraosBons, PercentualGraosBons, Tipo, Observacoes });
            grid.Cursor = Cursors.Default;
            grid.DataSource = bindingSource;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.MenuHighlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            grid.DefaultCellStyle = dataGridViewCellStyle2;
            grid.GridColor = SystemColors.ControlLight;
            grid.Location = new Point(3, 33);
            grid.Name = "grid";
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.RowHeadersWidth = 51;
            grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            grid.RowTemplate.Height = 18;
            grid.RowTemplate.ReadOnly = true;
            grid.RowTemplate.Resizable = DataGridViewTriState.False;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.ShowCellErrors = false;
            grid.ShowCellToolTips = false;
            grid.ShowEditingIcon = false;
            grid.ShowRowErrors = false;
            grid.Size = new Size(950, 338);
            grid.TabIndex = 1;
            grid.CellDoubleClick += grid_CellDoubleClick;
            grid.CellPainting += grid_CellPainting;
            grid.ColumnHeaderMouseClick += grid_ColumnHeaderMouseClick;
            // 
            // DataEHora
            // 
            DataEHora.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DataEHora.DataPropertyName = "DataEHora";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Format = "dd/MM/yyyy HH:mm";
            DataEHora.DefaultCellStyle = dataGridViewCellStyle3;
            DataEHora.HeaderText = "Data e Hora";
            DataEHora.MinimumWidth = 6;
            DataEHora.Name = "DataEHora";
            DataEHora.ReadOnly = true;
            DataEHora.SortMode = DataGridViewColumnSortMode.NotSortable;
            DataEHora.Width = 125;
            // 
            // NumeroDaAmostra
            // 
            NumeroDaAmostra.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            NumeroDaAmostra.DataPropertyName = "NumeroDaAmostra";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            NumeroDaAmostra.DefaultCellStyle = dataGridViewCellStyle4;
            NumeroDaAmostra.HeaderText = "Número_Amostra";
            NumeroDaAmostra.MinimumWidth = 6;
            NumeroDaAmostra.Name = "NumeroDaAmostra";
            NumeroDaAmostra.ReadOnly = true;
            NumeroDaAmostra.SortMode = DataGridViewColumnSortMode.NotSortable;
            NumeroDaAmostra.Width = 125;
            // 
            // NumeroNotaFiscal
            // 
            NumeroNotaFiscal.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            NumeroNotaFiscal.DataPropertyName = "NumeroNotaFiscal";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            NumeroNotaFiscal.DefaultCellStyle = dataGridViewCellStyle5;
            NumeroNotaFiscal.HeaderText = "NF";
            NumeroNotaFiscal.MinimumWidth = 6;
            NumeroNotaFiscal.Name = "NumeroNotaFiscal";
            NumeroNotaFiscal.ReadOnly = true;
            NumeroNotaFiscal.SortMode = DataGridViewColumnSortMode.NotSortable;
            NumeroNotaFiscal.Width = 125;
            // 
            // NomeDaEmpresa
            // 
            NomeDaEmpresa.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            NomeDaEmpresa.DataPropertyName = "NomeDaEmpresa";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            NomeDaEmpresa.DefaultCellStyle = dataGridViewCellStyle6;
            NomeDaEmpresa.HeaderText = "Empresa";
            NomeDaEmpresa.MinimumWidth = 6;
            NomeDaEmpresa.Name = "NomeDaEmpresa";
            NomeDaEmpresa.ReadOnly = true;
            NomeDaEmpresa.SortMode = DataGridViewColumnSortMode.NotSortable;
            NomeDaEmpresa.Width = 54;
            // 
            // NomeDoFornecedor
            // 
            NomeDoFornecedor.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            NomeDoFornecedor.DataPropertyName = "NomeDoFornecedor";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            NomeDoFornecedor.DefaultCellStyle = dataGridViewCellStyle7;
            NomeDoFornecedor.HeaderText = "Fornecedor";
            NomeDoFornecedor.MinimumWidth = 150;
            NomeDoFornecedor.Name = "NomeDoFornecedor";
            NomeDoFornecedor.ReadOnly = true;
            NomeDoFornecedor.SortMode = DataGridViewColumnSortMode.NotSortable;
            NomeDoFornecedor.Width = 150;
            // 
            // NumeroDoTicket
            // 
            NumeroDoTicket.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            NumeroDoTicket.DataPropertyName = "NumeroDoTicket";
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            NumeroDoTicket.DefaultCellStyle = dataGridViewCellStyle8;
            NumeroDoTicket.HeaderText = "Ticket";
            NumeroDoTicket.MinimumWidth = 6;
            NumeroDoTicket.Name = "NumeroDoTicket";
            NumeroDoTicket.ReadOnly = true;
            NumeroDoTicket.SortMode = DataGridViewColumnSortMode.NotSortable;
            NumeroDoTicket.Width = 125;
            // 
            // PlacaDoVeiculo
            // 
            PlacaDoVeiculo.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PlacaDoVeiculo.DataPropertyName = "PlacaDoVeiculo";
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            PlacaDoVeiculo.DefaultCellStyle = dataGridViewCellStyle9;
            PlacaDoVeiculo.HeaderText = "Placa_Veículo";
            PlacaDoVeiculo.MinimumWidth = 6;
            PlacaDoVeiculo.Name = "PlacaDoVeiculo";
            PlacaDoVeiculo.ReadOnly = true;
            PlacaDoVeiculo.SortMode = DataGridViewColumnSortMode.NotSortable;
            PlacaDoVeiculo.Width = 80;
            // 
            // PercentualUmidade
            // 
            PercentualUmidade.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PercentualUmidade.DataPropertyName = "PercentualUmidade";
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.ForeColor = Color.Blue;
            dataGridViewCellStyle10.Format = "##0.00";
            PercentualUmidade.DefaultCellStyle = dataGridViewCellStyle10;
            PercentualUmidade.HeaderText = "Umidade_(%)";
            PercentualUmidade.MinimumWidth = 6;
            PercentualUmidade.Name = "PercentualUmidade";
            PercentualUmidade.ReadOnly = true;
            PercentualUmidade.SortMode = DataGridViewColumnSortMode.NotSortable;
            PercentualUmidade.Width = 125;
            // 
            // PesoAmostraSuja
            // 
            PesoAmostraSuja.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PesoAmostraSuja.DataPropertyName = "PesoAmostraSuja";
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.Format = "##0.00";
            PesoAmostraSuja.DefaultCellStyle = dataGridViewCellStyle11;
            PesoAmostraSuja.HeaderText = "Amostra_Trabalho_(g)";
            PesoAmostraSuja.MinimumWidth = 6;
            PesoAmostraSuja.Name = "PesoAmostraSuja";
            PesoAmostraSuja.ReadOnly = true;
            PesoAmostraSuja.SortMode = DataGridViewColumnSortMode.NotSortable;
            PesoAmostraSuja.Width = 125;
            // 
            // PercentualAmostraSuja
            // 
            PercentualAmostraSuja.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PercentualAmostraSuja.DataPropertyName = "PercentualAmostraSuja";
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.ForeColor = Color.Blue;
            dataGridViewCellStyle12.Format = "##0.00";
            PercentualAmostraSuja.DefaultCellStyle = dataGridViewCellStyle12;
            PercentualAmostraSuja.HeaderText = "Amostra_Trabalho_(%)";
            PercentualAmostraSuja.MinimumWidth = 6;
            PercentualAmostraSuja.Name = "PercentualAmostraSuja";
            PercentualAmostraSuja.ReadOnly = true;
            PercentualAmostraSuja.SortMode = DataGridViewColumnSortMode.NotSortable;
            PercentualAmostraSuja.Width = 125;
            // 
            // PesoAmostraLimpa
            // 
            PesoAmostraLimpa.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PesoAmostraLimpa.DataPropertyName = "PesoAmostraLimpa";
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.Format = "##0.00";
            PesoAmostraLimpa.DefaultCellStyle = dataGridViewCellStyle13;
            PesoAmostraLimpa.HeaderText = "Amostra_Limpa_(g)";
            PesoAmostraLimpa.MinimumWidth = 6;
            PesoAmostraLimpa.Name = "PesoAmostraLimpa";
            PesoAmostraLimpa.ReadOnly = true;
            PesoAmostraLimpa.SortMode = DataGridViewColumnSortMode.NotSortable;
            PesoAmostraLimpa.Width = 125;
            // 
            // PercentualAmostraLimpa
            // 
            PercentualAmostraLimpa.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PercentualAmostraLimpa.DataPropertyName = "PercentualAmostraLimpa";
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.Format = "##0.00";
            PercentualAmostraLimpa.DefaultCellStyle = dataGridViewCellStyle14;
            PercentualAmostraLimpa.HeaderText = "Amostra_Limpa_(%)";
            PercentualAmostraLimpa.MinimumWidth = 6;
            PercentualAmostraLimpa.Name = "PercentualAmostraLimpa";
            PercentualAmostraLimpa.ReadOnly = true;
            PercentualAmostraLimpa.SortMode = DataGridViewColumnSortMode.NotSortable;
            PercentualAmostraLimpa.Width = 125;
            // 
            // PesoImpurezas
            // 
            PesoImpurezas.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PesoImpurezas.DataPropertyName = "PesoImpurezas";
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.Format = "##0.00";
            PesoImpurezas.DefaultCellStyle = dataGridViewCellStyle15;
            PesoImpurezas.HeaderText = "Impurezas_(g)";
            PesoImpurezas.MinimumWidth = 6;
            PesoImpurezas.Name = "PesoImpurezas";
            PesoImpurezas.ReadOnly = true;
            PesoImpurezas.SortMode = DataGridViewColumnSortMode.NotSortable;
            PesoImpurezas.Width = 125;
            // 
            // PercentualImpurezas
            // 
            PercentualImpurezas.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PercentualImpurezas.DataPropertyName = "PercentualImpurezas";
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle16.ForeColor = Color.Blue;
            dataGridViewCellStyle16.Format = "##0.00";
            PercentualImpurezas.DefaultCellStyle = dataGridViewCellStyle16;
            PercentualImpurezas.HeaderText = "Impurezas_(%)";
            PercentualImpurezas.MinimumWidth = 6;
            PercentualImpurezas.Name = "PercentualImpurezas";
            PercentualImpurezas.ReadOnly = true;
            PercentualImpurezas.SortMode = DataGridViewColumnSortMode.NotSortable;
            PercentualImpurezas.Width = 125;
            // 
            // PesoQuebrados
            // 
            PesoQuebrados.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PesoQuebrados.DataPropertyName = "PesoQuebrados";
            dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle17.Format = "##0.00";
            PesoQuebrados.DefaultCellStyle = dataGridViewCellStyle17;
            PesoQuebrados.HeaderText = "Grãos_Quebrados_(g)";
            PesoQuebrados.MinimumWidth = 6;
            PesoQuebrados.Name = "PesoQuebrados";
            PesoQuebrados.ReadOnly = true;
            PesoQuebrados.SortMode = DataGridViewColumnSortMode.NotSortable;
            PesoQuebrados.Width = 125;
            // 
            // PercentualQuebrados
            // 
            PercentualQuebrados.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PercentualQuebrados.DataPropertyName = "PercentualQuebrados";
            dataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle18.ForeColor = Color.Blue;
            dataGridViewCellStyle18.Format = "##0.00";
            PercentualQuebrados.DefaultCellStyle = dataGridViewCellStyle18;
            PercentualQuebrados.HeaderText = "Grãos_Quebrados_(%)";
            PercentualQuebrados.MinimumWidth = 6;
            PercentualQuebrados.Name = "PercentualQuebrados";
            PercentualQuebrados.ReadOnly = true;
            PercentualQuebrados.SortMode = DataGridViewColumnSortMode.NotSortable;
            PercentualQuebrados.Width = 125;
            // 
            // PesoCarunchados
            // 
            PesoCarunchados.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PesoCarunchados.DataPropertyName = "PesoCarunchados";
            dataGridViewCellStyle19.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle19.Format = "##0.00";
            PesoCarunchados.DefaultCellStyle = dataGridViewCellStyle19;
            PesoCarunchados.HeaderText = "Grãos_Carunchados_(g)";
            PesoCarunchados.MinimumWidth = 6;
            PesoCarunchados.Name = "PesoCarunchados";
            PesoCarunchados.ReadOnly = true;
            PesoCarunchados.SortMode = DataGridViewColumnSortMode.NotSortable;
            PesoCarunchados.Width = 125;
            // 
            // PercentualCarunchados
            // 
            PercentualCarunchados.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PercentualCarunchados.DataPropertyName = "PercentualCarunchados";
            dataGridViewCellStyle20.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle20.ForeColor = Color.Blue;
            dataGridViewCellStyle20.Format = "##0.00";
            PercentualCarunchados.DefaultCellStyle = dataGridViewCellStyle20;
            PercentualCarunchados.HeaderText = "Grãos_Carunchados_(%)";
            PercentualCarunchados.MinimumWidth = 6;
            PercentualCarunchados.Name = "PercentualCarunchados";
            PercentualCarunchados.ReadOnly = true;
            PercentualCarunchados.SortMode = DataGridViewColumnSortMode.NotSortable;
            PercentualCarunchados.Width = 125;
            // 
            // PesoArdidos
            // 
            PesoArdidos.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PesoArdidos.DataPropertyName = "PesoArdidos";
            dataGridViewCellStyle21.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle21.Format = "##0.00";
            PesoArdidos.DefaultCellStyle = dataGridViewCellStyle21;
            PesoArdidos.HeaderText = "Grãos_Ardidos_(g)";
            PesoArdidos.MinimumWidth = 6;
            PesoArdidos.Name = "PesoArdidos";
            PesoArdidos.ReadOnly = true;
            PesoArdidos.SortMode = DataGridViewColumnSortMode.NotSortable;
            PesoArdidos.Width = 125;
            // 
            // PercentualArdidos
            // 
            PercentualArdidos.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PercentualArdidos.DataPropertyName = "PercentualArdidos";
            dataGridViewCellStyle22.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle22.ForeColor = Color.Blue;
            dataGridViewCellStyle22.Format = "##0.00";
            PercentualArdidos.DefaultCellStyle = dataGridViewCellStyle22;
            PercentualArdidos.HeaderText = "Grãos_Ardidos_(%)";
            PercentualArdidos.MinimumWidth = 6;
            PercentualArdidos.Name = "PercentualArdidos";
            PercentualArdidos.ReadOnly = true;
            PercentualArdidos.SortMode = DataGridViewColumnSortMode.NotSortable;
            PercentualArdidos.Width = 125;
            // 
            // PesoAvariados
            // 
            PesoAvariados.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PesoAvariados.DataPropertyName = "PesoAvariados";
            dataGridViewCellStyle23.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle23.Format = "##0.00";
            PesoAvariados.DefaultCellStyle = dataGridViewCellStyle23;
            PesoAvariados.HeaderText = "Grãos_Avariados_(g)";
            PesoAvariados.MinimumWidth = 6;
            PesoAvariados.Name = "PesoAvariados";
            PesoAvariados.ReadOnly = true;
            PesoAvariados.SortMode = DataGridViewColumnSortMode.NotSortable;
            PesoAvariados.Width = 125;
            // 
            // PercentualAvariados
            // 
            PercentualAvariados.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PercentualAvariados.DataPropertyName = "PercentualAvariados";
            dataGridViewCellStyle24.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle24.ForeColor = Color.Blue;
            dataGridViewCellStyle24.Format = "##0.00";
            PercentualAvariados.DefaultCellStyle = dataGridViewCellStyle24;
            PercentualAvariados.HeaderText = "Grãos_Avariados_(%)";
            PercentualAvariados.MinimumWidth = 6;
            PercentualAvariados.Name = "PercentualAvariados";
            PercentualAvariados.ReadOnly = true;
            PercentualAvariados.SortMode = DataGridViewColumnSortMode.NotSortable;
            PercentualAvariados.Width = 125;
            // 
            // PesoArdidosEAvariados
            // 
            PesoArdidosEAvariados.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PesoArdidosEAvariados.DataPropertyName = "PesoArdidosEAvariados";
            dataGridViewCellStyle25.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle25.Format = "##0.00";
            PesoArdidosEAvariados.DefaultCellStyle = dataGridViewCellStyle25;
            PesoArdidosEAvariados.HeaderText = "Grãos_Ardidos_+_Avariados_(g)";
            PesoArdidosEAvariados.MinimumWidth = 6;
            PesoArdidosEAvariados.Name = "PesoArdidosEAvariados";
            PesoArdidosEAvariados.ReadOnly = true;
            PesoArdidosEAvariados.SortMode = DataGridViewColumnSortMode.NotSortable;
            PesoArdidosEAvariados.Width = 125;
            // 
            // PercentualArdidosEAvariados
            // 
            PercentualArdidosEAvariados.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PercentualArdidosEAvariados.DataPropertyName = "PercentualArdidosEAvariados";
            dataGridViewCellStyle26.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle26.ForeColor = Color.Blue;
            dataGridViewCellStyle26.Format = "##0.00";
            PercentualArdidosEAvariados.DefaultCellStyle = dataGridViewCellStyle26;
            PercentualArdidosEAvariados.HeaderText = "Grãos_Ardidos_+_Avariados_(%)";
            PercentualArdidosEAvariados.MinimumWidth = 6;
            PercentualArdidosEAvariados.Name = "PercentualArdidosEAvariados";
            PercentualArdidosEAvariados.ReadOnly = true;
            PercentualArdidosEAvariados.SortMode = DataGridViewColumnSortMode.NotSortable;
            PercentualArdidosEAvariados.Width = 125;
            // 
            // PesoSadiosQuebrados
            // 
            PesoSadiosQuebrados.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PesoSadiosQuebrados.DataPropertyName = "PesoSadiosQuebrados";
            dataGridViewCellStyle27.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle27.Format = "##0.00";
            PesoSadiosQuebrados.DefaultCellStyle = dataGridViewCellStyle27;
            PesoSadiosQuebrados.HeaderText = "Grãos_Sadios_Quebrados_(g)";
            PesoSadiosQuebrados.MinimumWidth = 6;
            PesoSadiosQuebrados.Name = "PesoSadiosQuebrados";
            PesoSadiosQuebrados.ReadOnly = true;
            PesoSadiosQuebrados.SortMode = DataGridViewColumnSortMode.NotSortable;
            PesoSadiosQuebrados.Width = 125;
            // 
            // PercentualSadiosQuebrados
            // 
            PercentualSadiosQuebrados.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PercentualSadiosQuebrados.DataPropertyName = "PercentualSadiosQuebrados";
            dataGridViewCellStyle28.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle28.ForeColor = Color.Blue;
            dataGridViewCellStyle28.Format = "##0.00";
            PercentualSadiosQuebrados.DefaultCellStyle = dataGridViewCellStyle28;
            PercentualSadiosQuebrados.HeaderText = "Grãos_Sadios_Quebrados_(%)";
            PercentualSadiosQuebrados.MinimumWidth = 6;
            PercentualSadiosQuebrados.Name = "PercentualSadiosQuebrados";
            PercentualSadiosQuebrados.ReadOnly = true;
            PercentualSadiosQuebrados.SortMode = DataGridViewColumnSortMode.NotSortable;
            PercentualSadiosQuebrados.Width = 125;
            // 
            // PesoGraosBons
            // 
            PesoGraosBons.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PesoGraosBons.DataPropertyName = "PesoGraosBons";
            dataGridViewCellStyle29.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle29.Format = "##0.00";
            PesoGraosBons.DefaultCellStyle = dataGridViewCellStyle29;
            PesoGraosBons.HeaderText = "Grãos_Bons_(g)";
            PesoGraosBons.MinimumWidth = 6;
            PesoGraosBons.Name = "PesoGraosBons";
            PesoGraosBons.ReadOnly = true;
            PesoGraosBons.SortMode = DataGridViewColumnSortMode.NotSortable;
            PesoGraosBons.Width = 125;
            // 
            // PercentualGraosBons
            // 
            PercentualGraosBons.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PercentualGraosBons.DataPropertyName = "PercentualGraosBons";
            dataGridViewCellStyle30.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle30.ForeColor = Color.Blue;
            dataGridViewCellStyle30.Format = "##0.00";
            PercentualGraosBons.DefaultCellStyle = dataGridViewCellStyle30;
            PercentualGraosBons.HeaderText = "Grãos_Bons_(%)";
            PercentualGraosBons.MinimumWidth = 6;
            PercentualGraosBons.Name = "PercentualGraosBons";
            PercentualGraosBons.ReadOnly = true;
            PercentualGraosBons.SortMode = DataGridViewColumnSortMode.NotSortable;
            PercentualGraosBons.Width = 125;
            // 
            // Tipo
            // 
            Tipo.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Tipo.DataPropertyName = "Tipo";
            dataGridViewCellStyle31.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Tipo.DefaultCellStyle = dataGridViewCellStyle31;
            Tipo.HeaderText = "Tipo";
            Tipo.MinimumWidth = 6;
            Tipo.Name = "Tipo";
            Tipo.ReadOnly = true;
            Tipo.SortMode = DataGridViewColumnSortMode.NotSortable;
            Tipo.Width = 130;
            // 
            // Observacoes
            // 
            Observacoes.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Observacoes.DataPropertyName = "Observacoes";
            dataGridViewCellStyle32.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Observacoes.DefaultCellStyle = dataGridViewCellStyle32;
            Observacoes.HeaderText = "Observacoes";
            Observacoes.MinimumWidth = 6;
            Observacoes.Name = "Observacoes";
            Observacoes.ReadOnly = true;
            Observacoes.SortMode = DataGridViewColumnSortMode.NotSortable;
            Observacoes.Width = 300;
            // 
            // bindingSource
            // 
            bindingSource.DataSource = typeof(AnalisesDeMilhoViewModel.ItemVM);
            // 
            // tsDireitaSuperior
            // 
            tsDireitaSuperior.AutoSize = false;
            tsDireitaSuperior.BackColor = Color.LightSteelBlue;
            tsDireitaSuperior.GripStyle = ToolStripGripStyle.Hidden;
            tsDireitaSuperior.ImageScalingSize = new Size(20, 20);
            tsDireitaSuperior.Items.AddRange(new ToolStripItem[] { btIncluir, btAlterar, btExcluir, btConsultar, toolStripSeparator3, btAtualizar, btSelecionarColunas, toolStripSeparator1, mnExportarParaPdf });
            tsDireitaSuperior.Location = new Point(0, 0);
            tsDireitaSuperior.MinimumSize = new Size(0, 50);
            tsDireitaSuperior.Name = "tsDireitaSuperior";
            tsDireitaSuperior.Padding = new Padding(4);
            tsDireitaSuperior.RenderMode = ToolStripRenderMode.System;
            tsDireitaSuperior.Size = new Size(956, 50);
            tsDireitaSuperior.TabIndex = 0;
            // 
            // btIncluir
            // 
            btIncluir.Font = new Font("Segoe UI", 8.25F);
            btIncluir.Image = Properties.Resources.page_white_add;
            btIncluir.ImageScaling = ToolStripItemImageScaling.None;
            btIncluir.ImageTransparentColor = Color.Magenta;
            btIncluir.Margin = new Padding(0, 1, 4, 0);
            btIncluir.Name = "btIncluir";
            btIncluir.Size = new Size(43, 41);
            btIncluir.Text = "Incluir";
            btIncluir.TextImageRelation = TextImageRelation.ImageAboveText;
            btIncluir.ToolTipText = "Inluir (Ins)";
            btIncluir.Click += btIncluir_Click;
            // 
            // btAlterar
            // 
            btAlterar.Font = new Font("Segoe UI", 8.25F);
            btAlterar.Image = Properties.Resources.page_white_edit;
            btAlterar.ImageScaling = ToolStripItemImageScaling.None;
            btAlterar.ImageTransparentColor = Color.Magenta;
            btAlterar.Margin = new Padding(0, 1, 4, 0);
            btAlterar.Name = "btAlterar";
            btAlterar.Size = new Size(45, 41);
            btAlterar.Text = "Alterar";
            btAlterar.TextImageRelation = TextImageRelation.ImageAboveText;
            btAlterar.ToolTipText = "Alterar (F2)";
            btAlterar.Click += btAlterar_Click;
            // 
            // btExcluir
            // 
            btExcluir.Font = new Font("Segoe UI", 8.25F);
            btExcluir.Image = Properties.Resources.page_white_delete;
            btExcluir.ImageScaling = ToolStripItemImageScaling.None;
            btExcluir.ImageTransparentColor = Color.Magenta;
            btExcluir.Margin = new Padding(0, 1, 4, 0);
            btExcluir.Name = "btExcluir";
            btExcluir.Size = new Size(44, 41);
            btExcluir.Text = "Excluir";
            btExcluir.TextImageRelation = TextImageRelation.ImageAboveText;
            btExcluir.ToolTipText = "Excluir (Del)";
            btExcluir.Click += btExcluir_Click;
            // 
            // btConsultar
            // 
            btConsultar.Font = new Font("Segoe UI", 8.25F);
            btConsultar.Image = Properties.Resources.page_white_find;
            btConsultar.ImageScaling = ToolStripItemImageScaling.None;
            btConsultar.ImageTransparentColor = Color.Magenta;
            btConsultar.Margin = new Padding(0, 1, 4, 0);
            btConsultar.Name = "btConsultar";
            btConsultar.Size = new Size(61, 41);
            btConsultar.Text = "Consultar";
            btConsultar.TextImageRelation = TextImageRelation.ImageAboveText;
            btConsultar.Click += btConsultar_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 42);
            // 
            // btAtualizar
            // 
            btAtualizar.Font = new Font("Segoe UI", 8.25F);
            btAtualizar.Image = (Image)resources.GetObject("btAtualizar.Image");
            btAtualizar.ImageScaling = ToolStripItemImageScaling.None;
            btAtualizar.ImageTransparentColor = Color.Magenta;
            btAtualizar.Margin = new Padding(0, 1, 4, 0);
            btAtualizar.Name = "btAtualizar";
            btAtualizar.Size = new Size(56, 41);
            btAtualizar.Text = "Atualizar";
            btAtualizar.TextImageRelation = TextImageRelation.ImageAboveText;
            btAtualizar.ToolTipText = "Atualizar (F5)";
            btAtualizar.Click += btAtualizar_Click;
            // 
            // btSelecionarColunas
            // 
            btSelecionarColunas.Font = new Font("Segoe UI", 8.25F);
            btSelecionarColunas.Image = (Image)resources.GetObject("btSelecionarColunas.Image");
            btSelecionarColunas.ImageScaling = ToolStripItemImageScaling.None;
            btSelecionarColunas.ImageTransparentColor = Color.Magenta;
            btSelecionarColunas.Margin = new Padding(0, 1, 4, 0);
            btSelecionarColunas.Name = "btSelecionarColunas";
            btSelecionarColunas.Size = new Size(109, 41);
            btSelecionarColunas.Text = "Selecionar Colunas";
            btSelecionarColunas.TextImageRelation = TextImageRelation.ImageAboveText;
            btSelecionarColunas.ToolTipText = "Selecionar colunas";
            btSelecionarColunas.Click += btSelecionarColunas_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 42);
            // 
            // mnExportarParaPdf
            // 
            mnExportarParaPdf.DropDownItems.AddRange(new ToolStripItem[] { mnExportarParaExcel, pdfToolStripMenuItem });
            mnExportarParaPdf.Font = new Font("Segoe UI", 8.25F);
            mnExportarParaPdf.Image = (Image)resources.GetObject("mnExportarParaPdf.Image");
            mnExportarParaPdf.ImageScaling = ToolStripItemImageScaling.None;
            mnExportarParaPdf.ImageTransparentColor = Color.Magenta;
            mnExportarParaPdf.Margin = new Padding(0, 1, 4, 0);
            mnExportarParaPdf.Name = "mnExportarParaPdf";
            mnExportarParaPdf.Size = new Size(63, 41);
            mnExportarParaPdf.Text = "Exportar";
            mnExportarParaPdf.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // mnExportarParaExcel
            // 
            mnExportarParaExcel.Image = Properties.Resources.excel;
            mnExportarParaExcel.ImageScaling = ToolStripItemImageScaling.None;
            mnExportarParaExcel.Name = "mnExportarParaExcel";
            mnExportarParaExcel.ShortcutKeys = Keys.F6;
            mnExportarParaExcel.Size = new Size(180, 22);
            mnExportarParaExcel.Text = "Excel";
            mnExportarParaExcel.Click += mnExportarParaExcel_Click;
            // 
            // pdfToolStripMenuItem
            // 
            pdfToolStripMenuItem.Image = Properties.Resources.page_white_acrobat;
            pdfToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            pdfToolStripMenuItem.Name = "pdfToolStripMenuItem";
            pdfToolStripMenuItem.ShortcutKeys = Keys.F7;
            pdfToolStripMenuItem.Size = new Size(180, 22);
            pdfToolStripMenuItem.Text = "Pdf";
            pdfToolStripMenuItem.Click += mnExportarParaPdf_Click;
            // 
            // ofArquivo
            // 
            ofArquivo.Filter = "Arquivos XML (.xml)|*.XML";
            // 
            // layoutPanel
            // 
            layoutPanel.AutoSize = true;
            layoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            layoutPanel.ColumnCount = 1;
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layoutPanel.Controls.Add(panelFiltros, 0, 0);
            layoutPanel.Controls.Add(grid, 0, 1);
            layoutPanel.Dock = DockStyle.Fill;
            layoutPanel.Location = new Point(0, 50);
            layoutPanel.Name = "layoutPanel";
            layoutPanel.RowCount = 2;
            layoutPanel.RowStyles.Add(new RowStyle());
            layoutPanel.RowStyles.Add(new RowStyle());
            layoutPanel.Size = new Size(956, 362);
            layoutPanel.TabIndex = 9;
            // 
            // panelFiltros
            // 
            panelFiltros.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelFiltros.AutoSize = true;
            panelFiltros.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panelFiltros.Controls.Add(lbPeriodo);
            panelFiltros.Controls.Add(lbFornecedor);
            panelFiltros.Controls.Add(lbTipo);
            panelFiltros.Controls.Add(btAdicionarFiltro);
            panelFiltros.Controls.Add(panelBotoesDoFiltro);
            panelFiltros.Location = new Point(0, 0);
            panelFiltros.Margin = new Padding(0);
            panelFiltros.Name = "panelFiltros";
            panelFiltros.Size = new Size(956, 30);
            panelFiltros.TabIndex = 6;
            // 
            // lbPeriodo
            // 
            lbPeriodo.Anchor = AnchorStyles.Left;
            lbPeriodo.AutoSize = true;
            lbPeriodo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            lbPeriodo.Location = new Point(0, 0);
            lbPeriodo.Margin = new Padding(0);
            lbPeriodo.Name = "lbPeriodo";
            lbPeriodo.Size = new Size(73, 30);
            lbPeriodo.TabIndex = 13;
            lbPeriodo.TextClick += lbPeriodo_TextClick;
            lbPeriodo.CloseIconClick += lbPeriodo_CloseIconClick;
            // 
            // lbFornecedor
            // 
            lbFornecedor.Anchor = AnchorStyles.Left;
            lbFornecedor.AutoSize = true;
            lbFornecedor.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            lbFornecedor.Location = new Point(73, 0);
            lbFornecedor.Margin = new Padding(0);
            lbFornecedor.Name = "lbFornecedor";
            lbFornecedor.Size = new Size(73, 30);
            lbFornecedor.TabIndex = 14;
            lbFornecedor.TextClick += lbFornecedor_TextClick;
            lbFornecedor.CloseIconClick += lbFornecedor_CloseIconClick;
            // 
            // lbTipo
            // 
            lbTipo.Anchor = AnchorStyles.Left;
            lbTipo.AutoSize = true;
            lbTipo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            lbTipo.Location = new Point(146, 0);
            lbTipo.Margin = new Padding(0);
            lbTipo.Name = "lbTipo";
            lbTipo.Size = new Size(73, 30);
            lbTipo.TabIndex = 15;
            lbTipo.TextClick += lbTipo_TextClick;
            lbTipo.CloseIconClick += lbTipo_CloseIconClick;
            // 
            // btAdicionarFiltro
            // 
            btAdicionarFiltro.Anchor = AnchorStyles.Left;
            btAdicionarFiltro.AutoSize = true;
            btAdicionarFiltro.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btAdicionarFiltro.FlatAppearance.BorderSize = 0;
            btAdicionarFiltro.FlatStyle = FlatStyle.Flat;
            btAdicionarFiltro.Image = Properties.Resources.filter_add;
            btAdicionarFiltro.Location = new Point(222, 4);
            btAdicionarFiltro.Name = "btAdicionarFiltro";
            btAdicionarFiltro.Size = new Size(22, 22);
            btAdicionarFiltro.TabIndex = 1;
            toolTip.SetToolTip(btAdicionarFiltro, "Adicionar filtro");
            btAdicionarFiltro.UseVisualStyleBackColor = true;
            btAdicionarFiltro.Click += btAdicionarFiltro_Click;
            // 
            // panelBotoesDoFiltro
            // 
            panelBotoesDoFiltro.Anchor = AnchorStyles.Left;
            panelBotoesDoFiltro.AutoSize = true;
            panelBotoesDoFiltro.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panelBotoesDoFiltro.Controls.Add(btAplicarFiltro);
            panelBotoesDoFiltro.Controls.Add(btCancelarFiltro);
            panelBotoesDoFiltro.Location = new Point(247, 0);
            panelBotoesDoFiltro.Margin = new Padding(0);
            panelBotoesDoFiltro.Name = "panelBotoesDoFiltro";
            panelBotoesDoFiltro.Size = new Size(117, 29);
            panelBotoesDoFiltro.TabIndex = 4;
            panelBotoesDoFiltro.WrapContents = false;
            // 
            // btAplicarFiltro
            // 
            btAplicarFiltro.BackColor = SystemColors.MenuHighlight;
            btAplicarFiltro.FlatStyle = FlatStyle.Flat;
            btAplicarFiltro.ForeColor = Color.White;
            btAplicarFiltro.Location = new Point(3, 3);
            btAplicarFiltro.Margin = new Padding(3, 3, 1, 3);
            btAplicarFiltro.Name = "btAplicarFiltro";
            btAplicarFiltro.Size = new Size(49, 23);
            btAplicarFiltro.TabIndex = 0;
            btAplicarFiltro.Text = "Ok";
            btAplicarFiltro.UseVisualStyleBackColor = false;
            btAplicarFiltro.Click += btAplicarFiltro_Click;
            // 
            // btCancelarFiltro
            // 
            btCancelarFiltro.BackColor = SystemColors.MenuHighlight;
            btCancelarFiltro.FlatStyle = FlatStyle.Flat;
            btCancelarFiltro.ForeColor = Color.White;
            btCancelarFiltro.Location = new Point(54, 3);
            btCancelarFiltro.Margin = new Padding(1, 3, 3, 3);
            btCancelarFiltro.Name = "btCancelarFiltro";
            btCancelarFiltro.Size = new Size(60, 23);
            btCancelarFiltro.TabIndex = 1;
            btCancelarFiltro.Text = "Cancelar";
            btCancelarFiltro.UseVisualStyleBackColor = false;
            btCancelarFiltro.Click += btCancelarFiltro_Click;
            // 
            // timer
            // 
            timer.Interval = 700;
            timer.Tick += timer_Tick;
            // 
            // mnFiltros
            // 
            mnFiltros.ImageScalingSize = new Size(20, 20);
            mnFiltros.Items.AddRange(new ToolStripItem[] { miPeriodo, miFornecedores, miTipos });
            mnFiltros.Name = "mnFiltros";
            mnFiltros.Size = new Size(146, 70);
            mnFiltros.ItemClicked += mnFiltros_ItemClicked;
            // 
            // miPeriodo
            // 
            miPeriodo.Name = "miPeriodo";
            miPeriodo.Size = new Size(145, 22);
            miPeriodo.Text = "Período";
            // 
            // miFornecedores
            // 
            miFornecedores.Name = "miFornecedores";
            miFornecedores.Size = new Size(145, 22);
            miFornecedores.Text = "Fornecedores";
            // 
            // miTipos
            // 
            miTipos.Name = "miTipos";
            miTipos.Size = new Size(145, 22);
            miTipos.Text = "Tipos";
            // 
            // AnalisesDeMilhoView
            // 
            AllowDrop = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(956, 412);
            Controls.Add(tbLocalizar);
            Controls.Add(layoutPanel);
            Controls.Add(tsDireitaSuperior);
            Cursor = Cursors.Default;
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MinimizeBox = false;
            Name = "AnalisesDeMilhoView";
            ShowInTaskbar = false;
            Tag = "";
            Text = "221 - Análises de qualidade de milho";
            Load += view_Load;
            KeyDown += view_KeyDown;
            ((ISupportInitialize)grid).EndInit();
            ((ISupportInitialize)bindingSource).EndInit();
            tsDireitaSuperior.ResumeLayout(false);
            tsDireitaSuperior.PerformLayout();
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            panelFiltros.ResumeLayout(false);
            panelFiltros.PerformLayout();
            panelBotoesDoFiltro.ResumeLayout(false);
            mnFiltros.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
