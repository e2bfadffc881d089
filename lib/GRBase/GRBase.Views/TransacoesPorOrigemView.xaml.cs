using System.Windows;
using DataTransfer.DTO;

namespace GRBase.Views
{
    /// <summary>
    /// Mostra as transações do log de uma origem.
    /// </summary>
    public partial class TransacoesPorOrigemView : Window
    {
        public TransacoesPorOrigemView(TransacoesRealizadasDTO transacoes, string titulo)
        {
            InitializeComponent();
            Title = titulo;
            gridTransacoes.ItemsSource = transacoes.Transacoes;
        }
    }
}
