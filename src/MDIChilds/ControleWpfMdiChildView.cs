using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValdaRio.MDIChilds
{
   /// <summary>
   /// Janela filha do MDI que hospeda uma tela WPF.
   /// </summary>
   public class ControleWpfMdiChildView : GRBase.generico.GenericFormChild
   {
      private IContainer components;
      private System.Windows.Forms.Integration.ElementHost elementHost;
      // Typed object, not UIElement: a WPF type in the callers' delegate fields would break the
      // whole main menu where WPF is absent (Mono), instead of only this screen.
      private readonly Func<IntPtr, object> criaControle;

      /// <param name="titulo">Título da janela.</param>
      /// <param name="criaControle">Cria a tela WPF, recebendo a janela que será a dona dos seus diálogos.</param>
      public ControleWpfMdiChildView(string titulo, Func<IntPtr, object> criaControle)
      {
         this.criaControle = criaControle;
         InitializeComponent();
         Text = titulo;
      }

      /// <summary>
      /// The WPF control is built in Load, when Handle already exists to serve as its dialog owner.
      /// </summary>
      private void view_Load(object sender, EventArgs e)
      {
         elementHost.Child = (System.Windows.UIElement)criaControle(Handle);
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
         // ControleWpfMdiChildView
         //
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(1000, 420);
         this.Controls.Add(this.elementHost);
         this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.KeyPreview = true;
         this.MinimizeBox = false;
         this.Name = "ControleWpfMdiChildView";
         this.ShowInTaskbar = false;
         this.Load += new System.EventHandler(this.view_Load);
         this.ResumeLayout(false);
      }
   }
}
