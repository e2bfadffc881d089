/*
 * Shows a modal, read-only view of the ingredients used in one feed batch: the production date and
 * product name appear in labels, and the ingredients appear in a grid whose last row is treated as
 * a totals row. The constructor builds the controls and then creates the view model from this view
 * and the batch. On Load the grid gets the view model's ingredient list, the labels are bound, and
 * the headers are wrapped. Cell events bold the last row and blank it outside the totals columns.
 */
using GRBase.generico;
using DataTransfer.DTO;
using System;
using System.Windows.Forms;
using ValdaRio.Interfaces;
using Facilities.classes;
using ValdaRio.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace ValdaRio.Views
{
    public class IngredientesDeBateladaView : GenericFormModal, IIngredientesDeBateladasView
    {
        private readonly IngredientesDeBateladasViewModel viewModel;
        private System.ComponentModel.IContainer components;
        private Label lbProduto;
        private Label label4;
        private Label lbData;
        private Label label1;
        private Button btFechar;
        private BindingSource bindingSource;
        private DataGridView gridIngredientes;
        private DataGridViewTextBoxColumn NomeDoProduto;
        private DataGridViewTextBoxColumn NumeroDoLote;
        private DataGridViewTextBoxColumn Quantidade;
        private DataGridViewTextBoxColumn CustoMedio;
        private DataGridViewTextBoxColumn EstoqueAtual;

        public IngredientesDeBateladaView(BateladaDeRacaoDTO batelada)
        {
            InitializeComponent();
            // The view model is created after InitializeComponent, and data is attached only on
            // Load, so all controls exist before the view model receives this view.
            viewModel = new IngredientesDeBateladasViewModel(this, batelada);
        }

        public override void AtribuiDataSources()
        {
            // This replaces the designer's bindingSource. AutoGenerateColumns is false, so columns
            // are filled through their DataPropertyName.
            gridIngredientes.DataSource = viewModel.Ingredientes;
        }

        public override void AtribuiDataBindings()
        {
            // DataSourceUpdateMode.Never keeps both labels display-only, so nothing flows back
            // into the view model.
            lbData.DataBindings.Add("Text", viewModel, nameof(viewModel.DataDeProducao), true, DataSourceUpdateMode.Never, null, "dd/MM/yyyy");
            lbProduto.DataBindings.Add("Text", viewModel, nameof(viewModel.NomeDoItemDeEstoque), true, DataSourceUpdateMode.Never);
        }

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
            AtribuiDataBindings();
            DataGridFacilities.WrapColumnHeaders(gridIngredientes);
        }

        /// <summary>
        /// The grid allows no user-added rows, so its last row is the last item of the view model's
        /// list, which is shown as the totals row.
        /// </summary>
        private void gridIngredientes_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Coloca a linha de totais em negrito
            if (e.RowIndex == gridIngredientes.Rows.Count - 1) { e.CellStyle.Font = Fontes.Bold; }
        }

        /// <summary>
        /// In the last row, only the name, quantity and average cost keep their values; lot and
        /// current stock are shown blank.
        /// </summary>
        private void gridIngredientes_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Desconsidera esse evento se estiver falando das linhas 'normais'
            if (e.RowIndex < gridIngredientes.Rows.Count - 1) { return; }

            // Colunas em que os valores totais devem ser exibidos.
            string[] colunasDosTotais = { "NomeDoProduto", "Quantidade", "CustoMedio" };

            // Tudo que não for dos valores totais, ou seja, que seja de linhas 'normais'
            // ou de uma coluna que não deva conter o valor total, deve ser deixado em branco.
            var coluna = gridIngredientes.Columns[e.ColumnIndex];
            // Columns are matched by the Name set in InitializeComponent, so renaming a column
            // there removes it from the totals.
            if (colunasDosTotais.Contains(coluna.Name)) return;
            e.Value = "";
        }

        protected override void Dispose(bool disposing)
        {
            // components owns bindingSource, so disposing it here releases that as well.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            gridIngredientes = new DataGridView();
            bindingSource = new BindingSource(components);
            lbProduto = new Label();
            label4 = new Label();
            lbData = new Label();
            label1 = new Label();
            btFechar = new Button();
            NomeDoProduto = new DataGridViewTextBoxColumn();
            NumeroDoLote = new DataGridViewTextBoxColumn();
            Quantidade = new DataGridViewTextBoxColumn();
            CustoMedio = new DataGridViewTextBoxColumn();
            EstoqueAtual = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)gridIngredientes).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindingSource).BeginInit();
            SuspendLayout();
            // 
            // gridIngredientes
            // 
            gridIngredientes.AllowUserToAddRows = false;
            gridIngredientes.AllowUserToDeleteRows = false;
            gridIngredientes.AllowUserToResizeRows = false;
            gridIngredientes.AutoGenerateColumns = false;
            gridIngredientes.BackgroundColor = System.Drawing.Color.White;
            gridIngredientes.BorderStyle = BorderStyle.Fixed3D;
            gridIngredientes.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            gridIngredientes.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            gridIngredientes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            gridIngredientes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridIngredientes.Columns.AddRange(new DataGridViewColumn[] {
            NomeDoProduto,
            NumeroDoLote,
            Quantidade,
            CustoMedio,
            EstoqueAtual});
            gridIngredientes.DataSource = bindingSource;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            gridIngredientes.DefaultCellStyle = dataGridViewCellStyle2;
            gridIngredientes.GridColor = System.Drawing.SystemColors.ControlLight;
            gridIngredientes.Location = new System.Drawing.Point(9, 78);
            gridIngredientes.Margin = new Padding(0);
            gridIngredientes.MultiSelect = false;
            gridIngredientes.Name = "gridIngredientes";
            gridIngredientes.RowHeadersVisible = false;
            gridIngredientes.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            gridIngredientes.RowTemplate.Height = 18;
            gridIngredientes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridIngredientes.ShowEditingIcon = false;
            gridIngredientes.ShowRowErrors = false;
            gridIngredientes.Size = new System.Drawing.Size(675, 404);
            gridIngredientes.TabIndex = 4;
            gridIngredientes.CellFormatting += new DataGridViewCellFormattingEventHandler(gridIngredientes_CellFormatting);
            gridIngredientes.CellPainting += new DataGridViewCellPaintingEventHandler(gridIngredientes_CellPainting);
            // 
            // bindingSource
            // 
            bindingSource.DataSource = typeof(IngredientesDeBateladasViewModel.IngredienteVM);
            // 
            // lbProduto
            // 
            lbProduto.AutoSize = true;
            lbProduto.ForeColor = System.Drawing.Color.Black;
            lbProduto.Location = new System.Drawing.Point(103, 49);
            lbProduto.Name = "lbProduto";
            lbProduto.Size = new System.Drawing.Size(53, 13);
            lbProduto.TabIndex = 3;
            lbProduto.Text = "lbProduto";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.ForeColor = System.Drawing.Color.Black;
            label4.Location = new System.Drawing.Point(18, 49);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(49, 13);
            label4.TabIndex = 2;
            label4.Text = "Produto:";
            // 
            // lbData
            // 
            lbData.AutoSize = true;
            lbData.ForeColor = System.Drawing.Color.Black;
            lbData.Location = new System.Drawing.Point(103, 24);
            lbData.Name = "lbData";
            lbData.Size = new System.Drawing.Size(38, 13);
            lbData.TabIndex = 1;
            lbData.Text = "lbData";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ForeColor = System.Drawing.Color.Black;
            label1.Location = new System.Drawing.Point(18, 24);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(82, 13);
            label1.TabIndex = 0;
            label1.Text = "Data produção:";
            // 
            // btFechar
            // 
            btFechar.AutoSize = true;
            btFechar.DialogResult = DialogResult.Cancel;
            btFechar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btFechar.Location = new System.Drawing.Point(609, 494);
            btFechar.Name = "btFechar";
            btFechar.Size = new System.Drawing.Size(75, 23);
            btFechar.TabIndex = 2;
            btFechar.Text = "&Fechar";
            btFechar.UseVisualStyleBackColor = true;
            // 
            // NomeDoProduto
            // 
            NomeDoProduto.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            NomeDoProduto.DataPropertyName = "NomeDoProduto";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            NomeDoProduto.DefaultCellStyle = dataGridViewCellStyle3;
            NomeDoProduto.HeaderText = "Nome do ingrediente";
            NomeDoProduto.Name = "NomeDoProduto";
            NomeDoProduto.ReadOnly = true;
            NomeDoProduto.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // NumeroDoLote
            // 
            NumeroDoLote.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            NumeroDoLote.DataPropertyName = "NumeroDoLote";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            NumeroDoLote.DefaultCellStyle = dataGridViewCellStyle4;
            NumeroDoLote.HeaderText = "Lote";
            NumeroDoLote.Name = "NumeroDoLote";
            NumeroDoLote.ReadOnly = true;
            NumeroDoLote.SortMode = DataGridViewColumnSortMode.NotSortable;
            NumeroDoLote.Width = 34;
            // 
            // Quantidade
            // 
            Quantidade.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Quantidade.DataPropertyName = "Quantidade";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "#,##0.00##";
            dataGridViewCellStyle5.NullValue = null;
            Quantidade.DefaultCellStyle = dataGridViewCellStyle5;
            Quantidade.HeaderText = "Quantidade_Utilizada_(Kg)";
            Quantidade.Name = "Quantidade";
            Quantidade.ReadOnly = true;
            Quantidade.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // CustoMedio
            // 
            CustoMedio.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            CustoMedio.DataPropertyName = "CustoMedio";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "#,##0.00##";
            CustoMedio.DefaultCellStyle = dataGridViewCellStyle6;
            CustoMedio.HeaderText = "Custo Médio_(R$/Kg)";
            CustoMedio.Name = "CustoMedio";
            CustoMedio.ReadOnly = true;
            CustoMedio.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // EstoqueAtual
            // 
            EstoqueAtual.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            EstoqueAtual.DataPropertyName = "EstoqueAtual";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "#,##0.00";
            dataGridViewCellStyle7.NullValue = null;
            EstoqueAtual.DefaultCellStyle = dataGridViewCellStyle7;
            EstoqueAtual.HeaderText = "Estoque Atual_(Kg)";
            EstoqueAtual.MinimumWidth = 80;
            EstoqueAtual.Name = "EstoqueAtual";
            EstoqueAtual.ReadOnly = true;
            EstoqueAtual.SortMode = DataGridViewColumnSortMode.NotSortable;
            EstoqueAtual.Width = 110;
            // 
            // IngredientesDeBateladaView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btFechar;
            ClientSize = new System.Drawing.Size(695, 529);
            Controls.Add(lbProduto);
            Controls.Add(gridIngredientes);
            Controls.Add(lbData);
            Controls.Add(label4);
            Controls.Add(btFechar);
            Controls.Add(label1);
            Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "IngredientesDeBateladaView";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "070 - Ingredientes de batelada";
            Load += new EventHandler(view_Load);
            ((System.ComponentModel.ISupportInitialize)gridIngredientes).EndInit();
            ((System.ComponentModel.ISupportInitialize)bindingSource).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
