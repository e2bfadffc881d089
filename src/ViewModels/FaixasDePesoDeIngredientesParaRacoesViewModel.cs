/*
 * Edits the micro, meso and macro weight ranges for feed-ration ingredients and posts them back
 * over REST. The constructor wraps each range of the given DTO in a FaixaVM whose setters write
 * straight into that DTO and revalidate the changed field. Salva revalidates every row and refuses
 * to post while any errors remain. Otherwise it sends the same DTO instance with the edits. Button
 * visibility depends on a single permission check.
 */
using System;
using System.Linq;
using DataTransfer.DTO;
using Facilities.classes;
using GRBase.viewModel;
using Presentation.Infra.Collections;
using WebserviceClients.Rest;

namespace ValdaRio.ViewModels
{
    public class FaixasDePesoDeIngredientesParaRacoesViewModel : VmBase
    {
        /// <summary>
        /// Save and cancel show only for users granted permission 1181. The close button is shown
        /// exactly when save is hidden, so one way out is always visible.
        /// </summary>
        public bool IsBotaoSalvarVisivel => Login.PodeAcessar(1181);

        public bool IsBotaoCancelarVisivel => Login.PodeAcessar(1181);

        public bool IsBotaoFecharVisivel => !IsBotaoSalvarVisivel;

        /// <summary>
        /// Built from the DTO's log, using a two-digit day, month and year and 24-hour time; null
        /// when the DTO has no log.
        /// </summary>
        public string UltimaAlteracao =>
            faixas.Log != null
                ? $"Última alteração: {faixas.Log.NomeDoUsuario} em {faixas.Log.DataEHora:dd/MM/yy} às {faixas.Log.DataEHora:HH:mm}h"
                : null;

        public ExtendedObservableCollection<FaixaVM> Faixas { get; } = new ExtendedObservableCollection<FaixaVM>();

        /// <summary>
        /// One editable row per range. Its properties read and write the wrapped FaixaDTO directly,
        /// so edits land in the DTO that Salva posts.
        /// </summary>
        public class FaixaVM : VmBase
        {
            public FaixasDePesoDeIngredientesParaRacoesDTO.FaixaDTO Faixa { get; }

            public string Nome { get; }

            public decimal PesoMinimo
            {
                get => Faixa.PesoMinimo;
                set
                {
                    // Decimal equality ignores scale, so typing 1.00 over 1.0 neither writes nor
                    // raises a change.
                    if (Equals(PesoMinimo, value)) return;
                    Faixa.PesoMinimo = value;
                    validaPesoMinimo();
                    RaisePropertyChanged();
                }
            }

            public decimal PesoMaximo
            {
                get => Faixa.PesoMaximo;
                set
                {
                    if (Equals(PesoMaximo, value)) return;
                    Faixa.PesoMaximo = value;
                    validaPesoMaximo();
                    RaisePropertyChanged();
                }
            }

            public decimal Tolerancia
            {
                get => Faixa.Tolerancia;
                set
                {
                    if (Equals(Tolerancia, value)) return;
                    Faixa.Tolerancia = value;
                    validaTolerancia();
                    RaisePropertyChanged();
                }
            }

            public FaixaVM(FaixasDePesoDeIngredientesParaRacoesDTO.FaixaDTO faixa, string nome)
            {
                Faixa = faixa;
                Nome = nome;
            }

            public void Valida()
            {
                validaPesoMinimo();
                validaPesoMaximo();
                validaTolerancia();
            }

            private void validaPesoMinimo()
            {
                RemoveErrors(nameof(PesoMinimo));

                if (Faixa.PesoMinimo < 0)
                {
                    AddError(nameof(PesoMinimo), "O peso não pode ser negativo");
                    RaiseErrorsChanged(nameof(PesoMinimo));
                }
            }

            private void validaPesoMaximo()
            {
                RemoveErrors(nameof(PesoMaximo));

                if (Faixa.PesoMaximo < 0)
                {
                    AddError(nameof(PesoMaximo), "O peso não pode ser negativo");
                    RaiseErrorsChanged(nameof(PesoMaximo));
                }
                else if (Faixa.PesoMaximo < Faixa.PesoMinimo)
                {
                    AddError(nameof(PesoMaximo), "Peso inferior ao mínimo");
                    RaiseErrorsChanged(nameof(PesoMaximo));
                }
            }

            private void validaTolerancia()
            {
                RemoveErrors(nameof(Tolerancia));

                if (Faixa.Tolerancia < 0)
                {
                    AddError(nameof(Tolerancia), "O valor não pode ser negativo");
                    RaiseErrorsChanged(nameof(Tolerancia));
                }
                else if (Faixa.Tolerancia > 100)
                {
                    AddError(nameof(Tolerancia), "Valor não pode ser superior a 100%");
                    RaiseErrorsChanged(nameof(Tolerancia));
                }
            }
        }

        private readonly GRBase.Interfaces.IViewServices viewServices = new GRBase.ViewServices();
        private readonly FaixasDePesoDeIngredientesParaRacoesDTO faixas;

        public FaixasDePesoDeIngredientesParaRacoesViewModel(FaixasDePesoDeIngredientesParaRacoesDTO faixas)
        {
            this.faixas = faixas;
            carregaFaixas();
        }

        /// <summary>
        /// Revalidates everything, posts the DTO and returns true. Any validation or REST failure
        /// is shown to the user and returns false, and the cursor is reset in every case.
        /// </summary>
        public bool Salva()
        {
            try
            {
                validaFormulario();

                if (HasErrors || Faixas.Any(f => f.HasErrors))
                {
                    // Throwing here reuses the catch block to show the message, so nothing is
                    // posted.
                    throw new Exception("O formulário contém um ou mais erros de preenchimento!");
                }

                viewServices.ShowWaitCursor();
                RestClient.Post("RacoesAPI/FaixasDePesoDeIngredientes/SalvaFaixas", faixas);
                return true;
            }
            catch (Exception e)
            {
                viewServices.ShowError(e);
                return false;
            }
            finally
            {
                viewServices.ShowDefaultCursor();
            }
        }

        /// <summary>
        /// ClearAll runs first so a reload does not duplicate rows. The add order fixes the display
        /// order: Micro, Meso, Macro.
        /// </summary>
        private void carregaFaixas()
        {
            try
            {
                Faixas.ClearAll();
                Faixas.AddItem(new FaixaVM(faixas.MicroIngredientes, "Micro"));
                Faixas.AddItem(new FaixaVM(faixas.MesoIngredientes, "Meso"));
                Faixas.AddItem(new FaixaVM(faixas.MacroIngredientes, "Macro"));
            }
            catch (Exception e)
            {
                viewServices.ShowError(e);
            }
        }

        private void validaFormulario()
        {
            // Clears the view model's own errors, inherited from VmBase, before each row
            // revalidates its three fields.
            errors.Clear();

            foreach (var faixa in Faixas)
            {
                faixa.Valida();
            }
        }
    }
}
