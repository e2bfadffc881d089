/*
 * Builds the feed consumption grid for a period of at most 30 days. Atualiza fetches per-centre
 * daily quantities for the period, groups the centres by group name, and emits for each group a
 * summary row followed by its centres, each ordered by name. Each row is a GrupoClass that
 * evaluates its day function once per column into a fixed 30-slot array. The period starts from
 * the user's stored preferences (the last 30 days by default), and EditaPeriodo writes them back.
 * Actions that open other dialogs reload the grid when the dialog reports a change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using Facilities.classes;
using GRBase.viewModel;
using Infra.Type;
using ValdaRio.Interfaces;
using WebserviceClients.Rest;

namespace ValdaRio.ViewModels
{
    /// <summary>
    /// View model of the feed consumption grid: per group of cost centres (bold) and per cost
    /// centre, the kilos consumed each day of a period of up to 30 days, and their total.
    /// </summary>
    public class ConsumoDeRacoesViewModel : VmBase
    {
        /// <summary>
        /// Sets both the length of every row's array and the column cap; the grid binds to
        /// Quantidade01 through Quantidade30, which match this value.
        /// </summary>
        private const int maximoDeDias = 30;

        private readonly IConsumoDeRacoesView view;
        private readonly BasicPeriodoDTO periodo = new BasicPeriodoDTO();

        public ExtendedBindingList<GrupoClass> Detalhes { get; } = new ExtendedBindingList<GrupoClass>();

        public string DescricaoDoPeriodo => periodo.Descricao;

        /// <summary>
        /// Checked again inside IncluiConsumo, so the command does nothing without the access right
        /// even when it is invoked.
        /// </summary>
        public bool IsInclusaoHabilitada => Login.PodeAcessar(1210);

        /// <summary>
        /// The days of the period, one grid column each.
        /// </summary>
        public int NumeroDeColunas => Math.Min((periodo.DataFinal - periodo.DataInicial).Days + 1, maximoDeDias);

        public ConsumoDeRacoesViewModel(IConsumoDeRacoesView view)
        {
            this.view = view;
            // The default start is 29 days before today, so with the default end of today the
            // period spans exactly 30 days.
            periodo.DataInicial = Login.GetPreferenciaAsDateTime("ConsumoDeRacoesDataInicial", DateTime.Today.AddDays(1 - maximoDeDias));
            periodo.DataFinal = Login.GetPreferenciaAsDateTime("ConsumoDeRacoesDataFinal", DateTime.Today);
            Atualiza();
        }

        /// <summary>
        /// Header of the i-th day of the period.
        /// </summary>
        public string Cabecalho(int i) => periodo.DataInicial.AddDays(i).ToString("dd/MM");

        public void EditaPeriodo()
        {
            try
            {
                // The dialog edits a clone, so cancelling it leaves the period untouched.
                var novo = periodo.Clone();
                if (!view.EditaPeriodo(novo, maximoDeDias - 1))
                    return;
                BasicPeriodoDTO.Copy(novo, periodo);
                // The preferences are saved before the reload, so the new period persists even if
                // the reload fails.
                Login.SetPreferencia("ConsumoDeRacoesDataInicial", periodo.DataInicial);
                Login.SetPreferencia("ConsumoDeRacoesDataFinal", periodo.DataFinal);
                notify(nameof(DescricaoDoPeriodo));
                Atualiza();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void IncluiConsumo()
        {
            try
            {
                if (!IsInclusaoHabilitada)
                    return;
                // A new entry defaults to today; the grid shows it after the reload only if today
                // lies inside the period.
                var consumo = new ConsumoDeRacaoDTO { DataDeReferencia = DateTime.Today };
                if (view.EditaConsumo(consumo, false))
                    Atualiza();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        /// <summary>
        /// Opens the entries of the row's cost centre on its last day with consumption in the
        /// period (the period's last day when it has none); group rows have no entries.
        /// </summary>
        public void ConsultaLancamentos(int indiceDaLinha)
        {
            try
            {
                var linha = Detalhes.ElementAtOrDefault(indiceDaLinha);
                // Group rows have no centre Id and an out-of-range index gives null; both stop
                // here.
                if (linha?.IdCentroDeCusto == null)
                    return;
                // LastOrDefault yields 0 when no day has consumption, so the next line checks day
                // 0 again to tell that case apart from real consumption on the first day.
                var dia = Enumerable.Range(0, NumeroDeColunas).LastOrDefault(i => linha.Quantidade(i) > 0);
                var data = linha.Quantidade(dia) > 0 ? periodo.DataInicial.AddDays(dia) : periodo.DataFinal;
                if (view.ConsultaLancamentos(linha.IdCentroDeCusto.Value, data))
                    Atualiza();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void Atualiza()
        {
            try
            {
                view.showWaitCursor();
                var consumo = RestClient.Get<ConsumoDeRacoesDTO>("RacoesAPI/ConsumoDeRacoes", periodo.DataInicial, periodo.DataFinal);
                var linhas = new List<GrupoClass>();
                foreach (var grupo in consumo.Centros.GroupBy(c => c.NomeDoGrupo).OrderBy(g => g.Key))
                {
                    // Each centre's day function adds up its entries whose date, time ignored,
                    // equals the period start plus the column index, so several entries on one day
                    // are summed.
                    var centros = grupo.OrderBy(c => c.Nome).Select(c => new GrupoClass(c.Nome, c.IdCentroDeCusto, dia => c.Dias.Where(d => d.Data.Date == periodo.DataInicial.AddDays(dia)).Sum(d => d.Quantidade))).ToList();
                    // The group row sums its centres' computed columns, counting blank days as 0,
                    // and is added before them so it heads its block.
                    linhas.Add(new GrupoClass(grupo.Key, null, dia => centros.Sum(c => c.Quantidade(dia) ?? 0)));
                    linhas.AddRange(centros);
                }
                Detalhes.Replace(linhas);
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// A row of the grid: a group of cost centres (IsGrupo) or one cost centre, with its kilos
        /// per day (blank when nothing was consumed) and their total.
        /// </summary>
        public class GrupoClass
        {
            /// <summary>
            /// Always maximoDeDias slots, whatever the length of the period.
            /// </summary>
            private readonly decimal?[] quantidades = new decimal?[maximoDeDias];

            public GrupoClass(string nome, int? idCentroDeCusto, Func<int, decimal> quantidadeDoDia)
            {
                Nome = nome;
                IdCentroDeCusto = idCentroDeCusto;
                for (var i = 0; i < maximoDeDias; i++)
                {
                    var q = quantidadeDoDia(i);
                    // Zero is stored as null so that the grid shows an empty cell instead of 0.
                    quantidades[i] = q == 0 ? (decimal?)null : q;
                }
            }

            public string Nome { get; }
            public int? IdCentroDeCusto { get; }
            public bool IsGrupo => IdCentroDeCusto == null;
            /// <summary>
            /// Sum over decimal? skips nulls, so a row with every day blank totals 0, not null.
            /// </summary>
            public decimal? QuantidadeAcumulada => quantidades.Sum();

            /// <summary>
            /// Throws for a day outside 0 to 29.
            /// </summary>
            public decimal? Quantidade(int dia) => quantidades[dia];

            /// <summary>
            /// One fixed property per grid column for binding; QuantidadeNN is day NN - 1 of the
            /// period.
            /// </summary>
            public decimal? Quantidade01 => quantidades[0];
            public decimal? Quantidade02 => quantidades[1];
            public decimal? Quantidade03 => quantidades[2];
            public decimal? Quantidade04 => quantidades[3];
            public decimal? Quantidade05 => quantidades[4];
            public decimal? Quantidade06 => quantidades[5];
            public decimal? Quantidade07 => quantidades[6];
            public decimal? Quantidade08 => quantidades[7];
            public decimal? Quantidade09 => quantidades[8];
            public decimal? Quantidade10 => quantidades[9];
            public decimal? Quantidade11 => quantidades[10];
            public decimal? Quantidade12 => quantidades[11];
            public decimal? Quantidade13 => quantidades[12];
            public decimal? Quantidade14 => quantidades[13];
            public decimal? Quantidade15 => quantidades[14];
            public decimal? Quantidade16 => quantidades[15];
            public decimal? Quantidade17 => quantidades[16];
            public decimal? Quantidade18 => quantidades[17];
            public decimal? Quantidade19 => quantidades[18];
            public decimal? Quantidade20 => quantidades[19];
            public decimal? Quantidade21 => quantidades[20];
            public decimal? Quantidade22 => quantidades[21];
            public decimal? Quantidade23 => quantidades[22];
            public decimal? Quantidade24 => quantidades[23];
            public decimal? Quantidade25 => quantidades[24];
            public decimal? Quantidade26 => quantidades[25];
            public decimal? Quantidade27 => quantidades[26];
            public decimal? Quantidade28 => quantidades[27];
            public decimal? Quantidade29 => quantidades[28];
            public decimal? Quantidade30 => quantidades[29];
        }
    }
}
