/*
 * Drives the formula list screen through its real main window and asserts both on the grid and on
 * the in-process server's data. Each test builds an Ambiente, which starts the server, signs in,
 * shows the main window and opens the screen from its menu. Private controls and handlers are
 * reached by reflection through the Telas extensions. Dialogs are answered by handlers passed to
 * Dialogos.Com. Files the program opens are read back from the log kept by ArquivosAbertos.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase.generico;
using GRBase.selecao;
using iTextSharp.text.pdf;
using NPOI.XSSF.UserModel;
using ValdaRio.Tests.Infra;
using ValdaRio.ViewModels;
using ValdaRio.Views;
using Xunit;

namespace ValdaRio.Tests
{
    /// <summary>
    /// Screen 067: the formula list and its jobs.
    /// </summary>
    public class FormulasTests
    {
        /// <summary>
        /// AbreTela looks up the menu item whose Text equals this exact string, and the Excel
        /// export writes the same string as its title, so both depend on it.
        /// </summary>
        private const string Titulo = "067 - Fórmulas de rações";

        [Fact]
        public void ListaAsFormulasAtivasEInativas()
        {
            // Disposing the Ambiente fails the test if its timer had to close any modal window
            // that no handler was answering, so an unexpected message box shows up as a failure
            // rather than a hang.
            using (var a = new Ambiente())
            {
                var tela = a.AbreTela<FormulasDeRacoesView>(Titulo);
                var grid = tela.Controle<DataGridView>("grid");
                // By default only active formulas are listed: 2 to 5. Ids are sorted because the
                // grid's own order is not under test here.
                Assert.Equal(new[] { 2, 3, 4, 5 }, grid.Ids().OrderBy(i => i));

                tela.Controle<CheckBox>("ckInativas").Checked = true;
                // Ticking inactive as well shows all six formulas, 1 to 6.
                Assert.Equal(6, grid.RowCount);

                tela.Controle<CheckBox>("ckAtivas").Checked = false;
                // With active unticked, only the inactive ones are left: 1 and 6.
                Assert.Equal(new[] { 1, 6 }, grid.Ids().OrderBy(i => i));
            }
        }

        [Fact]
        public void FiltraPorColunaEMarcaOFiltro()
        {
            using (var a = new Ambiente())
            {
                var tela = a.AbreTela<FormulasDeRacoesView>(Titulo);
                var filtrar = tela.Controle<ToolStripDropDownButton>("btFiltrar");
                var produto = filtrar.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Produto");

                Dialogos.Com(() => produto.PerformClick(), f =>
                {
                    var lista = f.Controle<CheckedListBox>("lista");
                    // Exactly one entry ends up checked; every other entry is explicitly
                    // unchecked, so the filter holds that single product.
                    for (var i = 0; i < lista.Items.Count; i++)
                        lista.SetItemChecked(i, lista.Items[i].ToString() == "Ração inicial para frangos");
                    Dialogos.Botao(f, "OK");
                });

                // Formulas 2 and 3 belong to that product. The activation test relies on this too.
                Assert.Equal(new[] { 2, 3 }, tela.Controle<DataGridView>("grid").Ids().OrderBy(i => i));
                // The opening handler is invoked by reflection because it is what puts an image on
                // items whose column is filtered; "Versão" has no filter, so it stays without one.
                tela.Aciona("btFiltrar_DropDownOpening", filtrar, EventArgs.Empty);
                Assert.NotNull(produto.Image);
                Assert.Null(filtrar.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Versão").Image);
            }
        }

        [Fact]
        public void OrdenaPeloCabecalhoEInverteNoSegundoClique()
        {
            using (var a = new Ambiente())
            {
                var tela = a.AbreTela<FormulasDeRacoesView>(Titulo);
                var grid = tela.Controle<DataGridView>("grid");
                // Row index -1 makes this a click on the header of the Id column rather than on a
                // cell.
                var clique = new DataGridViewCellMouseEventArgs(grid.Columns["Id"].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

                tela.Aciona("grid_ColumnHeaderMouseClick", grid, clique);
                // The first click sorts ascending, and the same event sent again reverses the
                // order.
                Assert.Equal(new[] { 2, 3, 4, 5 }, grid.Ids());
                tela.Aciona("grid_ColumnHeaderMouseClick", grid, clique);
                Assert.Equal(new[] { 5, 4, 3, 2 }, grid.Ids());
            }
        }

        [Fact]
        public void AtualizaComF5()
        {
            using (var a = new Ambiente())
            {
                var tela = a.AbreTela<FormulasDeRacoesView>(Titulo);
                // The row is added straight to the server's data, so the open grid does not show
                // it until it is refreshed.
                a.Servidor.Dados.Formulas.Add(new FormulaDeRacaoDTO { Id = 50, IdProduto = 104, Versao = 2, IdUsuario = 1, DataDaImplantacao = DateTime.Today });

                // Tecla calls the view_KeyDown handler by reflection instead of sending a real
                // key.
                tela.Tecla(Keys.F5);

                Assert.Contains(50, tela.Controle<DataGridView>("grid").Ids());
            }
        }

        [Fact]
        public void AtivaERetiraAFormulaAtivaDoProduto()
        {
            using (var a = new Ambiente())
            {
                var tela = a.AbreTela<FormulasDeRacoesView>(Titulo);
                var grid = tela.Controle<DataGridView>("grid");
                grid.SelecionaId(3);

                // The Sim handler answers the confirmation; without it the timer would close the
                // dialog and the test would fail.
                Dialogos.Com(() => tela.Clica("btAtivar"), Dialogos.Sim("Confirma ativação?"));

                var formulas = a.Servidor.Dados.Formulas;
                // Formulas 2 and 3 are for the same product, so activating 3 has to inactivate 2,
                // both dated today.
                Assert.Equal(DateTime.Today, formulas.Single(f => f.Id == 3).DataDaAtivacao);
                Assert.Equal(DateTime.Today, formulas.Single(f => f.Id == 2).DataDaInativacao);
                // The rows' bound view models are checked as well, which shows the grid was
                // updated in place without being reopened.
                var linhas = grid.Rows.Cast<DataGridViewRow>().Select(r => (FormulasDeRacoesViewModel.FormulaVM)r.DataBoundItem).ToList();
                Assert.Equal(DateTime.Today, linhas.Single(f => f.Id == 3).DataDaAtivacao);
                Assert.Equal(DateTime.Today, linhas.Single(f => f.Id == 2).DataDaInativacao);
            }
        }

        [Fact]
        public void InativaAFormula()
        {
            using (var a = new Ambiente())
            {
                var tela = a.AbreTela<FormulasDeRacoesView>(Titulo);
                var grid = tela.Controle<DataGridView>("grid");
                grid.SelecionaId(4);

                Dialogos.Com(() => tela.Clica("btInativar"), Dialogos.Sim("Confirma inativação?"));

                Assert.Equal(DateTime.Today, a.Servidor.Dados.Formulas.Single(f => f.Id == 4).DataDaInativacao);
                // The grid shows the inactivation date as dd/MM/yyyy, so the formatted cell is
                // compared with today in that format.
                Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy"), grid.Rows.Cast<DataGridViewRow>().Single(r => ((FormulasDeRacoesViewModel.FormulaVM)r.DataBoundItem).Id == 4).Cells["DataDaInativacao"].FormattedValue);
            }
        }

        [Fact]
        public void ExcluiUmRascunhoERecusaUmaFormulaAtiva()
        {
            using (var a = new Ambiente())
            {
                var tela = a.AbreTela<FormulasDeRacoesView>(Titulo);
                var grid = tela.Controle<DataGridView>("grid");

                // Formula 5 has not been activated or inactivated yet, so it can be deleted; it
                // disappears from both the server and the grid.
                grid.SelecionaId(5);
                Dialogos.Com(() => tela.Clica("mnExcluir"), Dialogos.Sim("Confirma exclusão?"));
                Assert.DoesNotContain(a.Servidor.Dados.Formulas, f => f.Id == 5);
                Assert.DoesNotContain(5, grid.Ids());

                grid.SelecionaId(4);
                // Formula 4 has already been activated, so the delete is refused with this message
                // and the record is kept.
                Dialogos.Com(() => tela.Clica("mnExcluir"), Dialogos.Mensagem("Não é permitido excluir fórmulas já ativadas/desativadas!"));
                Assert.Contains(a.Servidor.Dados.Formulas, f => f.Id == 4);
            }
        }

        [Fact]
        public void ExportaParaExcel()
        {
            using (var a = new Ambiente())
            {
                var tela = a.AbreTela<FormulasDeRacoesView>(Titulo);

                tela.Clica("mnExportarParaExcel");

                // ArquivosAbertos waits briefly and then reads the log of files the program asked
                // the system to open; exactly one is expected here.
                var planilha = new XSSFWorkbook(a.ArquivosAbertos().Single()).GetSheetAt(0);
                Assert.Equal(Titulo, planilha.GetRow(1).GetCell(1).StringCellValue);
                Assert.Equal("Produto", planilha.GetRow(3).GetCell(2).StringCellValue);
                // LastRowNum is zero-based. The title is at row 1, the headers at row 3, and the
                // four active formulas take rows 4 to 7, so the last row is 4 + 4 - 1 = 7.
                Assert.Equal(4 + 4 - 1, planilha.LastRowNum);
            }
        }

        /// <summary>
        /// The same export runs once per orientation; only the expected shape of the page changes.
        /// </summary>
        [Theory]
        [InlineData("Retrato", false)]
        [InlineData("Paisagem", true)]
        public void ExportaParaPdfNoPapelENaOrientacaoEscolhidos(string orientacao, bool paisagem)
        {
            using (var a = new Ambiente())
            {
                var tela = a.AbreTela<FormulasDeRacoesView>(Titulo);

                Dialogos.Com(() => tela.Clica("mnExportarPdf"), f =>
                {
                    // The dialog is cast to its concrete form so its paper and orientation combo
                    // boxes can be set directly.
                    var config = (FConfiguraImpressao)f;
                    config.cbPapel.SelectedItem = "A3";
                    config.cbOrientacao.SelectedItem = orientacao;
                    Dialogos.Botao(f, "OK");
                });

                // GetPageSizeWithRotation returns page 1 with its rotation applied, so a landscape
                // page reports a width greater than its height.
                var pagina = new PdfReader(a.ArquivosAbertos().Single()).GetPageSizeWithRotation(1);
                Assert.Equal(paisagem, pagina.Width > pagina.Height);
                // A3's long side is 420 mm, about 1190.55 points, which rounds to 1191 in either
                // orientation.
                Assert.Equal(1191, (int)Math.Round(Math.Max(pagina.Width, pagina.Height)));
            }
        }

        [Fact]
        public void LocalizaPeloArgumentoDeBusca()
        {
            using (var a = new Ambiente())
            {
                var tela = a.AbreTela<FormulasDeRacoesView>(Titulo);

                // Setting the view model's search argument directly is enough to narrow the grid;
                // "terminação" matches only formula 5.
                tela.Controle<FormulasDeRacoesViewModel>("viewModel").ArgumentoBusca = "terminação";

                Assert.Equal(new[] { 5 }, tela.Controle<DataGridView>("grid").Ids());
            }
        }

        [Fact]
        public void UsuarioSemPermissaoNaoIncluiAtivaNemExclui()
        {
            // Ambiente signs in with the user name as the password too, so this session is opened
            // as "operador".
            using (var a = new Ambiente("operador"))
            {
                var tela = a.AbreTela<FormulasDeRacoesView>(Titulo);

                Assert.False(tela.Controle<ToolStripButton>("btIncluir").Enabled);
                Assert.False(tela.Controle<ToolStripButton>("btAtivar").Enabled);
                Assert.False(tela.Controle<ToolStripMenuItem>("mnExcluir").Enabled);
            }
        }

        [Fact]
        public void EntradaRecusadaMostraAMensagemDoServidor()
        {
            using (var a = new Ambiente())
            {
                // A wrong password makes Program.Inicia throw, and the message shown is the
                // server's own text.
                var erro = Assert.Throws<Exception>(() => Program.Inicia(a.Servidor.Url, "admin", "errada"));
                Assert.Equal("Usuário ou senha inválidos!", erro.Message);
            }
        }
            [Fact]
        public void IncluiUmaFormulaComProdutoEIngrediente()
        {
            using (var a = new Ambiente())
            {
                var tela = a.AbreTela<FormulasDeRacoesView>(Titulo);
                var grid = tela.Controle<DataGridView>("grid");

                // The editor handler runs first. Its product and item clicks open the two pickers,
                // which the two Escolhe handlers answer in that order.
                Dialogos.Com(() => tela.Clica("btIncluir"), editor =>
                {
                    editor.Clica("btSelecionarProduto");
                    Assert.Equal("Ração de postura", editor.Controle<TextBox>("tbProduto").Text);
                    editor.Clica("btIncluirItem");
                    // Digita commits the edit through EndEdit, so the quantity reaches the item
                    // before it is saved.
                    editor.Controle<DataGridView>("gridItens").Digita(0, "Quantidade", "100");
                    editor.Clica("btSalvar");
                },
                Dialogos.Escolhe("Selecione o produto", "Ração de postura"),
                Dialogos.Escolhe("Selecione o ingrediente", "Farelo de soja"));

                // The saved formula is found by its product and the version number it was given,
                // not by Id, because the Id is assigned on save.
                var nova = a.Servidor.Dados.Formulas.Single(f => f.IdProduto == 104 && f.Versao == 2);
                var item = nova.Itens.Single();
                Assert.Equal(203, item.IdProduto);
                // The ingredient cost is quantity times unit cost: 100 × 2.10 = 210.
                Assert.Equal(2.10m, item.CustoUnitario);
                Assert.Equal(210m, item.CustoDoIngrediente);
                Assert.Equal(nova.Id, grid.Ids().Last());
                // After saving, the new formula is listed last and its row is the one selected.
                Assert.Equal(grid.RowCount - 1, grid.SelectedRows[0].Index);
            }
        }

        [Fact]
        public void AlteraComF2SeguindoOsTotais()
        {
            using (var a = new Ambiente())
            {
                var tela = a.AbreTela<FormulasDeRacoesView>(Titulo);
                tela.Controle<DataGridView>("grid").SelecionaId(3);

                Dialogos.Com(() => tela.Tecla(Keys.F2), editor =>
                {
                    var itens = editor.Controle<DataGridView>("gridItens");
                    // The last row of the item grid is bound to the totals object. Keeping that
                    // reference lets the later assertions see the totals change live as items are
                    // edited.
                    var total = (FormulaDeRacaoViewModel.SumarioVM)itens.Rows[itens.RowCount - 1].DataBoundItem;
                    itens.Digita(0, "Quantidade", "700");
                    itens.Digita(0, "Tolerancia", "3");
                    Assert.Equal(1040m, total.Quantidade);
                    // Costs are formatted with a comma as the decimal separator and three places.
                    Assert.Equal("665,000", itens.Rows[0].Cells["CustoDoIngrediente"].FormattedValue);

                    // The current cell decides which item btExcluirItem removes: here the fifth
                    // row.
                    itens.CurrentCell = itens.Rows[4].Cells["Quantidade"];
                    editor.Clica("btExcluirItem");
                    // The total falls from 1040 to 1035, so the removed item held a quantity of 5.
                    // The totals row stays last afterwards.
                    Assert.Equal(1035m, total.Quantidade);
                    Assert.Equal("TOTAL", itens.Rows[itens.RowCount - 1].Cells["NomeDoProduto"].FormattedValue);

                    editor.Controle<TextBox>("tbPercentagemMilhoSeco").Text = "40";
                    editor.Controle<TextBox>("tbPercentagemMilhoUmido").Text = "20";
                    editor.Clica("btSalvar");
                });

                var formula = a.Servidor.Dados.Formulas.Single(f => f.Id == 3);
                // Five items minus the removed one leaves four on the server.
                Assert.Equal(4, formula.Itens.Count);
                Assert.Equal(700m, formula.Itens[0].Quantidade);
                Assert.Equal(3m, formula.Itens[0].Tolerancia);
                Assert.Equal(40m, formula.PercentagemMilhoSeco);
                Assert.Equal(20m, formula.PercentagemMilhoUmido);
            }
        }

        [Fact]
        public void TabDepoisDaQuantidadeGuardaOValorESegue()
        {
            using (var a = new Ambiente())
            {
                var tela = a.AbreTela<FormulasDeRacoesView>(Titulo);
                tela.Controle<DataGridView>("grid").SelecionaId(3);

                Dialogos.Com(() => tela.Tecla(Keys.F2), editor =>
                {
                    var itens = editor.Controle<DataGridView>("gridItens");
                    var linhas = itens.Rows.Cast<DataGridViewRow>().ToList();
                    itens.CurrentCell = itens.Rows[1].Cells["Quantidade"];
                    itens.BeginEdit(true);
                    itens.EditingControl.Text = "610";
                    // ProcessDialogKey is invoked by reflection to send Tab while the cell is
                    // still being edited, the way the keyboard path does it.
                    itens.Aciona("ProcessDialogKey", Keys.Tab);

                    // The rows are compared by reference, so this shows the grid was not rebound
                    // when Tab committed the value.
                    Assert.Equal(linhas, itens.Rows.Cast<DataGridViewRow>());
                    // Tab moves from Quantidade to the Tolerancia cell of the same row.
                    Assert.Same(itens.Rows[1].Cells["Tolerancia"], itens.CurrentCell);
                    Assert.Equal(1250m, ((FormulaDeRacaoViewModel.SumarioVM)itens.Rows[itens.RowCount - 1].DataBoundItem).Quantidade);
                    editor.Clica("btCancelar");
                });
            }
        }

        [Fact]
        public void DuploCliqueAbreAFormulaParaAlterar()
        {
            using (var a = new Ambiente())
            {
                var tela = a.AbreTela<FormulasDeRacoesView>(Titulo);
                var grid = tela.Controle<DataGridView>("grid");
                grid.SelecionaId(5);

                // A double click on column 1 of the selected row opens the editor in edit mode;
                // the visible Save button tells it apart from read-only viewing.
                Dialogos.Com(() => tela.Aciona("grid_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, grid.SelectedRows[0].Index)), editor =>
                {
                    Assert.Equal("Ração de terminação para frangos", editor.Controle<TextBox>("tbProduto").Text);
                    Assert.True(editor.Controle<Button>("btSalvar").Visible);
                    editor.Clica("btCancelar");
                });
            }
        }

        [Fact]
        public void CriaVersaoCopiandoAsTolerancias()
        {
            using (var a = new Ambiente())
            {
                var tela = a.AbreTela<FormulasDeRacoesView>(Titulo);
                var grid = tela.Controle<DataGridView>("grid");
                grid.SelecionaId(2);

                // Saving unchanged creates the next version of formula 2's product, number 4.
                Dialogos.Com(() => tela.Clica("btCriarVersao"), editor => editor.Clica("btSalvar"));

                var origem = a.Servidor.Dados.Formulas.Single(f => f.Id == 2);
                var nova = a.Servidor.Dados.Formulas.Single(f => f.IdProduto == 101 && f.Versao == 4);
                // Tolerances are compared in item order, so each one must be copied to the
                // matching item.
                Assert.Equal(origem.Itens.Select(i => i.Tolerancia), nova.Itens.Select(i => i.Tolerancia));
                Assert.Contains(2, grid.Ids());
                // The original stays in the list and the new version is appended at the end.
                Assert.Equal(nova.Id, grid.Ids().Last());
            }
        }

        [Fact]
        public void CriaVersaoNaTelaAntigaAcrescentaUmaLinha()
        {
            using (var a = new Ambiente())
            {
                // The older screen has no menu entry used here, so it is created and shown
                // directly as a child of the main window.
                var tela = new FFormulasDeRacoes { MdiParent = a.Principal };
                tela.Show();
                var grid = tela.Controle<DataGridView>("grid");
                grid.SelecionaId(2);

                Dialogos.Com(() => tela.Clica("btNovaVersao"), editor => editor.Clica("btSalvar"));

                var nova = a.Servidor.Dados.Formulas.Single(f => f.IdProduto == 101 && f.Versao == 4);
                Assert.Contains(2, grid.Ids());
                Assert.Contains(nova.Id, grid.Ids());
                Assert.Equal(a.Servidor.Dados.Formulas.Single(f => f.Id == 2).Itens.Select(i => i.Tolerancia), nova.Itens.Select(i => i.Tolerancia));
            }
        }

        [Fact]
        public void ConsultaSomenteParaLeitura()
        {
            using (var a = new Ambiente())
            {
                var tela = a.AbreTela<FormulasDeRacoesView>(Titulo);
                tela.Controle<DataGridView>("grid").SelecionaId(4);

                Dialogos.Com(() => tela.Clica("mnConsultar"), editor =>
                {
                    // In viewing mode Save is hidden, Cancel reads "Fechar", and items can neither
                    // be edited nor added.
                    Assert.False(editor.Controle<Button>("btSalvar").Visible);
                    Assert.Equal("Fechar", editor.Controle<Button>("btCancelar").Text);
                    Assert.True(editor.Controle<DataGridView>("gridItens").ReadOnly);
                    Assert.False(editor.Controle<ToolStripButton>("btIncluirItem").Enabled);
                    editor.Clica("btCancelar");
                });
            }
        }

        [Fact]
        public void ExportaAFormulaParaExcelEPdf()
        {
            using (var a = new Ambiente())
            {
                var tela = a.AbreTela<FormulasDeRacoesView>(Titulo);
                tela.Controle<DataGridView>("grid").SelecionaId(2);

                Dialogos.Com(() => tela.Clica("mnConsultar"), editor =>
                {
                    editor.Clica("btExcel");
                    editor.Clica("btPdf");
                    editor.Clica("btCancelar");
                });

                // Files are logged in the order they were opened: the spreadsheet first, then the
                // PDF.
                var abertos = a.ArquivosAbertos();
                var planilha = new XSSFWorkbook(abertos[0]).GetSheetAt(0);
                var item = a.Servidor.Dados.Formulas.Single(f => f.Id == 2).Itens[1];
                Assert.Equal("Custo Total", planilha.GetRow(3).GetCell(5).StringCellValue);
                // Data starts at row 4, so the second item, Itens[1], sits on row 5. Its total
                // cost is in column 5, compared to four decimal places.
                Assert.Equal((double)item.CustoDoIngrediente, planilha.GetRow(5).GetCell(5).NumericCellValue, 4);
                // A one-item-list formula fits on a single PDF page.
                Assert.Equal(1, new PdfReader(abertos[1]).NumberOfPages);
            }
        }

        [Fact]
        public void SalvarRecusaFormulaIncompleta()
        {
            using (var a = new Ambiente())
            {
                var tela = a.AbreTela<FormulasDeRacoesView>(Titulo);
                var antes = a.Servidor.Dados.Formulas.Count;

                Dialogos.Com(() => tela.Clica("btIncluir"), editor =>
                {
                    // 60 + 45 = 105% of corn, and no product has been chosen yet, so the first
                    // save reports both problems along with the missing ingredients, all in one
                    // message.
                    editor.Controle<TextBox>("tbPercentagemMilhoSeco").Text = "60";
                    editor.Controle<TextBox>("tbPercentagemMilhoUmido").Text = "45";
                    editor.Clica("btSalvar");
                    editor.Clica("btSelecionarProduto");
                    // Lowering the moist corn to 40 brings the total down to exactly 100%.
                    editor.Controle<TextBox>("tbPercentagemMilhoUmido").Text = "40";
                    editor.Clica("btIncluirItem");
                    // Picking the same ingredient a second time is refused with a duplicate
                    // message.
                    editor.Clica("btIncluirItem");
                    // A tolerance of 101 is over the 100% limit and is rejected with its own
                    // message.
                    editor.Controle<DataGridView>("gridItens").Digita(0, "Tolerancia", "101");
                    editor.Clica("btSalvar");
                    editor.Clica("btCancelar");
                },
                f =>
                {
                    Assert.Contains("Produto não informado!", Dialogos.Texto(f));
                    Assert.Contains("A percentagem máxima de milho é 100%!", Dialogos.Texto(f));
                    Dialogos.Mensagem("Nenhum ingrediente informado!")(f);
                },
                Dialogos.Escolhe("Selecione o produto", "Ração de postura"),
                Dialogos.Escolhe("Selecione o ingrediente", "Sal comum"),
                Dialogos.Escolhe("Selecione o ingrediente", "Sal comum"),
                Dialogos.Mensagem("O ingrediente já consta na composição da ração!"),
                Dialogos.Mensagem("Tolerância acima do limite de 100%"));

                // None of the attempts stored anything: the server holds as many formulas as
                // before.
                Assert.Equal(antes, a.Servidor.Dados.Formulas.Count);
            }
        }
    }
}
