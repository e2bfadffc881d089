/*
 * A node of a WPF tree: Nodes, Parent and Nivel place it in the hierarchy, and Dados and Texto
 * carry what it shows. Only IsExpanded and IsSelected raise change notification through VmBase's
 * notify. Changing any other property after binding does not update the view.
 */
using System.Collections.ObjectModel;
using GRBase.viewModel;

namespace Presentation.Infra.Tree
{
    /// <summary>
    /// Nó de uma árvore de WPF, com os dados que representa e os seus filhos.
    /// </summary>
    public class TreeItem : VmBase
    {
        private bool isExpanded;
        private bool isSelected;

        public ObservableCollection<TreeItem> Nodes { get; set; }
        public TreeItem Parent { get; set; }
        public int Nivel { get; set; }
        public object Dados { get; set; }
        public string Texto { get; set; }
        public string FontSize { get; set; }

        public bool IsExpanded
        {
            get => isExpanded;
            set
            {
                // Notifies only on a real change, so setting true twice raises one notification.
                if (isExpanded == value)
                    return;
                isExpanded = value;
                notify(nameof(IsExpanded));
            }
        }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                if (isSelected == value)
                    return;
                isSelected = value;
                notify(nameof(IsSelected));
            }
        }
    }
}
