using System.Windows.Controls;
using GRBase.Interfaces;

namespace GRBase.UserControls
{
    /// <summary>
    /// Caixa "Localizar" que repassa o texto digitado ao view model.
    /// </summary>
    public partial class TextBoxLocalizarUserControl : UserControl
    {
        public ISearchable ViewModel { get; set; }

        public TextBoxLocalizarUserControl()
        {
            InitializeComponent();
        }

        private void tbLocalizar_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (ViewModel != null)
                ViewModel.TextToSearch = tbLocalizar.Text;
        }
    }
}
