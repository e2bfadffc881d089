/*
 * View model for editing the weighing tolerance of each ingredient class held in one DTO. Each
 * ClasseVM wraps a class DTO and writes edits straight into it. The new value is checked against
 * the 0 to 100 range on every edit, and every class is checked again before saving. Salva posts
 * the whole DTO to a REST endpoint. It shows any failure and returns false.
 */
using System;
using System.Linq;
using DataTransfer.DTO;
using GRBase;
using GRBase.Interfaces;
using GRBase.viewModel;
using Presentation.Infra.Collections;
using WebserviceClients.Rest;

namespace ValdaRio.ViewModels
{
    public class ToleranciasPesagemIngredientesParaRacoesViewModel : VmBase
    {
        private readonly ToleranciasPesagemIngredientesParaRacoesDTO tolerancias;

        public bool IsBotaoSalvarVisivel => true;
        public bool IsBotaoCancelarVisivel => true;
        /// <summary>
        /// Close is the negation of Save, so while Save stays true the close button is hidden.
        /// </summary>
        public bool IsBotaoFecharVisivel => !IsBotaoSalvarVisivel;

        /// <summary>
        /// Null when the DTO has no log. Otherwise, a change at 14:07 on 5 March 2024 renders as
        /// "... em 05/03/24 às 14:07h".
        /// </summary>
        public string UltimaAlteracao => tolerancias.Log != null
            ? $"Última alteração: {tolerancias.Log.NomeDoUsuario} em {tolerancias.Log.DataEHora:dd/MM/yy} às {tolerancias.Log.DataEHora:HH:mm}h"
            : null;

        private readonly IViewServices viewServices = new ViewServices();

        public ExtendedObservableCollection<ClasseVM> Classes { get; } = new ExtendedObservableCollection<ClasseVM>();

        public ToleranciasPesagemIngredientesParaRacoesViewModel(ToleranciasPesagemIngredientesParaRacoesDTO tolerancias)
        {
            this.tolerancias = tolerancias;
            carregaClasses();
        }

        public bool Salva()
        {
            try
            {
                validaFormulario();
                // Errors on this view model and on every class both block the save. The exception
                // goes to the catch below, which shows it and returns false.
                if (HasErrors || Classes.Any(f => f.HasErrors))
                    throw new Exception("O formulário contém um ou mais erros de preenchimento!");

                viewServices.ShowWaitCursor();
                // Posts the same DTO instance that the ClasseVMs edited, so no copy-back is
                // needed. True is returned only if Post does not throw.
                RestClient.Post("RacoesAPI/ToleranciasPesagemIngredientes/SalvaTolerancias", tolerancias);
                return true;
            }
            catch (Exception e)
            {
                viewServices.ShowError(e);
                return false;
            }
            finally
            {
                // Runs on every path, including a validation failure that happens before the wait
                // cursor is shown.
                viewServices.ShowDefaultCursor();
            }
        }

        private void carregaClasses()
        {
            try
            {
                // Clearing first keeps a repeated call from duplicating entries. An exception
                // while loading is shown rather than rethrown, so the collection may stay partly
                // filled.
                Classes.ClearAll();
                foreach (var classe in tolerancias.Classes)
                    Classes.AddItem(new ClasseVM(classe));
            }
            catch (Exception e)
            {
                viewServices.ShowError(e);
            }
        }

        private void validaFormulario()
        {
            errors.Clear();
            foreach (var classe in Classes)
                classe.Valida();
        }

        public class ClasseVM : VmBase
        {
            public ToleranciasPesagemIngredientesParaRacoesDTO.ClasseDTO Classe { get; }
            public string Nome => Classe.Nome;

            public decimal Tolerancia
            {
                get => Classe.Tolerancia;
                set
                {
                    // An unchanged value skips validation and the change notification.
                    if (decimal.Equals(Tolerancia, value))
                        return;

                    Classe.Tolerancia = value;
                    validaTolerancia();
                    OnPropertyChanged(nameof(Tolerancia));
                }
            }

            public ClasseVM(ToleranciasPesagemIngredientesParaRacoesDTO.ClasseDTO classe)
            { Classe = classe; }

            public void Valida()
            {
                validaTolerancia();
            }

            private void validaTolerancia()
            {
                // The old message is removed first so a corrected value clears it. For example,
                // 150 adds the over-100 error, and a later 50 removes it. Both bounds are allowed,
                // so 0 and 100 pass.
                RemoveErrors(nameof(Tolerancia));

                if (Classe.Tolerancia < 0)
                {
                    AddError(nameof(Tolerancia), "O valor não pode ser negativo");
                    RaiseErrorsChanged(nameof(Tolerancia));
                }
                else if (Classe.Tolerancia > 100)
                {
                    AddError(nameof(Tolerancia), "Valor não pode ser superior a 100%");
                    RaiseErrorsChanged(nameof(Tolerancia));
                }
            }
        }
    }
}
