using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValdaRio.UserControls;

namespace ValdaRio.MDIChilds
{
   public class RelatorioDeLotesIngredientesParaRacoesMdiChildView : GRBase.generico.GenericFormChild
   {
      private IContainer components;
      private System.Windows.Forms.Integration.ElementHost elementHost;

      public RelatorioDeLotesIngredientesParaRacoesMdiChildView()
      {
         InitializeComponent();
      }

      private void view_Load(object sender, EventArgs e)
      {
         elementHost.Child = new RelatorioDeLotesIngredientesParaRacoesView();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
            components.Dispose();

         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.elementHost = new System.Windows.Forms.Integration.ElementHost();
         this.SuspendLayout();
         //
         // elementHost
         //
         this.elementHost.Dock = System.Windows.Forms.DockStyle.Fill;
         this.elementHost.Location = new System.Drawing.Point(0, 0);
         this.elementHost.Name = "elementHost";
         this.elementHost.Size = new System.Drawing.Size(1000, 420);
         this.elementHost.TabIndex = 0;
         this.elementHost.Child = null;
         //
         // RelatorioDeLotesIngredientesParaRacoesMdiChildView
         //
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(1000, 420);
         this.Controls.Add(this.elementHost);
         this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.KeyPreview = true;
         this.MinimizeBox = false;
         this.Name = "RelatorioDeLotesIngredientesParaRacoesMdiChildView";
         this.ShowInTaskbar = false;
         this.Text = "282 - Relatório de lotes de ingredientes para rações";
         this.Load += new System.EventHandler(this.view_Load);
         this.ResumeLayout(false);
      }
   }
}
