using System;
using System.Drawing;
using System.Windows.Forms;

namespace GRBase.components
{
    /// <summary>
    /// Etiqueta de um filtro ativo: o texto reabre o filtro e o ícone de fechar o retira.
    /// </summary>
    public class FilterButton : UserControl
    {
        private readonly Label fechar = new Label { Text = "✕", AutoSize = true, Cursor = Cursors.Hand, Margin = new Padding(2, 6, 4, 0) };

        public event EventHandler TextClick;
        public event EventHandler CloseIconClick;

        /// <summary>
        /// O texto do filtro, que pode ser ligado a uma propriedade.
        /// </summary>
        public new Label Text { get; } = new LinkLabel { AutoSize = true, Margin = new Padding(4, 6, 0, 0) };

        public FilterButton()
        {
            var painel = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Dock = DockStyle.Fill };
            painel.Controls.Add(Text);
            painel.Controls.Add(fechar);
            Controls.Add(painel);
            BackColor = Color.Gainsboro;
            Text.Click += (s, e) => TextClick?.Invoke(this, e);
            fechar.Click += (s, e) => CloseIconClick?.Invoke(this, e);
        }
    }
}
