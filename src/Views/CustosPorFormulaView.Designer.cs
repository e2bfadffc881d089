namespace ValdaRio.Views
{
    partial class CustosPorFormulaView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.btFiltrar = new System.Windows.Forms.ToolStripButton();
            this.btCustosFabris = new System.Windows.Forms.ToolStripButton();
            this.btAtualizar = new System.Windows.Forms.ToolStripButton();
            this.btExcel = new System.Windows.Forms.ToolStripButton();
            this.btPdf = new System.Windows.Forms.ToolStripButton();
            this.grid = new System.Windows.Forms.DataGridView();
            this.Descricao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrecoUnitario = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quantidade = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustoTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustoPorKgDeRacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // 
            // 
            // toolBar
            // 
            this.toolBar.BackColor = System.Drawing.Color.LightSteelBlue;
            this.toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btFiltrar,
            this.btCustosFabris,
            this.btAtualizar,
            this.btExcel,
            this.btPdf});
            this.toolBar.Name = "toolBar";
            this.toolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // btFiltrar
            // 
            this.btFiltrar.Image = global::ValdaRio.Properties.Resources.filter_add;
            this.btFiltrar.Name = "btFiltrar";
            this.btFiltrar.Text = "Filtrar";
            this.btFiltrar.Click += new System.EventHandler(this.btFiltrar_Click);
            // 
            // btCustosFabris
            // 
            this.btCustosFabris.Image = global::ValdaRio.Properties.Resources.basket_edit;
            this.btCustosFabris.Name = "btCustosFabris";
            this.btCustosFabris.Text = "Custos fabris";
            this.btCustosFabris.Click += new System.EventHandler(this.btCustosFabris_Click);
            // 
            // btAtualizar
            // 
            this.btAtualizar.Image = global::ValdaRio.Properties.Resources.refresh;
            this.btAtualizar.Name = "btAtualizar";
            this.btAtualizar.Text = "Atualizar";
            this.btAtualizar.Click += new System.EventHandler(this.btAtualizar_Click);
            // 
            // btExcel
            // 
            this.btExcel.Image = global::ValdaRio.Properties.Resources.excel;
            this.btExcel.Name = "btExcel";
            this.btExcel.Text = "Excel";
            this.btExcel.Click += new System.EventHandler(this.btExcel_Click);
            // 
            // btPdf
            // 
            this.btPdf.Image = global::ValdaRio.Properties.Resources.page_white_acrobat;
            this.btPdf.Name = "btPdf";
            this.btPdf.Text = "Pdf";
            this.btPdf.Click += new System.EventHandler(this.btPdf_Click);
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.AutoGenerateColumns = false;
            this.grid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Descricao,
            this.PrecoUnitario,
            this.Quantidade,
            this.CustoTotal,
            this.CustoPorKgDeRacao});
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.MultiSelect = false;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.RowTemplate.Height = 18;
            this.grid.TabIndex = 1;
            // 
            // Descricao
            // 
            this.Descricao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Descricao.DataPropertyName = "Descricao";
            this.Descricao.HeaderText = "Produto";
            this.Descricao.Name = "Descricao";
            this.Descricao.ReadOnly = true;
            // 
            // PrecoUnitario
            // 
            this.PrecoUnitario.DataPropertyName = "PrecoUnitario";
            this.PrecoUnitario.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0.0000" };
            this.PrecoUnitario.HeaderText = "Preço unitário (R$/Kg)";
            this.PrecoUnitario.Name = "PrecoUnitario";
            this.PrecoUnitario.ReadOnly = true;
            this.PrecoUnitario.Width = 130;
            // 
            // Quantidade
            // 
            this.Quantidade.DataPropertyName = "Quantidade";
            this.Quantidade.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0.00" };
            this.Quantidade.HeaderText = "Quantidade (Kg)";
            this.Quantidade.Name = "Quantidade";
            this.Quantidade.ReadOnly = true;
            this.Quantidade.Width = 110;
            // 
            // CustoTotal
            // 
            this.CustoTotal.DataPropertyName = "CustoTotal";
            this.CustoTotal.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0.00" };
            this.CustoTotal.HeaderText = "Custo total (R$)";
            this.CustoTotal.Name = "CustoTotal";
            this.CustoTotal.ReadOnly = true;
            this.CustoTotal.Width = 110;
            // 
            // CustoPorKgDeRacao
            // 
            this.CustoPorKgDeRacao.DataPropertyName = "CustoPorKgDeRacao";
            this.CustoPorKgDeRacao.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0.0000" };
            this.CustoPorKgDeRacao.HeaderText = "Custo/Kg de ração (R$)";
            this.CustoPorKgDeRacao.Name = "CustoPorKgDeRacao";
            this.CustoPorKgDeRacao.ReadOnly = true;
            this.CustoPorKgDeRacao.Width = 130;
            // 
            // 
            // 
            // CustosPorFormulaView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 420);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.toolBar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "CustosPorFormulaView";
            this.Text = "Custos por fórmula";
            this.Load += new System.EventHandler(this.view_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.view_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton btFiltrar;
        private System.Windows.Forms.ToolStripButton btCustosFabris;
        private System.Windows.Forms.ToolStripButton btAtualizar;
        private System.Windows.Forms.ToolStripButton btExcel;
        private System.Windows.Forms.ToolStripButton btPdf;
        private System.Windows.Forms.DataGridView grid;
        private System.Windows.Forms.DataGridViewTextBoxColumn Descricao;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrecoUnitario;
        private System.Windows.Forms.DataGridViewTextBoxColumn Quantidade;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustoTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustoPorKgDeRacao;
    }
}
