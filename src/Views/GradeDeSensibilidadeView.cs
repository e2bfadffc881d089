/*
 * Shows a sensitivity grid in a WPF dialog, with a mode flag passed to the view model. The dialog
 * closes with a true result once the view model's save succeeds.
 */
using System.Windows;
using System.Windows.Input;
using DataTransfer.DTO;
using ValdaRio.Interfaces;
using ValdaRio.ViewModels;
using MaterialDesignThemes.Wpf;

namespace ValdaRio.Views
{
    public partial class GradeDeSensibilidadeView : Window, IGradeDeSensibilidadeView
    {
        // Campos
        private readonly GradeDeSensibilidadeViewModel viewModel;


        // Construtor
        public GradeDeSensibilidadeView(GradeDeSensibilidadeDTO grade, bool isModoConsulta)
        {
            InitializeComponent();
            this.viewModel = new GradeDeSensibilidadeViewModel(grade, isModoConsulta);
            this.DataContext = this.viewModel;
            // Caps the height at 85% of the primary screen, for example 918 units on a screen 1080
            // high.
            this.MaxHeight = SystemParameters.PrimaryScreenHeight * 0.85;
            ElevationAssist.SetElevation(this, Elevation.Dp0);
        }

        // Eventos
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return) return;
            
            // Focus moves to Save first, so a binding that updates on lost focus commits the
            // edited value before saving.
            this.btSalvar.Focus();            
            btSalvar_OnClick(null, null);
        }

        private void btSalvar_OnClick(object sender, RoutedEventArgs e)
        {
            if (this.btSalvar.IsDefault && !this.btSalvar.IsFocused)            
                this.btSalvar.Focus();
            
            // A false result leaves the dialog open; true sets DialogResult, which closes a window
            // shown with ShowDialog.
            if (this.viewModel.Salva())
                this.DialogResult = true;
        }
    }
}
