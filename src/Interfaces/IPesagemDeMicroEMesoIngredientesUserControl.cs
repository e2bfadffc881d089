/*
 * Lets a view model ask its view to pick one prescription from a list of options.
 */
using Domain.selectable;

namespace ValdaRio.Interfaces
{
    public interface IPesagemDeMicroEMesoIngredientesUserControl
    {
        SelectableItem SelecionaPrescricao(string titulo, ExtendedSelectableList opcoes);
    }
}
