/*
 * This WPF control runs the prescriptions screen. It creates its view model with itself as the
 * provider of dialogs, binds the tree and summary grid on Loaded, and turns clicks and keys into
 * view model calls. WPF windows it opens get the hosting form's handle as owner. Buttons on grid
 * rows find their item through the clicked element's DataContext. Attachments are downloaded to a
 * path picked in a save dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GRBase;
using ValdaRio.Interfaces;
using ValdaRio.ViewModels;
using Microsoft.Win32;
using PdfUtility;

namespace ValdaRio.UserControls
{
   public partial class PrescricoesDeMedicamentosParaRacoesUserControl : IPrescricoesDeMedicamentosParaRacoesUserControl
   {
      /// <summary>
      /// Win32 handle of the hosting form. It is assigned to WindowInteropHelper.Owner before each
      /// WPF ShowDialog.
      /// </summary>
      private readonly nint                                          parentOwner;
      private readonly PrescricoesDeMedicamentosParaRacoesViewModel viewModel;
      private readonly ViewServices                                 viewServices = new();

      /// <summary>
      /// The view model exists before the markup is built and becomes DataContext right after it.
      /// Saved column preferences for the summary grid are looked up by this class's name.
      /// </summary>
      public PrescricoesDeMedicamentosParaRacoesUserControl(nint parentOwner)
      {
         this.parentOwner = parentOwner;
         viewModel        = new PrescricoesDeMedicamentosParaRacoesViewModel(this);
         InitializeComponent();
         DataContext = viewModel;
         Facilities.classes.PreferenciasDeColunasCache.AplicaPreferencias(GetType().Name, gridSumarios);
      }

      /// <summary>
      /// Opens the editor modally, owned by the host form. A missing dialog result is treated as
      /// false.
      /// </summary>
      public bool EditaTributo(DataTransfer.DTO.TributoSobreFolhaDTO tributo)
      {
         var window = new GRFinanceiro.Views.TributoSobreFolhaView(tributo);
         var interopHelper = new System.Windows.Interop.WindowInteropHelper(window);
         interopHelper.Owner = parentOwner;
         return window.ShowDialog() ?? false;
      }

      /// <summary>
      /// Follows the same ownership pattern as EditaTributo and shows the given transactions under
      /// the title.
      /// </summary>
      public bool ConsultaLog(DataTransfer.DTO.TransacoesRealizadasDTO transacoes, string titulo)
      {
         var window = new GRBase.Views.TransacoesPorOrigemView(transacoes, titulo);
         var interopHelper = new System.Windows.Interop.WindowInteropHelper(window);
         interopHelper.Owner = parentOwner;
         return window.ShowDialog() ?? false;
      }

      /// <summary>
      /// Errors from the viewer are shown through viewServices instead of being thrown. The method
      /// always returns null.
      /// </summary>
      public object ApresentaPdf(string fileName)
      {
         try
         {
            PdfViewer.View(fileName);
         }
         catch (Exception error)
         {
            viewServices.ShowError(error);
         }

         return null;
      }

      /// <summary>
      /// This Windows Forms dialog is disposed by the using declaration after its result is read.
      /// Any result other than OK, including closing the window, returns null.
      /// </summary>
      public DataTransfer.DTO.ClienteFornecedorDTO SelecionaVeterinario(List<DataTransfer.DTO.ClienteFornecedorDTO> fornecedores)
      {
         using var selecaoDeFornecedor = new GRBase.selecao.FSelecionaClienteFornecedor(fornecedores);
         selecaoDeFornecedor.ShowDialog();
         if (selecaoDeFornecedor.DialogResult != System.Windows.Forms.DialogResult.OK) return null;
         return selecaoDeFornecedor.ClienteFornecedorSelecionado;
      }

      /// <summary>
      /// Shows the generic item picker. A cancelled pick returns null, and callers must handle it.
      /// </summary>
      public Domain.selectable.SelectableItem SelecionaItemDeEstoque(string titulo, Domain.selectable.ExtendedSelectableList opcoes)
      {
         using var selecao = new GRBase.generico.Views.SelecionaItemView(titulo, opcoes);
         selecao.ShowDialog();
         if (selecao.DialogResult != System.Windows.Forms.DialogResult.OK) return null;
         return selecao.ItemSelecionado;
      }

      /// <summary>
      /// Works the same as SelecionaItemDeEstoque. Only the title and options passed in differ.
      /// </summary>
      public Domain.selectable.SelectableItem SelecionaGranja(string titulo, Domain.selectable.ExtendedSelectableList opcoes)
      {
         using var selecao = new GRBase.generico.Views.SelecionaItemView(titulo, opcoes);
         selecao.ShowDialog();
         if (selecao.DialogResult != System.Windows.Forms.DialogResult.OK) return null;
         return selecao.ItemSelecionado;
      }

      /// <summary>
      /// Gives the importer a new form child that this code never shows, and passes null as the
      /// first argument. The importer's result is returned unchanged.
      /// </summary>
      public bool ImportaDocumentosCompartilhados(string origem, int idOrigem)
      {
         var importador = new GRBase.servicos.ImportadorDeDocumentosCompartilhados(new GRBase.generico.GenericFormChild());
         return importador.Importa(null, origem, idOrigem);
      }

      /// <summary>
      /// The tree and summary grid get their sources here, in code, once the control has loaded.
      /// </summary>
      private void view_Loaded(object sender, RoutedEventArgs e)
      {
         treeView.ItemsSource = viewModel.Nodes;
         gridSumarios.ItemsSource = viewModel.Sumarios;
      }

      /// <summary>
      /// As a preview handler, it sees Insert and F5 before focused children do. The event is not
      /// marked handled, so the focused control still receives the key.
      /// </summary>
      private void view_OnPreviewKeyDown(object sender, KeyEventArgs e)
      {
         switch (e.Key)
         {
            case Key.Insert:
               viewModel.IncluiPrescricao();
               break;
            case Key.F5:
               viewModel.AtualizaArvore();
               break;
         }
      }

      /// <summary>
      /// The cursor override applies to the whole application, so MouseLeave must reset it to null
      /// or the resize cursor stays.
      /// </summary>
      private void gridSplitter_MouseEnter(object sender, MouseEventArgs e)
      {
         Mouse.OverrideCursor = Cursors.SizeWE;
      }

      private void gridSplitter_MouseLeave(object sender, MouseEventArgs e)
      {
         Mouse.OverrideCursor = null;
      }

      private void btIncluirPrescricao_OnClick(object sender, RoutedEventArgs e)
      {
         viewModel.IncluiPrescricao();
      }

      private void btExcluirPrescricao_OnClick(object sender, RoutedEventArgs e)
      {
         viewModel.ExcluiPrescricao();
      }

      /// <summary>
      /// Marking the event handled stops the DataGrid from sorting itself. The view model sorts
      /// Sumarios, and the column arrow shows the direction the view model chose.
      /// </summary>
      private void gridSumarios_OnSorting(object sender, DataGridSortingEventArgs e)
      {
         e.Handled = true;
         viewModel.Ordena(e.Column.SortMemberPath);
         e.Column.SortDirection = viewModel.Sumarios.SortDirection;
      }

      /// <summary>
      /// If nothing is selected, or the selection is not a TreeItem, NodeSelecionado becomes null.
      /// </summary>
      private void treeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object?> e)
      {
         viewModel.NodeSelecionado = treeView.SelectedItem as Presentation.Infra.Tree.TreeItem;
      }

      private void btAtualizarArvore_OnClick(object sender, RoutedEventArgs e)
      {
         viewModel.AtualizaArvore();
      }

      private void btAtualizarPrescricao_OnClick(object sender, RoutedEventArgs e)
      {
         viewModel.AtualizaPrescricao();
      }

      private void btConsultarLog_OnClick(object sender, RoutedEventArgs e)
      {
         viewModel.ConsultaLogDaPrescricao();
      }

      private void btDesfazerAlteracao_OnClick(object sender, RoutedEventArgs e)
      {
         viewModel.DesfazAlteracoesDaPrescricao();
      }

      private void btSalvar_OnClick(object sender, RoutedEventArgs e)
      {
         viewModel.SalvaPrescricao();
      }

      private void btIncluirMedicamentosPrescritos_OnClick(object sender, RoutedEventArgs e)
      {
         viewModel.IncluiMedicamentoPrescrito();
      }

      private void btExcluirMedicamentoPrescrito_OnClick(object sender, RoutedEventArgs e)
      {
         // The button sits in a row template, so its DataContext is that row's item. Any other
         // DataContext reaches the view model as null.
         var medicamentoPrescrito = ((FrameworkElement) sender).DataContext as PrescricoesDeMedicamentosParaRacoesViewModel.MedicamentoPrescritoVM;
         viewModel.ExcluiMedicamentoPrescrito(medicamentoPrescrito);
      }

      /// <summary>
      /// Writes a picked date into the text box as dd/MM/yyyy and pushes it to the bound source
      /// immediately instead of waiting for the binding's own trigger. It then clears the picker. A
      /// cleared selection returns early.
      /// </summary>
      private void dpDataDeEmissao_OnSelectedDateChanged(object sender, SelectionChangedEventArgs e)
      {
         var datepicker = sender as DatePicker;
         var textBox = tbDataDeEmissao;

         if (!datepicker.SelectedDate.HasValue)
            return;

         textBox.Text = datepicker.SelectedDate.Value.ToString("dd/MM/yyyy");
         textBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
         datepicker.Text = "";
      }

      /// <summary>
      /// SelectAll is queued on the dispatcher so it runs after focus handling, which would
      /// otherwise place the caret and undo the selection.
      /// </summary>
      private void textBox_OnGotFocus(object sender, RoutedEventArgs e)
      {
         var textBox = (TextBox)sender;
         textBox.Dispatcher.BeginInvoke(new Action(() => textBox.SelectAll()));
      }

      private void btSelecionarVeterinario_OnClick(object sender, RoutedEventArgs e)
      {
         viewModel.SelecionaVeterinario();
      }

      private void btSelecionarRacao_OnClick(object sender, RoutedEventArgs e)
      {
         viewModel.SelecionaRacao();
      }

      private void btSelecionarGranja_OnClick(object sender, RoutedEventArgs e)
      {
         viewModel.SelecionaGranja();
      }

      /// <summary>
      /// Selects all the text only when it has two or more characters. For example, "12" is
      /// selected, while "7", blank or empty text keeps the default caret.
      /// </summary>
      private void gridMedicamentosPrescritos_OnPreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
      {
         var textBox = e.EditingElement as TextBox;
         if (string.IsNullOrWhiteSpace(textBox.Text) || textBox.Text.Length == 1) return;
         textBox.Dispatcher.BeginInvoke(new Action(() => textBox.SelectAll()));
      }

      private void btAlterarMedicamento_OnClick(object sender, RoutedEventArgs e)
      {
         var medicamentoPrescrito = ((FrameworkElement)sender).DataContext as PrescricoesDeMedicamentosParaRacoesViewModel.MedicamentoPrescritoVM;
         viewModel.AlteraMedicamentoPrescrito(medicamentoPrescrito);
      }

      private void btIncluirAnexo_OnClick(object sender, RoutedEventArgs e)
      {
         viewModel.IncluiAnexo();
      }

      private void btExcluirAnexo_OnClick(object sender, RoutedEventArgs e)
      {
         var anexo = ((FrameworkElement)sender).DataContext as PrescricoesDeMedicamentosParaRacoesViewModel.AnexoVM;
         viewModel.ExcluiAnexo(anexo);
      }

      private void btVisualizarAnexo_OnClick(object sender, RoutedEventArgs e)
      {
         var anexoVM = ((FrameworkElement)sender).DataContext as PrescricoesDeMedicamentosParaRacoesViewModel.AnexoVM;
         viewModel.VisualizaAnexo(anexoVM);
      }

      /// <summary>
      /// The suggested name joins Nome and Extensao as stored, with no separator added. Cancelling
      /// the save dialog returns without downloading anything.
      /// </summary>
      private void btBaixarAnexo_OnClick(object sender, RoutedEventArgs e)
      {
         var anexoVM = ((FrameworkElement)sender).DataContext as PrescricoesDeMedicamentosParaRacoesViewModel.AnexoVM;
         var saveFileDialog = new SaveFileDialog
                              {
                                 FileName = anexoVM.Anexo.Nome + anexoVM.Anexo.Extensao
                              };
         var result = saveFileDialog.ShowDialog();

         if (!result.HasValue || !result.Value)
            return;

         viewModel.BaixaAnexo(anexoVM, saveFileDialog.FileName);
      }
   }
}
