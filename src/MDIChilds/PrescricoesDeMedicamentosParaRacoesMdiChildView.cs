/*
 * This Windows Forms MDI child hosts the WPF prescriptions control in an ElementHost that fills
 * the form, with a search box at the top right. The WPF control is created only on Load, so the
 * host stays hidden until then. Search text typed in the box is pushed into that control's view
 * model.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValdaRio.UserControls;

namespace ValdaRio.MDIChilds
{
   public class PrescricoesDeMedicamentosParaRacoesMdiChildView : GRBase.generico.GenericFormChild
   {
      private IContainer components;
      private TextBox    tbLocalizar;
      private Label      label1;
      private System.Windows.Forms.Integration.ElementHost elementHost;

      public PrescricoesDeMedicamentosParaRacoesMdiChildView()
      {
         InitializeComponent();
      }

      private void view_Load(object sender, EventArgs e)
      {
         // Passes this form's window handle so the control's modal windows can make this form
         // their owner.
         var view = new PrescricoesDeMedicamentosParaRacoesUserControl(Handle);
         elementHost.Child  = view;
         elementHost.Visible = true;
      }

      /// <summary>
      /// The box searches the prescriptions through the WPF control's view model.
      /// </summary>
      private void tbLocalizar_TextChanged(object sender, EventArgs e)
      {
         ((ViewModels.PrescricoesDeMedicamentosParaRacoesViewModel)((System.Windows.FrameworkElement)elementHost.Child).DataContext).TextToSearch = tbLocalizar.Text;
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
            components.Dispose();

         base.Dispose(disposing);
      }

      /// <summary>
      /// The host starts hidden and has no child. view_Load fills it and makes it visible.
      /// </summary>
      private void InitializeComponent()
      {
         this.tbLocalizar = new System.Windows.Forms.TextBox();
         this.label1 = new System.Windows.Forms.Label();
         this.elementHost = new System.Windows.Forms.Integration.ElementHost();
         this.SuspendLayout();
         //
         // tbLocalizar
         //
         this.tbLocalizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.tbLocalizar.Location = new System.Drawing.Point(612, 9);
         this.tbLocalizar.Name = "tbLocalizar";
         this.tbLocalizar.Size = new System.Drawing.Size(234, 21);
         this.tbLocalizar.TabIndex = 9;
         this.tbLocalizar.TabStop = false;
         this.tbLocalizar.TextChanged += new System.EventHandler(this.tbLocalizar_TextChanged);
         //
         // label1
         //
         this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.label1.AutoSize = true;
         this.label1.BackColor = System.Drawing.Color.LightSteelBlue;
         this.label1.Location = new System.Drawing.Point(556, 13);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(52, 13);
         this.label1.TabIndex = 11;
         this.label1.Text = "Localizar:";
         //
         // elementHost
         //
         this.elementHost.BackColor = System.Drawing.Color.Transparent;
         this.elementHost.BackColorTransparent = true;
         this.elementHost.Dock = System.Windows.Forms.DockStyle.Fill;
         this.elementHost.Location = new System.Drawing.Point(0, 0);
         this.elementHost.Name = "elementHost";
         this.elementHost.Size = new System.Drawing.Size(848, 312);
         this.elementHost.TabIndex = 12;
         this.elementHost.Visible = false;
         this.elementHost.Child = null;
         //
         // PrescricoesDeMedicamentosParaRacoesMdiChildView
         //
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(848, 312);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.tbLocalizar);
         this.Controls.Add(this.elementHost);
         this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.KeyPreview = true;
         this.MinimizeBox = false;
         this.Name = "PrescricoesDeMedicamentosParaRacoesMdiChildView";
         this.ShowInTaskbar = false;
         this.Text = "268 - Prescrições de medicamentos para rações";
         this.Load += new System.EventHandler(this.view_Load);
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
