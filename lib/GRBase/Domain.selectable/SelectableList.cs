using System.Collections.Generic;

namespace Domain.selectable
{
    /// <summary>
    /// Lista de opções marcáveis, como os valores do filtro de uma coluna.
    /// </summary>
    public class SelectableList : List<SelectableItem>
    {
    }
}
