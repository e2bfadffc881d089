using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace GRBase.viewModel
{
    /// <summary>
    /// Gives every property of a view model a "{Propriedade}Changed" event raised by its
    /// PropertyChanged: Mono's WinForms bindings follow only such events, not INotifyPropertyChanged.
    /// </summary>
    internal class NotificacaoDeAlteracoes : TypeDescriptionProvider
    {
        public NotificacaoDeAlteracoes() : base(TypeDescriptor.GetProvider(typeof(object)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance) =>
            new Descritor(base.GetTypeDescriptor(objectType, instance), objectType);

        private class Descritor : CustomTypeDescriptor
        {
            private readonly Type tipo;

            public Descritor(ICustomTypeDescriptor pai, Type tipo) : base(pai)
            {
                this.tipo = tipo;
            }

            public override EventDescriptorCollection GetEvents() => comAlteracoes(base.GetEvents());

            public override EventDescriptorCollection GetEvents(Attribute[] attributes) => comAlteracoes(base.GetEvents(attributes));

            private EventDescriptorCollection comAlteracoes(EventDescriptorCollection eventos)
            {
                var todos = eventos.Cast<EventDescriptor>().ToList();
                foreach (PropertyDescriptor p in GetProperties())
                {
                    if (todos.All(e => e.Name != p.Name + "Changed"))
                        todos.Add(new EventoDeAlteracao(p.Name, tipo));
                }
                return new EventDescriptorCollection(todos.ToArray());
            }
        }

        private class EventoDeAlteracao : EventDescriptor
        {
            private readonly string propriedade;
            private readonly Type tipo;
            private readonly ConditionalWeakTable<object, Dictionary<Delegate, PropertyChangedEventHandler>> assinaturas =
                new ConditionalWeakTable<object, Dictionary<Delegate, PropertyChangedEventHandler>>();

            public EventoDeAlteracao(string propriedade, Type tipo) : base(propriedade + "Changed", null)
            {
                this.propriedade = propriedade;
                this.tipo = tipo;
            }

            public override Type ComponentType => tipo;
            public override Type EventType => typeof(EventHandler);
            public override bool IsMulticast => true;

            public override void AddEventHandler(object component, Delegate value)
            {
                PropertyChangedEventHandler aviso = (s, e) =>
                {
                    if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == propriedade)
                        ((EventHandler)value)(s, EventArgs.Empty);
                };
                assinaturas.GetOrCreateValue(component)[value] = aviso;
                ((INotifyPropertyChanged)component).PropertyChanged += aviso;
            }

            public override void RemoveEventHandler(object component, Delegate value)
            {
                if (assinaturas.TryGetValue(component, out var avisos) && avisos.TryGetValue(value, out var aviso))
                {
                    ((INotifyPropertyChanged)component).PropertyChanged -= aviso;
                    avisos.Remove(value);
                }
            }
        }
    }
}
