namespace ValdaRio
{
    partial class FPrincipal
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
            this.menu = new System.Windows.Forms.MenuStrip();
            this.mnRacoes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnFormulasDeRacoes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnPedidosDeRacoes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnInventarioDeRacoes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnOrdensDeCarregamento = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAnalisesDeMilho = new System.Windows.Forms.ToolStripMenuItem();
            this.mnConsumoDeRacoes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnProducaoDeRacoes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnConsumoDeIngredientes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCustosPorFormula = new System.Windows.Forms.ToolStripMenuItem();
            this.mnRelatorioDeLotesDeIngredientes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnGradesDeSensibilidade = new System.Windows.Forms.ToolStripMenuItem();
            this.mnPlanosDiarios = new System.Windows.Forms.ToolStripMenuItem();
            this.mnWorkflowDeProducao = new System.Windows.Forms.ToolStripMenuItem();
            this.mnPrescricoes = new System.Windows.Forms.ToolStripMenuItem();
            this.menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // menu
            // 
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnRacoes});
            this.menu.Location = new System.Drawing.Point(0, 0);
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(1200, 24);
            this.menu.TabIndex = 0;
            // 
            // mnRacoes
            // 
            this.mnRacoes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnFormulasDeRacoes,
            this.mnPedidosDeRacoes,
            this.mnInventarioDeRacoes,
            this.mnOrdensDeCarregamento,
            this.mnAnalisesDeMilho,
            this.mnConsumoDeRacoes,
            this.mnProducaoDeRacoes,
            this.mnConsumoDeIngredientes,
            this.mnCustosPorFormula,
            this.mnRelatorioDeLotesDeIngredientes,
            this.mnGradesDeSensibilidade,
            this.mnPlanosDiarios,
            this.mnWorkflowDeProducao,
            this.mnPrescricoes});
            this.mnRacoes.Name = "mnRacoes";
            this.mnRacoes.Text = "Rações";
            // 
            // mnFormulasDeRacoes
            // 
            this.mnFormulasDeRacoes.Name = "mnFormulasDeRacoes";
            this.mnFormulasDeRacoes.Text = "067 - Fórmulas de rações";
            this.mnFormulasDeRacoes.Click += new System.EventHandler(this.mnFormulasDeRacoes_Click);
            // 
            // mnPedidosDeRacoes
            // 
            this.mnPedidosDeRacoes.Name = "mnPedidosDeRacoes";
            this.mnPedidosDeRacoes.Text = "069 - Pedidos de rações";
            this.mnPedidosDeRacoes.Click += new System.EventHandler(this.mnPedidosDeRacoes_Click);
            // 
            // mnInventarioDeRacoes
            // 
            this.mnInventarioDeRacoes.Name = "mnInventarioDeRacoes";
            this.mnInventarioDeRacoes.Text = "080 - Criação de inventário de rações em granjas";
            this.mnInventarioDeRacoes.Click += new System.EventHandler(this.mnInventarioDeRacoes_Click);
            // 
            // mnOrdensDeCarregamento
            // 
            this.mnOrdensDeCarregamento.Name = "mnOrdensDeCarregamento";
            this.mnOrdensDeCarregamento.Text = "071 - Ordens de carregamento de rações";
            this.mnOrdensDeCarregamento.Click += new System.EventHandler(this.mnOrdensDeCarregamento_Click);
            // 
            // mnAnalisesDeMilho
            // 
            this.mnAnalisesDeMilho.Name = "mnAnalisesDeMilho";
            this.mnAnalisesDeMilho.Text = "221 - Análises de qualidade de milho";
            this.mnAnalisesDeMilho.Click += new System.EventHandler(this.mnAnalisesDeMilho_Click);
            // 
            // mnConsumoDeRacoes
            // 
            this.mnConsumoDeRacoes.Name = "mnConsumoDeRacoes";
            this.mnConsumoDeRacoes.Text = "177 - Consumo de rações";
            this.mnConsumoDeRacoes.Click += new System.EventHandler(this.mnConsumoDeRacoes_Click);
            // 
            // mnProducaoDeRacoes
            // 
            this.mnProducaoDeRacoes.Name = "mnProducaoDeRacoes";
            this.mnProducaoDeRacoes.Text = "Produção de rações";
            this.mnProducaoDeRacoes.Click += new System.EventHandler(this.mnProducaoDeRacoes_Click);
            // 
            // mnConsumoDeIngredientes
            // 
            this.mnConsumoDeIngredientes.Name = "mnConsumoDeIngredientes";
            this.mnConsumoDeIngredientes.Text = "Consumo de ingredientes de rações";
            this.mnConsumoDeIngredientes.Click += new System.EventHandler(this.mnConsumoDeIngredientes_Click);
            // 
            // mnCustosPorFormula
            // 
            this.mnCustosPorFormula.Name = "mnCustosPorFormula";
            this.mnCustosPorFormula.Text = "Custos por fórmula";
            this.mnCustosPorFormula.Click += new System.EventHandler(this.mnCustosPorFormula_Click);
            // 
            // mnRelatorioDeLotesDeIngredientes
            // 
            this.mnRelatorioDeLotesDeIngredientes.Name = "mnRelatorioDeLotesDeIngredientes";
            this.mnRelatorioDeLotesDeIngredientes.Text = "282 - Relatório de lotes de ingredientes para rações";
            this.mnRelatorioDeLotesDeIngredientes.Click += new System.EventHandler(this.mnRelatorioDeLotesDeIngredientes_Click);
            // 
            // mnGradesDeSensibilidade
            // 
            this.mnGradesDeSensibilidade.Name = "mnGradesDeSensibilidade";
            this.mnGradesDeSensibilidade.Text = "265 - Grades de Sensibilidade";
            this.mnGradesDeSensibilidade.Click += new System.EventHandler(this.mnGradesDeSensibilidade_Click);
            // 
            // mnPlanosDiarios
            // 
            this.mnPlanosDiarios.Name = "mnPlanosDiarios";
            this.mnPlanosDiarios.Text = "Planos diários de produção de rações";
            this.mnPlanosDiarios.Click += new System.EventHandler(this.mnPlanosDiarios_Click);
            // 
            // mnWorkflowDeProducao
            // 
            this.mnWorkflowDeProducao.Name = "mnWorkflowDeProducao";
            this.mnWorkflowDeProducao.Text = "Workflow de produção de rações";
            this.mnWorkflowDeProducao.Click += new System.EventHandler(this.mnWorkflowDeProducao_Click);
            // 
            // mnPrescricoes
            // 
            this.mnPrescricoes.Name = "mnPrescricoes";
            this.mnPrescricoes.Text = "268 - Prescrições de medicamentos para rações";
            this.mnPrescricoes.Click += new System.EventHandler(this.mnPrescricoes_Click);
            // 
            // FPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.Controls.Add(this.menu);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menu;
            this.Name = "FPrincipal";
            this.Text = "ValdaRio - Fábrica de rações";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.menu.ResumeLayout(false);
            this.menu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem mnRacoes;
        private System.Windows.Forms.ToolStripMenuItem mnFormulasDeRacoes;
        private System.Windows.Forms.ToolStripMenuItem mnPedidosDeRacoes;
        private System.Windows.Forms.ToolStripMenuItem mnInventarioDeRacoes;
        private System.Windows.Forms.ToolStripMenuItem mnOrdensDeCarregamento;
        private System.Windows.Forms.ToolStripMenuItem mnAnalisesDeMilho;
        private System.Windows.Forms.ToolStripMenuItem mnConsumoDeRacoes;
        private System.Windows.Forms.ToolStripMenuItem mnProducaoDeRacoes;
        private System.Windows.Forms.ToolStripMenuItem mnConsumoDeIngredientes;
        private System.Windows.Forms.ToolStripMenuItem mnCustosPorFormula;
        private System.Windows.Forms.ToolStripMenuItem mnRelatorioDeLotesDeIngredientes;
        private System.Windows.Forms.ToolStripMenuItem mnGradesDeSensibilidade;
        private System.Windows.Forms.ToolStripMenuItem mnPlanosDiarios;
        private System.Windows.Forms.ToolStripMenuItem mnWorkflowDeProducao;
        private System.Windows.Forms.ToolStripMenuItem mnPrescricoes;
    }
}
