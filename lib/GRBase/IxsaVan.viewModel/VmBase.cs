using System;
using System.Linq.Expressions;

namespace IxsaVan.viewModel
{
    /// <summary>
    /// Base dos view models (nome antigo da de GRBase), com a notificação por expressão.
    /// </summary>
    public abstract class VmBase : GRBase.viewModel.VmBase
    {
        /// <summary>
        /// Notifica a alteração da propriedade da expressão, como () => Propriedade.
        /// </summary>
        protected void Notify<T>(Expression<Func<T>> propriedade) => NotifyOf(propriedade);
    }
}
