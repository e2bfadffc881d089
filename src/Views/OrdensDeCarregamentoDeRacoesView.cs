/*
 * Lists feed loading orders in a grid and hands every user action to
 * OrdensDeCarregamentoDeRacoesViewModel, which the form creates with itself as the view. On load
 * it points the grid at the view model's Itens list and binds the status check boxes and emission
 * date boxes. It then enables toolbar items from the view model's permission flags and fills the
 * Filtrar drop-down from the grid columns. Most handlers pass grid.SelectedIndexes() to a view
 * model method. The public IOrdensDeCarregamentoDeRacoesView methods open modal dialogs and return
 * the user's answer, so the view model, holding this view, can call them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Domain.dto;
using DataTransfer.DTO;
using Facilities.classes;
using GRBase.components;
using GRBase.generico;
using ValdaRio.Interfaces;
using ValdaRio.ViewModels;
using Presentation.Infra.Context;
using PdfUtility;
using ExcelUtility;

namespace ValdaRio.Views
{
   /// <summary>
   /// Inherits from GenericFormChild the Atribui hooks it overrides, plus the showWaitCursor,
   /// showDefaultCursor, showMessage and exportToPdf helpers used by the export handlers.
   /// </summary>
   public class OrdensDeCarregamentoDeRacoesView : GenericFormChild, IOrdensDeCarregamentoDeRacoesView
   {
      /// <summary>
      /// Holds the list items, filter state and permission flags; every handler in this form goes
      /// through it.
      /// </summary>
      private readonly OrdensDeCarregamentoDeRacoesViewModel viewModel;
      private IContainer components;
      private ToolStrip toolBar;
      private ToolStripButton btEmitir;
      private ToolStripButton btRegistrarEmbarque;
      private ToolStripDropDownButton btFiltrar;
      private Panel panel1;
      private Button btOK;
      private Label label1;
      private Label label2;
      private CheckBox ckConsiderarOrdensEntregues;
      private CheckBox ckConsiderarOrdensEmbarcadas;
      private CheckBox ckConsiderarOrdensAEmbarcar;
      private ToolStripSeparator toolStripSeparator1;
      private ToolStripButton btRegistrarEntrega;
      private ToolStripSeparator toolStripSeparator3;
      private DataGridView grid;
      private BindingSource bindingSource;
      /// <summary>
      /// Image 0 is the marker that btFiltrar_DropDownOpening puts on columns whose filter is
      /// active.
      /// </summary>
      public ImageList imageList;
      private DateTextBox tbDataDeEmissaoFinal;
      private DateTextBox tbDataDeEmissaoInicial;
      private ToolStripButton btAtualizar;
      private ToolStripSeparator toolStripSeparator4;
      private ToolStripButton btAlterar;
      private DataGridViewTextBoxColumn Id;
      private DataGridViewTextBoxColumn DataDeEmissao;
      private DataGridViewTextBoxColumn NomeDaGranja;
      private DataGridViewTextBoxColumn NumeroDoTicket;
      private DataGridViewTextBoxColumn DataDeEmbarque;
      private DataGridViewTextBoxColumn DataDeEntrega;
      private DataGridViewTextBoxColumn NomeDoMotorista;
      private DataGridViewTextBoxColumn PlacaDoVeiculo;
      private DataGridViewTextBoxColumn QuantidadeTotal;
      private DataGridViewTextBoxColumn PesoBalanca;
      private DataGridViewTextBoxColumn DiferencaPeso;
      /// <summary>
      /// The Exportar drop-down; it holds the Excel, Pdf and Ordem completa items.
      /// </summary>
      private ToolStripDropDownButton mnExportarParaPdf;
      private ToolStripMenuItem mnExportarParaExcel;
      private ToolStripMenuItem mnExportarPdf;
      private ToolStripDropDownButton btAcoes;
      private ToolStripMenuItem mnConsultar;
      private ToolStripMenuItem mnExcluir;
      private ToolStripSeparator toolStripSeparator5;
      private ToolStripMenuItem mnDesfazer;
      private ToolStripMenuItem miDesfazerEmbarque;
      private ToolStripMenuItem miDesfazerEntrega;
      private ToolStripMenuItem mnDefinirPrazoLancamento;
      private ToolStripMenuItem mnExportarOrdemCompleta;
      private ToolStripSeparator toolStripMenuItem1;

      public OrdensDeCarregamentoDeRacoesView()
      {
         InitializeComponent();
         // Built after InitializeComponent and before Load, so view_Load can bind controls to it.
         viewModel = new OrdensDeCarregamentoDeRacoesViewModel(this);
      }

      #region GenericForm

      public override void AtribuiDataSources()
      {
         // Replaces the designer's bindingSource. AutoGenerateColumns is false, so the designer
         // columns pick their values by DataPropertyName.
         grid.DataSource = viewModel.Itens;
      }

      public override void AtribuiDataBindings()
      {
         // OnPropertyChanged pushes each toggle to the view model at once, so AplicaFiltro sees
         // the current check state without waiting for validation.
         ckConsiderarOrdensAEmbarcar.DataBindings.Add("Checked", viewModel, "IsConsiderarOrdensAEmbarcar", true, DataSourceUpdateMode.OnPropertyChanged);
         ckConsiderarOrdensEmbarcadas.DataBindings.Add("Checked", viewModel, "IsConsiderarOrdensEmbarcadas", true, DataSourceUpdateMode.OnPropertyChanged);
         ckConsiderarOrdensEntregues.DataBindings.Add("Checked", viewModel, "IsConsiderarOrdensEntregues", true, DataSourceUpdateMode.OnPropertyChanged);

         // Binds the inner TextBox of DateTextBox, formatting the value as dd/MM/yyyy in both
         // directions.
         tbDataDeEmissaoInicial.TextBox.DataBindings.Add("Text", viewModel, "DataDeEmissaoInicial", true, DataSourceUpdateMode.OnPropertyChanged, null, "dd/MM/yyyy");
         tbDataDeEmissaoFinal.TextBox.DataBindings.Add("Text", viewModel, "DataDeEmissaoFinal", true, DataSourceUpdateMode.OnPropertyChanged, null, "dd/MM/yyyy");
      }

      /// <summary>
      /// Reads the flags at the moment of the call; in this form that happens only in view_Load.
      /// </summary>
      public override void AtribuiPermissoes()
      {
         btEmitir.Enabled = viewModel.IsEmissaoHabilitada;
         btAlterar.Enabled = viewModel.IsAlteracaoHabilitada;
         mnExcluir.Enabled = viewModel.IsExclusaoHabilitada;
         btRegistrarEmbarque.Enabled = viewModel.IsRegistroDeEmbarqueHabilitado;
         btRegistrarEntrega.Enabled = viewModel.IsRegistroDeEntregaHabilitado;
         mnDefinirPrazoLancamento.Enabled = viewModel.IsDefinicaoDePrazoDeLancamentoHabilitada;
         miDesfazerEmbarque.Enabled = viewModel.IsDesfazerEmbarqueHabilitado;
         miDesfazerEntrega.Enabled = viewModel.IsDesfazerEntregaHabilitado;
      }

      #endregion

      #region IOrdensDeCarregamentoDeRacoesView

      /// <summary>
      /// Opens the order form modally and returns true only when it closes with OK. The using block
      /// disposes the form after DialogResult has been read.
      /// </summary>
      public bool EditaOrdem(OrdemDeCarregamentoDeRacaoDTO ordem, bool isModoConsulta)
      {
         using Form form = new OrdemDeCarregamentoDeRacaoView(ordem, isModoConsulta);
         form.ShowDialog();

         return (form.DialogResult == DialogResult.OK);
      }

      public bool EditaEmbarque(EmbarqueDeRacaoDTO embarque)
      {
         using Form form = new EmbarqueDeRacaoView(embarque);
         form.ShowDialog();

         return (form.DialogResult == DialogResult.OK);
      }

      public bool EditaEntrega(EntregaDeRacaoDTO entrega)
      {
         using Form form = new EntregaDeRacaoView(entrega);
         form.ShowDialog();

         return (form.DialogResult == DialogResult.OK);
      }

      /// <summary>
      /// Shows the order read-only; the dialog result is ignored.
      /// </summary>
      public void ApresentaOrdem(OrdemDeCarregamentoDeRacaoDTO ordem)
      {
         using var form = new FConsultaOrdemDeCarregamento(ordem);

         form.ShowDialog();
      }

      /// <summary>
      /// Returns null when the dialog ends with anything other than OK. Otherwise it returns
      /// PedidosACarregar, read before the form is disposed.
      /// </summary>
      public PedidosDeRacaoACarregarDTO SelecionaPedidosParaCarregamento(PedidosComSaldoAEmbarcarDTO pedidos)
      {
         using var form = new FSelecaoDePedidosParaCarregamento(pedidos);

         form.ShowDialog();

         if (form.DialogResult != DialogResult.OK)
         {
            return null;
         }

         return form.PedidosACarregar;
      }

      #endregion

      #region Eventos

      /// <summary>
      /// Sources come before bindings and permissions so the grid has data when bound. Each column
      /// adds one Filtrar item whose Tag is the column's DataPropertyName. The filter handlers use
      /// that Tag as the field key.
      /// </summary>
      private void view_Load(object sender, System.EventArgs e)
      {
         AtribuiDataSources();
         AtribuiDataBindings();
         AtribuiPermissoes();

         grid.WrapColumnHeaders();
         foreach (DataGridViewColumn coluna in grid.Columns)
         {
            btFiltrar.DropDownItems.Add(coluna.HeaderText).Tag = coluna.DataPropertyName;
         }
      }

      /// <summary>
      /// KeyPreview is set, so the form sees keys before the focused control. Any modifier, such as
      /// Shift+F5, makes the key ignored.
      /// </summary>
      private void view_KeyDown(object sender, KeyEventArgs e)
      {
         if (e.Modifiers != Keys.None)
         {
            return;
         }

         switch (e.KeyCode)
         {
            case Keys.Insert:
               // Calls the click handler directly with null arguments, the same path as pressing
               // the button.
               btEmitir_Click(btEmitir, null);
               break;
            case Keys.F2:
               btAlterar_Click(btAlterar, null);
               break;
            case Keys.F5:
               btAtualizar_Click(btAtualizar, null);
               break;
            case Keys.Escape:
               Close();
               break;
         }
      }

      private void btOK_Click(object sender, System.EventArgs e)
      {
         // The check boxes and dates are already in the view model through the bindings, so
         // nothing is read from the controls here.
         viewModel.AplicaFiltro();
      }

      private void btEmitir_Click(object sender, System.EventArgs e)
      {
         viewModel.EmiteOrdens();
      }

      private void btAlterar_Click(object sender, System.EventArgs e)
      {
         // Double-clicking a cell takes this same path.
         viewModel.AlteraOrdem(grid.SelectedIndexes());
      }

      private void mnExcluir_Click(object sender, System.EventArgs e)
      {
         viewModel.ExcluiOrdem(grid.SelectedIndexes());
      }

      private void btRegistrarEmbarque_Click(object sender, System.EventArgs e)
      {
         viewModel.RegistraEmbarque(grid.SelectedIndexes());
      }

      private void btRegistrarEntrega_Click(object sender, System.EventArgs e)
      {
         viewModel.RegistraEntrega(grid.SelectedIndexes());
      }

      private void miDesfazerEmbarque_Click(object sender, System.EventArgs e)
      {
         viewModel.DesfazEmbarque(grid.SelectedIndexes());
      }

      private void miDesfazerEntrega_Click(object sender, System.EventArgs e)
      {
         viewModel.DesfazEntrega(grid.SelectedIndexes());
      }

      private void mnConsultar_Click(object sender, System.EventArgs e)
      {
         viewModel.ConsultaOrdem(grid.SelectedIndexes());
      }

      /// <summary>
      /// Recomputed on every opening, so the filter markers follow changes made since the last time
      /// the menu opened.
      /// </summary>
      private void btFiltrar_DropDownOpening(object sender, System.EventArgs e)
      {
         foreach (ToolStripItem item in btFiltrar.DropDownItems)
         {
            item.Image = (viewModel.FiltroAtivado(item.Tag as string) ? imageList.Images[0] : null);
         }
      }

      private void btFiltrar_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
      {
         // The Tag holds the DataPropertyName set in view_Load.
         var campo = e.ClickedItem.Tag as string;
         viewModel.Filtra(campo);
      }

      private void btAtualizar_Click(object sender, System.EventArgs e)
      {
         viewModel.Atualiza();
      }

      /// <summary>
      /// The wait cursor is restored in finally, both on success and when the export throws; the
      /// error goes to showMessage.
      /// </summary>
      private void mnExportarParaExcel_Click(object sender, System.EventArgs e)
      {
         try
         {
            showWaitCursor();

            XlsViewer.View(grid, Context.NomeDoAplicativo, Text);
         }
         catch (System.Exception ex)
         {
            showMessage(ex);
         }
         finally
         {
            showDefaultCursor();
         }
      }

      private void mnExportarPdf_Click(object sender, System.EventArgs e)
      {
         try
         {
            showWaitCursor();

            // Exports the grid as shown, titled with the form caption and the application name.
            exportToPdf(grid, Text, null, Context.NomeDoAplicativo, true);
         }
         catch (System.Exception ex)
         {
            showMessage(ex);
         }
         finally
         {
            showDefaultCursor();
         }
      }

      /// <summary>
      /// No wait cursor here. A null path from the view model ends the handler quietly without
      /// opening a viewer.
      /// </summary>
      private void mnExportarOrdemCompleta_Click(object sender, System.EventArgs e)
      {
         try
         {
            var filePath = viewModel.GeraPdfDosDetalhes(grid.SelectedIndexes());

            if (filePath == null)
            {
               return;
            }

            PdfViewer.View(filePath);
         }
         catch (System.Exception ex)
         {
            showMessage(ex);
         }
      }

      private void mnDefinirPrazoLancamento_Click(object sender, System.EventArgs e)
      {
         viewModel.DefinePrazoDeLancamento();
      }

      /// <summary>
      /// Most columns are NotSortable, so the grid does not sort itself. The view model reorders
      /// Itens by the clicked column's DataPropertyName.
      /// </summary>
      private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
      {
         viewModel.Ordena(grid.Columns[e.ColumnIndex].DataPropertyName);
      }

      private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
      {
         viewModel.AlteraOrdem(grid.SelectedIndexes());
      }

      /// <summary>
      /// Row index -1 is the header row and is left to default painting. Rows are looked up
      /// directly in viewModel.Itens, so grid row n must be Itens[n]. The last row is drawn bold.
      /// Any exception is swallowed, so that cell keeps its default style.
      /// </summary>
      private void grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
      {
         try
         {
            if (e.RowIndex < 0)
            {
               return;
            }

            var item = viewModel.Itens[e.RowIndex];

            e.CellStyle.ForeColor = item.CorDaFonte;

            if (e.RowIndex == grid.Rows.Count - 1)
            {
               e.CellStyle.Font = Fontes.Bold;
            }
         }
         catch
         {
         }
      }

      #endregion

      #region Componentes

      /// <summary>
      /// The components container owns bindingSource and imageList, so disposing it releases both.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }

         base.Dispose(disposing);
      }

      /// <summary>
      /// Designer layout. The column DataPropertyName values set here are the keys used by Ordena,
      /// the Filtrar items and the grid binding. KeyPreview is enabled here for view_KeyDown.
      /// </summary>
      private void InitializeComponent()
      {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrdensDeCarregamentoDeRacoesView));
            this.grid = new System.Windows.Forms.DataGridView();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataDeEmissao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDaGranja = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeroDoTicket = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataDeEmbarque = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataDeEntrega = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoMotorista = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PlacaDoVeiculo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantidadeTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PesoBalanca = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiferencaPeso = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbDataDeEmissaoFinal = new GRBase.components.DateTextBox();
            this.tbDataDeEmissaoInicial = new GRBase.components.DateTextBox();
            this.ckConsiderarOrdensEntregues = new System.Windows.Forms.CheckBox();
            this.ckConsiderarOrdensEmbarcadas = new System.Windows.Forms.CheckBox();
            this.ckConsiderarOrdensAEmbarcar = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.btEmitir = new System.Windows.Forms.ToolStripButton();
            this.btAlterar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btRegistrarEmbarque = new System.Windows.Forms.ToolStripButton();
            this.btRegistrarEntrega = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btFiltrar = new System.Windows.Forms.ToolStripDropDownButton();
            this.btAtualizar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnExportarParaPdf = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnExportarParaExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnExportarPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.mnExportarOrdemCompleta = new System.Windows.Forms.ToolStripMenuItem();
            this.btAcoes = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnConsultar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnExcluir = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnDesfazer = new System.Windows.Forms.ToolStripMenuItem();
            this.miDesfazerEmbarque = new System.Windows.Forms.ToolStripMenuItem();
            this.miDesfazerEntrega = new System.Windows.Forms.ToolStripMenuItem();
            this.mnDefinirPrazoLancamento = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = true;
            this.grid.AllowUserToResizeRows = false;
            this.grid.AutoGenerateColumns = false;
            this.grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this.grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.DataDeEmissao,
            this.NomeDaGranja,
            this.NumeroDoTicket,
            this.DataDeEmbarque,
            this.DataDeEntrega,
            this.NomeDoMotorista,
            this.PlacaDoVeiculo,
            this.QuantidadeTotal,
            this.PesoBalanca,
            this.DiferencaPeso});
            this.grid.DataSource = this.bindingSource;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.DefaultCellStyle = dataGridViewCellStyle5;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.GridColor = System.Drawing.SystemColors.ControlLight;
            this.grid.Location = new System.Drawing.Point(0, 50);
            this.grid.Margin = new System.Windows.Forms.Padding(0);
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.RowHeadersWidth = 51;
            this.grid.RowTemplate.Height = 18;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.ShowCellToolTips = false;
            this.grid.ShowEditingIcon = false;
            this.grid.Size = new System.Drawing.Size(1326, 307);
            this.grid.StandardTab = true;
            this.grid.TabIndex = 0;
            this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.grid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.grid_CellPainting);
            this.grid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_ColumnHeaderMouseClick);
            // 
            // Id
            // 
            this.Id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Id.DataPropertyName = "Id";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Id.DefaultCellStyle = dataGridViewCellStyle6;
            this.Id.HeaderText = "Nr Ordem";
            this.Id.MinimumWidth = 6;
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Id.Width = 53;
            // 
            // DataDeEmissao
            // 
            this.DataDeEmissao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.DataDeEmissao.DataPropertyName = "DataDeEmissao";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Format = "dd/MM/yyyy";
            dataGridViewCellStyle7.NullValue = null;
            this.DataDeEmissao.DefaultCellStyle = dataGridViewCellStyle7;
            this.DataDeEmissao.HeaderText = "Data de Emissão";
            this.DataDeEmissao.MinimumWidth = 6;
            this.DataDeEmissao.Name = "DataDeEmissao";
            this.DataDeEmissao.ReadOnly = true;
            this.DataDeEmissao.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DataDeEmissao.Width = 83;
            // 
            // NomeDaGranja
            // 
            this.NomeDaGranja.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NomeDaGranja.DataPropertyName = "NomeDaGranja";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDaGranja.DefaultCellStyle = dataGridViewCellStyle8;
            this.NomeDaGranja.HeaderText = "Granja";
            this.NomeDaGranja.MinimumWidth = 6;
            this.NomeDaGranja.Name = "NomeDaGranja";
            this.NomeDaGranja.ReadOnly = true;
            this.NomeDaGranja.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // NumeroDoTicket
            // 
            this.NumeroDoTicket.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.NumeroDoTicket.DataPropertyName = "NumeroDoTicket";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.Format = "#";
            this.NumeroDoTicket.DefaultCellStyle = dataGridViewCellStyle9;
            this.NumeroDoTicket.HeaderText = "Ticket";
            this.NumeroDoTicket.MinimumWidth = 6;
            this.NumeroDoTicket.Name = "NumeroDoTicket";
            this.NumeroDoTicket.ReadOnly = true;
            this.NumeroDoTicket.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NumeroDoTicket.Width = 60;
            // 
            // DataDeEmbarque
            // 
            this.DataDeEmbarque.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.DataDeEmbarque.DataPropertyName = "DataDeEmbarque";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.Format = "dd/MM/yyyy";
            this.DataDeEmbarque.DefaultCellStyle = dataGridViewCellStyle10;
            this.DataDeEmbarque.HeaderText = "Data de Embarque";
            this.DataDeEmbarque.MinimumWidth = 6;
            this.DataDeEmbarque.Name = "DataDeEmbarque";
            this.DataDeEmbarque.ReadOnly = true;
            this.DataDeEmbarque.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DataDeEmbarque.Width = 92;
            // 
            // DataDeEntrega
            // 
            this.DataDeEntrega.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.DataDeEntrega.DataPropertyName = "DataDeEntrega";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.Format = "dd/MM/yyyy";
            this.DataDeEntrega.DefaultCellStyle = dataGridViewCellStyle11;
            this.DataDeEntrega.HeaderText = "Data de Entrega";
            this.DataDeEntrega.MinimumWidth = 6;
            this.DataDeEntrega.Name = "DataDeEntrega";
            this.DataDeEntrega.ReadOnly = true;
            this.DataDeEntrega.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DataDeEntrega.Width = 83;
            // 
            // NomeDoMotorista
            // 
            this.NomeDoMotorista.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NomeDoMotorista.DataPropertyName = "NomeDoMotorista";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDoMotorista.DefaultCellStyle = dataGridViewCellStyle12;
            this.NomeDoMotorista.HeaderText = "Motorista";
            this.NomeDoMotorista.MinimumWidth = 6;
            this.NomeDoMotorista.Name = "NomeDoMotorista";
            this.NomeDoMotorista.ReadOnly = true;
            this.NomeDoMotorista.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PlacaDoVeiculo
            // 
            this.PlacaDoVeiculo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.PlacaDoVeiculo.DataPropertyName = "PlacaDoVeiculo";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.PlacaDoVeiculo.DefaultCellStyle = dataGridViewCellStyle13;
            this.PlacaDoVeiculo.HeaderText = "Placa do Veículo";
            this.PlacaDoVeiculo.MinimumWidth = 6;
            this.PlacaDoVeiculo.Name = "PlacaDoVeiculo";
            this.PlacaDoVeiculo.ReadOnly = true;
            this.PlacaDoVeiculo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PlacaDoVeiculo.Width = 80;
            // 
            // QuantidadeTotal
            // 
            this.QuantidadeTotal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.QuantidadeTotal.DataPropertyName = "QuantidadeTotal";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.Format = "#,##0.00";
            dataGridViewCellStyle14.NullValue = null;
            this.QuantidadeTotal.DefaultCellStyle = dataGridViewCellStyle14;
            this.QuantidadeTotal.HeaderText = "Quantidade_Total_(Kg)";
            this.QuantidadeTotal.MinimumWidth = 6;
            this.QuantidadeTotal.Name = "QuantidadeTotal";
            this.QuantidadeTotal.ReadOnly = true;
            this.QuantidadeTotal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.QuantidadeTotal.Width = 125;
            // 
            // PesoBalanca
            // 
            this.PesoBalanca.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PesoBalanca.DataPropertyName = "PesoBalanca";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Format = "#,###";
            this.PesoBalanca.DefaultCellStyle = dataGridViewCellStyle15;
            this.PesoBalanca.HeaderText = "Peso_Balança_(Kg)";
            this.PesoBalanca.MinimumWidth = 6;
            this.PesoBalanca.Name = "PesoBalanca";
            this.PesoBalanca.ReadOnly = true;
            this.PesoBalanca.Width = 125;
            // 
            // DiferencaPeso
            // 
            this.DiferencaPeso.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.DiferencaPeso.DataPropertyName = "DiferencaPeso";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Format = "#,##0.00";
            this.DiferencaPeso.DefaultCellStyle = dataGridViewCellStyle16;
            this.DiferencaPeso.HeaderText = "Diferença_(Kg)";
            this.DiferencaPeso.MinimumWidth = 6;
            this.DiferencaPeso.Name = "DiferencaPeso";
            this.DiferencaPeso.ReadOnly = true;
            this.DiferencaPeso.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DiferencaPeso.Width = 125;
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(ValdaRio.ViewModels.OrdensDeCarregamentoDeRacoesViewModel.ItemVM);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel1.Controls.Add(this.tbDataDeEmissaoFinal);
            this.panel1.Controls.Add(this.tbDataDeEmissaoInicial);
            this.panel1.Controls.Add(this.ckConsiderarOrdensEntregues);
            this.panel1.Controls.Add(this.ckConsiderarOrdensEmbarcadas);
            this.panel1.Controls.Add(this.ckConsiderarOrdensAEmbarcar);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btOK);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(679, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(643, 31);
            this.panel1.TabIndex = 2;
            // 
            // tbDataDeEmissaoFinal
            // 
            this.tbDataDeEmissaoFinal.Location = new System.Drawing.Point(461, 6);
            this.tbDataDeEmissaoFinal.Margin = new System.Windows.Forms.Padding(4);
            this.tbDataDeEmissaoFinal.Name = "tbDataDeEmissaoFinal";
            this.tbDataDeEmissaoFinal.Size = new System.Drawing.Size(104, 21);
            this.tbDataDeEmissaoFinal.TabIndex = 6;
            // 
            // tbDataDeEmissaoInicial
            // 
            this.tbDataDeEmissaoInicial.Location = new System.Drawing.Point(332, 6);
            this.tbDataDeEmissaoInicial.Margin = new System.Windows.Forms.Padding(4);
            this.tbDataDeEmissaoInicial.Name = "tbDataDeEmissaoInicial";
            this.tbDataDeEmissaoInicial.Size = new System.Drawing.Size(104, 21);
            this.tbDataDeEmissaoInicial.TabIndex = 4;
            // 
            // ckConsiderarOrdensEntregues
            // 
            this.ckConsiderarOrdensEntregues.AutoSize = true;
            this.ckConsiderarOrdensEntregues.Location = new System.Drawing.Point(181, 9);
            this.ckConsiderarOrdensEntregues.Name = "ckConsiderarOrdensEntregues";
            this.ckConsiderarOrdensEntregues.Size = new System.Drawing.Size(75, 17);
            this.ckConsiderarOrdensEntregues.TabIndex = 2;
            this.ckConsiderarOrdensEntregues.Text = "Entregues";
            this.ckConsiderarOrdensEntregues.UseVisualStyleBackColor = true;
            // 
            // ckConsiderarOrdensEmbarcadas
            // 
            this.ckConsiderarOrdensEmbarcadas.AutoSize = true;
            this.ckConsiderarOrdensEmbarcadas.Location = new System.Drawing.Point(91, 9);
            this.ckConsiderarOrdensEmbarcadas.Name = "ckConsiderarOrdensEmbarcadas";
            this.ckConsiderarOrdensEmbarcadas.Size = new System.Drawing.Size(84, 17);
            this.ckConsiderarOrdensEmbarcadas.TabIndex = 1;
            this.ckConsiderarOrdensEmbarcadas.Text = "Embarcadas";
            this.ckConsiderarOrdensEmbarcadas.UseVisualStyleBackColor = true;
            // 
            // ckConsiderarOrdensAEmbarcar
            // 
            this.ckConsiderarOrdensAEmbarcar.AutoSize = true;
            this.ckConsiderarOrdensAEmbarcar.Checked = true;
            this.ckConsiderarOrdensAEmbarcar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckConsiderarOrdensAEmbarcar.Location = new System.Drawing.Point(4, 9);
            this.ckConsiderarOrdensAEmbarcar.Name = "ckConsiderarOrdensAEmbarcar";
            this.ckConsiderarOrdensAEmbarcar.Size = new System.Drawing.Size(81, 17);
            this.ckConsiderarOrdensAEmbarcar.TabIndex = 0;
            this.ckConsiderarOrdensAEmbarcar.Text = "A embarcar";
            this.ckConsiderarOrdensAEmbarcar.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(277, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Emissão:";
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(571, 5);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(64, 23);
            this.btOK.TabIndex = 7;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(442, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(13, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "a";
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.BackColor = System.Drawing.Color.LightSteelBlue;
            this.toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btEmitir,
            this.btAlterar,
            this.toolStripSeparator1,
            this.btRegistrarEmbarque,
            this.btRegistrarEntrega,
            this.toolStripSeparator3,
            this.btFiltrar,
            this.btAtualizar,
            this.toolStripSeparator4,
            this.mnExportarParaPdf,
            this.btAcoes});
            this.toolBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.MinimumSize = new System.Drawing.Size(0, 50);
            this.toolBar.Name = "toolBar";
            this.toolBar.Padding = new System.Windows.Forms.Padding(5, 5, 1, 5);
            this.toolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolBar.Size = new System.Drawing.Size(1326, 50);
            this.toolBar.TabIndex = 1;
            this.toolBar.TabStop = true;
            // 
            // btEmitir
            // 
            this.btEmitir.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btEmitir.Image = ((System.Drawing.Image)(resources.GetObject("btEmitir.Image")));
            this.btEmitir.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btEmitir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btEmitir.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btEmitir.Name = "btEmitir";
            this.btEmitir.Size = new System.Drawing.Size(40, 39);
            this.btEmitir.Text = "Emitir";
            this.btEmitir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btEmitir.ToolTipText = "Emitir ordem (Ins)";
            this.btEmitir.Click += new System.EventHandler(this.btEmitir_Click);
            // 
            // btAlterar
            // 
            this.btAlterar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btAlterar.Image = global::ValdaRio.Properties.Resources.page_white_edit;
            this.btAlterar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btAlterar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btAlterar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btAlterar.Name = "btAlterar";
            this.btAlterar.Size = new System.Drawing.Size(45, 39);
            this.btAlterar.Text = "Alterar";
            this.btAlterar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btAlterar.ToolTipText = "Alterar (F2)";
            this.btAlterar.Click += new System.EventHandler(this.btAlterar_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 40);
            // 
            // btRegistrarEmbarque
            // 
            this.btRegistrarEmbarque.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btRegistrarEmbarque.Image = ((System.Drawing.Image)(resources.GetObject("btRegistrarEmbarque.Image")));
            this.btRegistrarEmbarque.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btRegistrarEmbarque.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btRegistrarEmbarque.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btRegistrarEmbarque.Name = "btRegistrarEmbarque";
            this.btRegistrarEmbarque.Size = new System.Drawing.Size(63, 39);
            this.btRegistrarEmbarque.Text = "Embarque";
            this.btRegistrarEmbarque.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btRegistrarEmbarque.ToolTipText = "Registrar embarque";
            this.btRegistrarEmbarque.Click += new System.EventHandler(this.btRegistrarEmbarque_Click);
            // 
            // btRegistrarEntrega
            // 
            this.btRegistrarEntrega.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btRegistrarEntrega.Image = ((System.Drawing.Image)(resources.GetObject("btRegistrarEntrega.Image")));
            this.btRegistrarEntrega.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btRegistrarEntrega.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btRegistrarEntrega.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btRegistrarEntrega.Name = "btRegistrarEntrega";
            this.btRegistrarEntrega.Size = new System.Drawing.Size(51, 39);
            this.btRegistrarEntrega.Text = "Entrega";
            this.btRegistrarEntrega.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btRegistrarEntrega.ToolTipText = "Registrar entrega";
            this.btRegistrarEntrega.Click += new System.EventHandler(this.btRegistrarEntrega_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 40);
            // 
            // btFiltrar
            // 
            this.btFiltrar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btFiltrar.Image = ((System.Drawing.Image)(resources.GetObject("btFiltrar.Image")));
            this.btFiltrar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btFiltrar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btFiltrar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btFiltrar.Name = "btFiltrar";
            this.btFiltrar.Size = new System.Drawing.Size(50, 39);
            this.btFiltrar.Text = "Filtrar";
            this.btFiltrar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btFiltrar.DropDownOpening += new System.EventHandler(this.btFiltrar_DropDownOpening);
            this.btFiltrar.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.btFiltrar_DropDownItemClicked);
            // 
            // btAtualizar
            // 
            this.btAtualizar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btAtualizar.Image = global::ValdaRio.Properties.Resources.refresh;
            this.btAtualizar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btAtualizar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btAtualizar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btAtualizar.Name = "btAtualizar";
            this.btAtualizar.Size = new System.Drawing.Size(56, 39);
            this.btAtualizar.Text = "Atualizar";
            this.btAtualizar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btAtualizar.ToolTipText = "Atualizar (F5)";
            this.btAtualizar.Click += new System.EventHandler(this.btAtualizar_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 40);
            // 
            // mnExportarParaPdf
            // 
            this.mnExportarParaPdf.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnExportarParaExcel,
            this.mnExportarPdf,
            this.toolStripMenuItem1,
            this.mnExportarOrdemCompleta});
            this.mnExportarParaPdf.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mnExportarParaPdf.Image = ((System.Drawing.Image)(resources.GetObject("mnExportarParaPdf.Image")));
            this.mnExportarParaPdf.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnExportarParaPdf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnExportarParaPdf.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.mnExportarParaPdf.Name = "mnExportarParaPdf";
            this.mnExportarParaPdf.Size = new System.Drawing.Size(63, 39);
            this.mnExportarParaPdf.Text = "Exportar";
            this.mnExportarParaPdf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // mnExportarParaExcel
            // 
            this.mnExportarParaExcel.Image = global::ValdaRio.Properties.Resources.excel;
            this.mnExportarParaExcel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnExportarParaExcel.Name = "mnExportarParaExcel";
            this.mnExportarParaExcel.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.mnExportarParaExcel.Size = new System.Drawing.Size(180, 22);
            this.mnExportarParaExcel.Text = "Excel";
            this.mnExportarParaExcel.Click += new System.EventHandler(this.mnExportarParaExcel_Click);
            // 
            // mnExportarPdf
            // 
            this.mnExportarPdf.Image = global::ValdaRio.Properties.Resources.page_white_acrobat;
            this.mnExportarPdf.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnExportarPdf.Name = "mnExportarPdf";
            this.mnExportarPdf.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.mnExportarPdf.Size = new System.Drawing.Size(180, 22);
            this.mnExportarPdf.Text = "Pdf";
            this.mnExportarPdf.Click += new System.EventHandler(this.mnExportarPdf_Click);
            // 
            // mnExportarOrdemCompleta
            // 
            this.mnExportarOrdemCompleta.Image = global::ValdaRio.Properties.Resources.page_white_acrobat;
            this.mnExportarOrdemCompleta.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnExportarOrdemCompleta.Name = "mnExportarOrdemCompleta";
            this.mnExportarOrdemCompleta.Size = new System.Drawing.Size(180, 22);
            this.mnExportarOrdemCompleta.Text = "Ordem completa";
            this.mnExportarOrdemCompleta.Click += new System.EventHandler(this.mnExportarOrdemCompleta_Click);
            // 
            // btAcoes
            // 
            this.btAcoes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnConsultar,
            this.mnExcluir,
            this.toolStripSeparator5,
            this.mnDesfazer,
            this.mnDefinirPrazoLancamento});
            this.btAcoes.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btAcoes.Image = global::ValdaRio.Properties.Resources.baseline_menu_black_18dp;
            this.btAcoes.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btAcoes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btAcoes.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btAcoes.Name = "btAcoes";
            this.btAcoes.Size = new System.Drawing.Size(77, 39);
            this.btAcoes.Text = "Mais Ações";
            this.btAcoes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btAcoes.ToolTipText = "Mais ações";
            // 
            // mnConsultar
            // 
            this.mnConsultar.Image = global::ValdaRio.Properties.Resources.page_white_find;
            this.mnConsultar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnConsultar.Name = "mnConsultar";
            this.mnConsultar.Size = new System.Drawing.Size(222, 24);
            this.mnConsultar.Text = "Consultar";
            this.mnConsultar.Click += new System.EventHandler(this.mnConsultar_Click);
            // 
            // mnExcluir
            // 
            this.mnExcluir.Image = global::ValdaRio.Properties.Resources.page_white_delete;
            this.mnExcluir.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnExcluir.Name = "mnExcluir";
            this.mnExcluir.Size = new System.Drawing.Size(222, 24);
            this.mnExcluir.Text = "Excluir";
            this.mnExcluir.Click += new System.EventHandler(this.mnExcluir_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(219, 6);
            // 
            // mnDesfazer
            // 
            this.mnDesfazer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miDesfazerEmbarque,
            this.miDesfazerEntrega});
            this.mnDesfazer.Image = global::ValdaRio.Properties.Resources.outline_undo_black_18dp;
            this.mnDesfazer.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnDesfazer.Name = "mnDesfazer";
            this.mnDesfazer.Size = new System.Drawing.Size(222, 24);
            this.mnDesfazer.Text = "Desfazer...";
            this.mnDesfazer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // miDesfazerEmbarque
            // 
            this.miDesfazerEmbarque.Name = "miDesfazerEmbarque";
            this.miDesfazerEmbarque.Size = new System.Drawing.Size(173, 22);
            this.miDesfazerEmbarque.Text = "Desfazer embarque";
            this.miDesfazerEmbarque.Click += new System.EventHandler(this.miDesfazerEmbarque_Click);
            // 
            // miDesfazerEntrega
            // 
            this.miDesfazerEntrega.Name = "miDesfazerEntrega";
            this.miDesfazerEntrega.Size = new System.Drawing.Size(173, 22);
            this.miDesfazerEntrega.Text = "Desfazer entrega";
            this.miDesfazerEntrega.Click += new System.EventHandler(this.miDesfazerEntrega_Click);
            // 
            // mnDefinirPrazoLancamento
            // 
            this.mnDefinirPrazoLancamento.Image = global::ValdaRio.Properties.Resources.preferencias;
            this.mnDefinirPrazoLancamento.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnDefinirPrazoLancamento.Name = "mnDefinirPrazoLancamento";
            this.mnDefinirPrazoLancamento.Size = new System.Drawing.Size(222, 24);
            this.mnDefinirPrazoLancamento.Text = "Definir prazo de lançamento";
            this.mnDefinirPrazoLancamento.Click += new System.EventHandler(this.mnDefinirPrazoLancamento_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "filter.png");
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(177, 6);
            // 
            // OrdensDeCarregamentoDeRacoesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1326, 357);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolBar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "OrdensDeCarregamentoDeRacoesView";
            this.ShowInTaskbar = false;
            this.Text = "071 - Ordens de carregamento de rações";
            this.Load += new System.EventHandler(this.view_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.view_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);
      }

      #endregion
   }
}
