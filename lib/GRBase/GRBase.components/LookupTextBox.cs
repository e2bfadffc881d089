/*
 * Typing raises DataSourceNeeded, filters the LookupItem entries of DataSource by caption, and
 * shows them in a list box placed on the parent form just under the field. Down arrow, Enter and
 * clicks drive the choice, and choosing an entry writes its caption to the text box and sets
 * SelectedId. The list is an overlay attached to the form, so it appears only when the control
 * sits on a form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Presentation.Infra.Lookup;

namespace GRBase.components
{
    /// <summary>
    /// Campo de escolha: a digitação filtra a lista de itens e a escolha define o identificador.
    /// </summary>
    public class LookupTextBox : UserControl
    {
        public delegate void DataSourceNeededHandler(EventArgs e);

        /// <summary>
        /// Pede a lista de itens antes de mostrá-la.
        /// </summary>
        public event DataSourceNeededHandler DataSourceNeeded;
        public event EventHandler SelectedIdChanged;

        /// <summary>
        /// Added to the form rather than to this control, so it can extend below the control's own
        /// bounds.
        /// </summary>
        private readonly ListBox lista = new ListBox { Visible = false, IntegralHeight = false };
        private int? selectedId;

        public TextBox TextBox { get; } = new TextBox { Dock = DockStyle.Fill };
        public object DataSource { get; set; }
        public bool IsIdVisible { get; set; }
        public bool IsNullableId { get; set; }
        public int LookupHeight { get; set; } = 120;
        public Control NextControl { get; set; }

        public int? SelectedId
        {
            get => selectedId;
            set
            {
                // Equal values return early, so SelectedIdChanged fires only on a real change,
                // including a change to or from null.
                if (selectedId == value)
                    return;
                selectedId = value;
                SelectedIdChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public LookupTextBox()
        {
            Controls.Add(TextBox);
            Height = TextBox.PreferredHeight;
            // The list opens only while the box has focus. This also keeps the Text assignment in
            // escolhe from reopening the list when focus is in the list.
            TextBox.TextChanged += (s, e) => { if (TextBox.Focused) mostraLista(); };
            TextBox.KeyDown += textBox_KeyDown;
            // The list stays open when focus moved into it, so a click on an entry can still be
            // handled.
            TextBox.Leave += (s, e) => { if (!lista.Focused) lista.Visible = false; };
            lista.Click += (s, e) => escolhe();
            lista.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) escolhe(); };
        }

        /// <summary>
        /// A DataSource that is not a sequence of LookupItem shows as an empty list.
        /// </summary>
        private IEnumerable<LookupItem> itens => (DataSource as IEnumerable<LookupItem>) ?? Enumerable.Empty<LookupItem>();

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Down:
                    mostraLista();
                    if (lista.Items.Count > 0)
                        lista.SelectedIndex = Math.Min(lista.SelectedIndex + 1, lista.Items.Count - 1);
                    e.Handled = true;
                    break;
                case Keys.Enter:
                    if (lista.Visible)
                        escolhe();
                    else if (TextBox.Text.Length == 0 && IsNullableId)
                        SelectedId = null;
                    e.Handled = true;
                    break;
                case Keys.Escape:
                    lista.Visible = false;
                    break;
            }
        }

        private void mostraLista()
        {
            DataSourceNeeded?.Invoke(EventArgs.Empty);
            var texto = TextBox.Text;
            lista.BeginUpdate();
            lista.Items.Clear();
            foreach (var item in itens.Where(i => (i.Caption ?? "").IndexOf(texto, StringComparison.CurrentCultureIgnoreCase) >= 0))
                lista.Items.Add(IsIdVisible ? new LookupItem(item.Id, $"{item.Id} - {item.Caption}", item) : item);
            lista.EndUpdate();
            if (lista.Items.Count > 0)
                lista.SelectedIndex = 0;
            // Clearing the text of a nullable field clears the selection as soon as the list is
            // rebuilt.
            if (TextBox.Text.Length == 0 && IsNullableId)
                SelectedId = null;

            var janela = FindForm();
            if (janela == null)
                return;
            if (lista.Parent != janela)
                janela.Controls.Add(lista);
            // Maps the control's bottom-left corner into form coordinates. For example, a control
            // at form point (10, 20) with height 21 places the list at (10, 41).
            var posicao = janela.PointToClient(PointToScreen(new Point(0, Height)));
            lista.SetBounds(posicao.X, posicao.Y, Width, LookupHeight);
            lista.Visible = true;
            lista.BringToFront();
        }

        private void escolhe()
        {
            var item = lista.SelectedItem as LookupItem;
            lista.Visible = false;
            if (item == null)
                return;
            // Unwraps the entries built with IsIdVisible, so SelectedId and the text come from the
            // original item.
            if (item.Data is LookupItem original)
                item = original;
            TextBox.Text = item.Caption;
            SelectedId = item.Id;
            NextControl?.Focus();
        }
    }
}
