/*
 * Code-behind for a window that edits costs for one granja and year, possibly in read-only
 * consulta mode. It builds the view model from those arguments and binds it, then hands the save,
 * undo and refresh buttons to Salva, Desfaz and Atualiza.
 */
using System.Windows;
using System.Windows.Controls;
using ValdaRio.ViewModels;

namespace ValdaRio.Views
{
  public partial class CustosFabrisView : Window
  {
    private readonly CustosFabrisViewModel viewModel;

    public CustosFabrisView(int idGranja, int ano, bool isModoConsulta)
    {
      InitializeComponent();

      viewModel = new CustosFabrisViewModel(new GRBase.ViewServices(), idGranja, ano, isModoConsulta);

      DataContext = viewModel;

      // The height is capped at 95% of the screen's work area, so a 1000-pixel work area allows at
      // most 950 pixels.
      MaxHeight = SystemParameters.WorkArea.Height * 0.95;

      MaterialDesignThemes.Wpf.ElevationAssist.SetElevation(this, MaterialDesignThemes.Wpf.Elevation.Dp0);
    }

    private void btSalvar_Click(object sender, RoutedEventArgs e)
    {
      // A default button fired by Enter does not take focus. Focusing it first makes the edited
      // text box lose focus, so a binding that updates on lost focus can write its value before
      // Salva runs.
      if (btSalvar.IsDefault && !btSalvar.IsFocused)
      {
        btSalvar.Focus();
      }

      // The window stays open when Salva returns false; a save closes it as confirmed.
      if (viewModel.Salva())
      {
        DialogResult = true;
      }
    }

    private void btDesfazer_Click(object sender, RoutedEventArgs e)
    {
      viewModel.Desfaz();
    }

    private void btAtualizar_OnClick(object sender, RoutedEventArgs e)
    {
      viewModel.Atualiza();
    }
  }
}
