/*
 * Exercises screen 221 end to end through Ambiente. Most tests open it with abre, which stages a
 * period in the filter chip and applies it. They then act as a user would, through keys, clicks
 * and named event handlers, with Dialogos.Com answering the forms and messages that open. Results
 * are checked twice: on the grid rows read back by linhas, and on a.Servidor.Dados, where saves
 * and deletes land. The seeded data holds analyses 1 to 3, and linhas also returns a trailing row
 * with Id 0, so row counts are one above the number of analyses. ClassificaPelosLimitesDoTipo is
 * the exception: it builds the analysis form alone and drives its view model.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase.components;
using GRBase.generico;
using iTextSharp.text.pdf;
using NPOI.XSSF.UserModel;
using ValdaRio.Tests.Infra;
using ValdaRio.ViewModels;
using ValdaRio.Views;
using Xunit;

namespace ValdaRio.Tests
{
    /// <summary>
    /// Screen 221: corn quality analyses and their grading.
    /// </summary>
    public class AnalisesDeMilhoTests
    {
        private const string Titulo = "221 - Análises de qualidade de milho";

        // The screen with the period filter set to the seeded analyses, through the filter chip.
        private static AnalisesDeMilhoView abre(Ambiente a)
        {
            var tela = a.AbreTela<AnalisesDeMilhoView>(Titulo);
            // The chip's dialog only stages the period; the grid reloads on btAplicarFiltro below,
            // the same two steps the filter tests follow.
            Dialogos.Com(() => tela.Aciona("lbPeriodo_TextClick", tela, EventArgs.Empty), f =>
            {
                f.Controle<DateTextBox>("tbDataInicial").TextBox.Text = "01/11/2026";
                // The period reaches today, so the analyses the tests include are in it.
                f.Controle<DateTextBox>("tbDataFinal").TextBox.Text = (DateTime.Today > new DateTime(2026, 12, 31) ? DateTime.Today : new DateTime(2026, 12, 31)).ToString("dd/MM/yyyy");
                Dialogos.Botao(f, "OK");
            });
            tela.Clica("btAplicarFiltro");
            return tela;
        }

        /// <summary>
        /// Every row is cast to ItemVM, the Id 0 row included, so a row bound to another type would
        /// throw InvalidCastException here.
        /// </summary>
        private static AnalisesDeMilhoViewModel.ItemVM[] linhas(AnalisesDeMilhoView tela) =>
            tela.Controle<DataGridView>("grid").Rows.Cast<DataGridViewRow>().Select(r => (AnalisesDeMilhoViewModel.ItemVM)r.DataBoundItem).ToArray();

        private static void seleciona(AnalisesDeMilhoView tela, int id)
        {
            var grid = tela.Controle<DataGridView>("grid");
            // Clearing first keeps rows selected by earlier steps out, so a deletion asks about
            // exactly one analysis, as the confirmation texts expect; Single throws when the id is
            // absent or listed twice.
            grid.ClearSelection();
            var linha = grid.Rows.Cast<DataGridViewRow>().Single(r => ((AnalisesDeMilhoViewModel.ItemVM)r.DataBoundItem).Analise.Id == id);
            grid.CurrentCell = linha.Cells[0];
            linha.Selected = true;
        }

        private static void escolhe(LookupTextBox lookup, string texto)
        {
            // The text is followed by Down and Enter, the keys these tests use to make the lookup
            // take an entry matching that text.
            lookup.TextBox.Text = texto;
            lookup.TextBox.Pressiona(Keys.Down);
            lookup.TextBox.Pressiona(Keys.Enter);
        }

        [Fact]
        public void ListaAsAnalisesDoPeriodoComTotais()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);

                var itens = linhas(tela);
                // Analyses come in id order 1, 2, 3, and the Id 0 row comes last; its sample
                // weight of 750 is checked as the figure listed under the three analyses.
                Assert.Equal(new[] { 1, 2, 3, 0 }, itens.Select(i => i.Analise.Id));
                Assert.Equal(750m, itens.Last().PesoAmostraSuja);
                var grid = tela.Controle<DataGridView>("grid");
                Assert.Equal("Lote úmido do silo 2", grid.Rows[0].Cells["Observacoes"].FormattedValue);
                // Row 1 is analysis 2 in that order, so its grading shows as Tipo 3.
                Assert.Equal("Tipo 3", grid.Rows[1].Cells["Tipo"].FormattedValue);
            }
        }

        [Fact]
        public void IncluiUmaAnaliseQueSeClassificaAoDigitarOsPesos()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);

                Dialogos.Com(() => tela.Tecla(Keys.Insert), f =>
                {
                    // Each lookup gets a fragment of the entry's text; the weighing chosen here is
                    // what later yields IdPesagem 14 and the plate asserted below.
                    escolhe(f.Controle<LookupTextBox>("lookupPesagem"), "BAL1/204");
                    escolhe(f.Controle<LookupTextBox>("lookupEmpresa"), "Avicultura");
                    escolhe(f.Controle<LookupTextBox>("lookupFornecedor"), "Três Rios");
                    // Digita types key by key, unlike the Text assignments after it; the assert
                    // confirms the typed value reaches the box unchanged.
                    f.Controle<NumericTextBox>("tbPesoAmostraSuja").Digita("250");
                    Assert.Equal("250", f.Controle<NumericTextBox>("tbPesoAmostraSuja").Text);
                    f.Controle<NumericTextBox>("tbPesoImpurezas").Text = "2";
                    f.Controle<NumericTextBox>("tbPesoQuebrados").Text = "5";
                    f.Controle<NumericTextBox>("tbPesoArdidos").Text = "6";
                    f.Controle<NumericTextBox>("tbPercentualUmidade").Text = "13";
                    // Type and burnt percentage are checked before saving, so grading follows the
                    // weights as they change; 2,47 agrees with 6 of burnt grains over a clean
                    // sample of 243, times 100, to two places with a comma separator.
                    Assert.Equal("Tipo 3", f.Controle<Label>("lbTipo").Text);
                    Assert.Equal("2,47", f.Controle<NumericTextBox>("tbPercentualArdidos").Text);
                    f.Clica("btSalvar");
                });

                // The new analysis gets id 4, one above the three seeded ones.
                var nova = a.Servidor.Dados.AnalisesDeMilho.Single(x => x.Id == 4);
                Assert.Equal(14, nova.IdPesagem);
                Assert.Equal("STU-0D12", nova.PlacaDoVeiculo);
                Assert.Equal(2, nova.IdEmpresa);
                Assert.Equal(2, nova.IdFornecedor);
                Assert.Equal(3, nova.Tipo);
                // 243 agrees with the 250 of the dirty sample less the 2 of impurities and the 5
                // of broken grains.
                Assert.Equal(243m, nova.PesoAmostraLimpa);
                Assert.Contains(linhas(tela), i => i.Analise.Id == 4 && i.Tipo == "Tipo 3");
            }
        }

        /// <summary>
        /// Each row moves one weight across a limit with the other two at zero. The pairs 2.5 and
        /// 2.6, 12.5 and 12.6, 2.5 and 2.6, and 7.5 and 7.6 show that a weight equal to a limit
        /// keeps the lower type, while 0.1 above it moves up. Over a 250 sample, 2.5 is 1 percent.
        /// </summary>
        [Theory]
        [InlineData(2.5, 0, 0, 1)]
        [InlineData(2.6, 0, 0, 2)]
        [InlineData(3.75, 0, 0, 2)]
        [InlineData(5.1, 0, 0, 4)]
        [InlineData(0, 7.5, 0, 1)]
        [InlineData(0, 12.5, 0, 3)]
        [InlineData(0, 12.6, 0, 4)]
        [InlineData(0, 0, 2.5, 1)]
        [InlineData(0, 0, 2.6, 2)]
        [InlineData(0, 0, 7.5, 3)]
        [InlineData(0, 0, 7.6, 4)]
        public void ClassificaPelosLimitesDoTipo(decimal impurezas, decimal quebrados, decimal ardidos, int tipo)
        {
            // The form is built over an empty DTO with no Ambiente, so only the view model's
            // grading is exercised, not the server.
            using (var tela = new AnaliseDeMilhoView(new AnaliseDeMilhoDTO(), false))
            {
                var vm = tela.Controle<AnaliseDeMilhoViewModel>("viewModel");
                vm.PesoAmostraSuja = 250;
                vm.PesoImpurezas = impurezas;
                vm.PesoQuebrados = quebrados;
                // PesoCarunchados is the same 1 in every row, so only the three parameters change
                // the expected type.
                vm.PesoCarunchados = 1;
                vm.PesoArdidos = ardidos;

                Assert.Equal(tipo, vm.Tipo);
            }
        }

        [Fact]
        public void AlteraComF2EIgnoraDuploCliqueNoCabecalho()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);
                seleciona(tela, 2);

                // F2 edits the selected analysis, here 2, and the save is checked on the server's
                // data rather than on the grid.
                Dialogos.Com(() => tela.Tecla(Keys.F2), f =>
                {
                    f.Controle<NumericTextBox>("tbPercentualUmidade").Text = "15";
                    f.Clica("btSalvar");
                });
                Assert.Equal(15m, a.Servidor.Dados.AnalisesDeMilho.Single(x => x.Id == 2).PercentualUmidade);

                var grid = tela.Controle<DataGridView>("grid");
                // Row index -1 is the column header, and this call is given no form handler. The
                // next call, on row 1, which is analysis 2, opens the form with the 15 saved
                // above, shown as 15,00.
                Dialogos.Com(() => tela.Aciona("grid_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, -1)));
                Dialogos.Com(() => tela.Aciona("grid_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, 1)), f =>
                {
                    Assert.Equal("15,00", f.Controle<NumericTextBox>("tbPercentualUmidade").Text);
                    f.Clica("btCancelar");
                });
            }
        }

        [Fact]
        public void ConsultaAAnalise()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);
                seleciona(tela, 1);

                Dialogos.Com(() => tela.Clica("btConsultar"), f =>
                {
                    // Consulting opens the same form read-only: the save button is hidden and the
                    // cancel button reads Fechar.
                    Assert.False(f.Controle<Button>("btSalvar").Visible);
                    Assert.Equal("Fechar", f.Controle<Button>("btCancelar").Text);
                    Assert.Equal("BAL1/201", f.Controle<LookupTextBox>("lookupPesagem").TextBox.Text);
                    f.Clica("btCancelar");
                });
            }
        }

        [Fact]
        public void ExcluiEDevolveAPesagem()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);
                seleciona(tela, 2);

                // Dialogos.Sim answers the confirmation, whose text counts one analysis because
                // seleciona left only one row selected.
                Dialogos.Com(() => tela.Clica("btExcluir"), Dialogos.Sim("Confirma a exclusão de 1 análise(s)?"));

                Assert.DoesNotContain(a.Servidor.Dados.AnalisesDeMilho, x => x.Id == 2);
                Assert.DoesNotContain(linhas(tela), i => i.Analise.Id == 2);
                // Deleting the analysis makes its weighing, 12, appear again among the corn
                // weighings without a quality analysis, read here through the client service.
                Assert.Contains(WebserviceClients.Services.Estoques2.ListaPesagensDeMilhoSemAnaliseDeQualidade(null), p => p.Id == 12);

                // Delete while typing in the search box deletes a character, not the analysis; in
                // the grid it deletes.
                tela.Controle<TextBox>("tbLocalizar").Focus();
                tela.Tecla(Keys.Delete);
                Assert.Equal(2, a.Servidor.Dados.AnalisesDeMilho.Count);
                tela.Controle<DataGridView>("grid").Focus();
                // The grid must have focus for Delete to act on analyses; analysis 1 is then the
                // only one selected.
                seleciona(tela, 1);
                Dialogos.Com(() => tela.Tecla(Keys.Delete), Dialogos.Sim("Confirma a exclusão de 1 análise(s)?"));
                // Of the three seeded analyses only 3 remains.
                Assert.Single(a.Servidor.Dados.AnalisesDeMilho);
            }
        }

        [Fact]
        public void RecusaSalvarSemEmpresa()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);

                Dialogos.Com(() => tela.Clica("btIncluir"), f =>
                {
                    // Only the dirty sample weight is filled, so the save fails at the missing
                    // company, shown by the message Dialogos.Mensagem expects; btCancelar then
                    // closes the form.
                    f.Controle<NumericTextBox>("tbPesoAmostraSuja").Text = "250";
                    f.Clica("btSalvar");
                    f.Clica("btCancelar");
                }, Dialogos.Mensagem("Empresa não informada!"));

                // The refused save adds nothing: the count stays at the three seeded analyses.
                Assert.Equal(3, a.Servidor.Dados.AnalisesDeMilho.Count);
            }
        }

        [Fact]
        public void FiltraPorFornecedorETipo()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);
                var menu = tela.Controle<ContextMenuStrip>("mnFiltros");

                // Each filter menu item opens a check list that marca answers; the filters stay
                // staged until btAplicarFiltro.
                Dialogos.Com(() => tela.Aciona("mnFiltros_ItemClicked", menu, new ToolStripItemClickedEventArgs(tela.Controle<ToolStripMenuItem>("miFornecedores"))),
                    marca("Cerealista Santa Clara"));
                Dialogos.Com(() => tela.Aciona("mnFiltros_ItemClicked", menu, new ToolStripItemClickedEventArgs(tela.Controle<ToolStripMenuItem>("miTipos"))),
                    marca("Tipo 2"));
                tela.Clica("btAplicarFiltro");

                // Supplier and type filters combine. The text search below finds analyses 1 and 3
                // for Santa Clara, and of those only 3 is Tipo 2; the Id 0 row stays.
                Assert.Equal(new[] { 3, 0 }, linhas(tela).Select(i => i.Analise.Id));
                var vm = tela.Controle<AnalisesDeMilhoViewModel>("viewModel");
                Assert.Equal("Cerealista Santa Clara", vm.NomesDosFornecedores);
                // Once the filter is applied, its buttons are hidden again.
                Assert.False(vm.IsBotoesDoFiltroVisiveis);
            }
        }

        [Fact]
        public void CancelaUmFiltroAindaNaoAplicado()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);
                var vm = tela.Controle<AnalisesDeMilhoViewModel>("viewModel");

                Dialogos.Com(() => tela.Aciona("mnFiltros_ItemClicked", tela.Controle<ContextMenuStrip>("mnFiltros"), new ToolStripItemClickedEventArgs(tela.Controle<ToolStripMenuItem>("miTipos"))),
                    marca("Tipo 1"));
                // Choosing a type only stages the filter and shows its buttons.
                Assert.True(vm.IsFiltrarTipos);
                Assert.True(vm.IsBotoesDoFiltroVisiveis);

                tela.Clica("btCancelarFiltro");

                Assert.False(vm.IsFiltrarTipos);
                // Cancelling drops the staged type filter, and the grid keeps all three analyses
                // plus the Id 0 row.
                Assert.Equal(4, linhas(tela).Length);
            }
        }

        private static Action<Form> marca(string opcao) => f =>
        {
            var lista = f.Controle<CheckedListBox>("lista");
            // Every item is set, not only the match, so options checked before are cleared and
            // only the one whose text equals opcao stays checked; if none matches, all are left
            // unchecked.
            for (var i = 0; i < lista.Items.Count; i++)
                lista.SetItemChecked(i, lista.Items[i].ToString() == opcao);
            Dialogos.Botao(f, "OK");
        };

        [Fact]
        public void LocalizaPeloTexto()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);

                // Setting the search text on the view model filters at once, with no apply step.
                tela.Controle<AnalisesDeMilhoViewModel>("viewModel").TextoParaBusca = "Santa Clara";

                Assert.Equal(new[] { 1, 3, 0 }, linhas(tela).Select(i => i.Analise.Id));
            }
        }

        [Fact]
        public void OrdenaPeloCabecalho()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);
                var grid = tela.Controle<DataGridView>("grid");

                // A left click on the Tipo header, row index -1, sorts by that column.
                tela.Aciona("grid_ColumnHeaderMouseClick", grid, new DataGridViewCellMouseEventArgs(grid.Columns["Tipo"].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));

                // The sort puts analysis 2, shown as Tipo 3 in the first test, after 1 and 3, and
                // leaves the Id 0 row last.
                Assert.Equal(new[] { 1, 3, 2, 0 }, linhas(tela).Select(i => i.Analise.Id));
            }
        }

        [Fact]
        public void EscondeUmaColunaEGuardaAEscolha()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);

                Dialogos.Com(() => tela.Clica("btSelecionarColunas"), f =>
                {
                    var lista = f.Controle<CheckedListBox>("lista");
                    // IndexOf looks the column up by its name; a name absent from the list gives
                    // -1, and SetItemChecked would then throw.
                    lista.SetItemChecked(lista.Items.IndexOf("Observacoes"), false);
                    Dialogos.Botao(f, "OK");
                });
                Assert.False(tela.Controle<DataGridView>("grid").Columns["Observacoes"].Visible);

                // Reopening the screen shows the choice is kept beyond the form. Tipo stays
                // visible, so only the unchecked column is hidden.
                tela = a.ReabreTela(tela, Titulo);
                Assert.False(tela.Controle<DataGridView>("grid").Columns["Observacoes"].Visible);
                Assert.True(tela.Controle<DataGridView>("grid").Columns["Tipo"].Visible);
            }
        }

        [Fact]
        public void AtualizaComF5()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);
                // Written straight to the server's data, bypassing the screen; its date falls
                // inside the period abre sets, so the refresh can list it.
                a.Servidor.Dados.AnalisesDeMilho.Add(new AnaliseDeMilhoDTO { Id = 9, IdEmpresa = 1, DataEHora = new DateTime(2026, 12, 10, 9, 0, 0) });

                tela.Tecla(Keys.F5);

                Assert.Contains(linhas(tela), i => i.Analise.Id == 9);
            }
        }

        [Fact]
        public void ExportaParaExcelEPdf()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);

                tela.Clica("mnExportarParaExcel");
                // Excel is exported directly, while the PDF export first shows a dialog that is
                // confirmed with OK. The test reads opened file 0 as the workbook and 1 as the
                // PDF.
                Dialogos.Com(() => tela.Clica("pdfToolStripMenuItem"), f => Dialogos.Botao(f, "OK"));

                var abertos = a.ArquivosAbertos();
                // NPOI counts rows and cells from zero, so this reads the sixth cell of the fifth
                // row of the first sheet.
                Assert.Equal("Cerealista Santa Clara", new XSSFWorkbook(abertos[0]).GetSheetAt(0).GetRow(4).GetCell(5).StringCellValue);
                Assert.Equal(1, new PdfReader(abertos[1]).NumberOfPages);
            }
        }
    }
}
