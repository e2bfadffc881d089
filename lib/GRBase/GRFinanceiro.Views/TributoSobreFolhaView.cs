// Stand-in for the payroll module's screen of a payroll tax: the prescriptions control keeps a
// method that opens it and nothing calls; the real screen belongs to another module.
using System.Windows;
using DataTransfer.DTO;

namespace GRFinanceiro.Views
{
    public class TributoSobreFolhaView : Window
    {
        public TributoSobreFolhaView(TributoSobreFolhaDTO tributo)
        {
            Title = "Tributo sobre folha";
            DataContext = tributo;
        }
    }
}
