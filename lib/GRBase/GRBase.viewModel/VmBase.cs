using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace GRBase.viewModel
{
    /// <summary>
    /// Base dos view models: notificação de alterações e erros de validação por propriedade.
    /// </summary>
    [TypeDescriptionProvider(typeof(NotificacaoDeAlteracoes))]
    public abstract class VmBase : INotifyPropertyChanged, INotifyDataErrorInfo
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        protected readonly Dictionary<string, List<string>> errors = new Dictionary<string, List<string>>();

        public bool HasErrors => errors.Any(e => e.Value.Count > 0);

        public IEnumerable GetErrors(string propertyName) =>
            propertyName != null && errors.TryGetValue(propertyName, out var lista) ? lista : Enumerable.Empty<string>();

        /// <summary>
        /// Notifica a alteração de uma propriedade.
        /// </summary>
        public void Notify([CallerMemberName] string propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Notifica a alteração de todas as propriedades, uma a uma: o nome vazio faria as listas
        /// que contêm o objeto se recarregarem.
        /// </summary>
        public void NotifyAll()
        {
            foreach (var propriedade in GetType().GetProperties())
                Notify(propriedade.Name);
        }

        protected void notify(params string[] propertyNames)
        {
            foreach (var nome in propertyNames)
                Notify(nome);
        }

        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = null) => Notify(propertyName);

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null) => Notify(propertyName);

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null) => Notify(propertyName);

        /// <summary>
        /// Notifica a alteração da propriedade da expressão, como () => Propriedade.
        /// </summary>
        protected void NotifyOf<T>(Expression<Func<T>> propriedade) => Notify(((MemberExpression)propriedade.Body).Member.Name);

        protected void AddError(string propertyName, string message)
        {
            if (!errors.TryGetValue(propertyName, out var lista))
                errors[propertyName] = lista = new List<string>();
            if (!lista.Contains(message))
                lista.Add(message);
        }

        public void RemoveErrors(string propertyName) => errors.Remove(propertyName);

        protected void RaiseErrorsChanged(string propertyName) => ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
    }
}
