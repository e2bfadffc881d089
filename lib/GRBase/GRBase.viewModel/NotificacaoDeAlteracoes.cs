/*
 * Wraps the default reflection descriptor of each type it is attached to, so that every property
 * and event a binding asks for goes through the wrapper. Each property is replaced by
 * PropriedadeComEscrita, whose SetValue records the object and property being written in the
 * thread-static emEscrita, and each property without a declared "{Name}Changed" event gains an
 * EventoDeAlteracao. That event turns the binding's EventHandler into a PropertyChanged
 * subscription and skips the property marked in emEscrita. The static constructor also replaces
 * the converters of decimal and int process-wide.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace GRBase.viewModel
{
    /// <summary>
    /// Gives every property of a view model a "{Propriedade}Changed" event raised by its
    /// PropertyChanged: Mono's WinForms bindings follow only such events, not INotifyPropertyChanged.
    /// The event stays silent for the property that a binding is writing, as in .NET, so the box
    /// being typed in is not rewritten under the caret.
    /// </summary>
    internal class NotificacaoDeAlteracoes : TypeDescriptionProvider
    {
        // The view model and the property that a binding is writing, if any.
        [ThreadStatic]
        private static Tuple<object, string> emEscrita;

        // Mono's bindings read a number back through its type's converter, which refuses the group
        // separator that a "#,##0" format shows; .NET's bindings parse it with NumberStyles.Any.
        static NotificacaoDeAlteracoes()
        {
            // Runs once, on first use of this class, and changes the converter TypeDescriptor
            // returns for every decimal and int in the process, not only for view model
            // properties.
            TypeDescriptor.AddAttributes(typeof(decimal), new TypeConverterAttribute(typeof(ConversorDeDecimal)));
            TypeDescriptor.AddAttributes(typeof(int), new TypeConverterAttribute(typeof(ConversorDeInteiro)));
        }

        /// <summary>
        /// The parent is object's provider, so base.GetTypeDescriptor yields the ordinary
        /// reflection descriptor that Descritor then wraps.
        /// </summary>
        public NotificacaoDeAlteracoes() : base(TypeDescriptor.GetProvider(typeof(object)))
        {
        }

        /// <summary>
        /// A new Descritor, and with it new property and event descriptors, is built on each call.
        /// </summary>
        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance) =>
            new Descritor(base.GetTypeDescriptor(objectType, instance), objectType);

        private class Descritor : CustomTypeDescriptor
        {
            private readonly Type tipo;

            public Descritor(ICustomTypeDescriptor pai, Type tipo) : base(pai)
            {
                this.tipo = tipo;
            }

            /// <summary>
            /// Bindings reach properties through these overloads, so every property they write
            /// passes through PropriedadeComEscrita.SetValue.
            /// </summary>
            public override PropertyDescriptorCollection GetProperties() => comEscrita(base.GetProperties());

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes) => comEscrita(base.GetProperties(attributes));

            /// <summary>
            /// Every property is wrapped, read-only ones included; for those, SetValue does nothing
            /// different.
            /// </summary>
            private static PropertyDescriptorCollection comEscrita(PropertyDescriptorCollection propriedades) =>
                new PropertyDescriptorCollection(propriedades.Cast<PropertyDescriptor>().Select(p => (PropertyDescriptor)new PropriedadeComEscrita(p)).ToArray());

            public override EventDescriptorCollection GetEvents() => comAlteracoes(base.GetEvents());

            public override EventDescriptorCollection GetEvents(Attribute[] attributes) => comAlteracoes(base.GetEvents(attributes));

            /// <summary>
            /// Property names come from the wrapped GetProperties, so each one visible to a binding
            /// gets a matching event.
            /// </summary>
            private EventDescriptorCollection comAlteracoes(EventDescriptorCollection eventos)
            {
                var todos = eventos.Cast<EventDescriptor>().ToList();
                foreach (PropertyDescriptor p in GetProperties())
                {
                    // A type that already declares, for example, TotalChanged keeps its own event;
                    // only properties without one get an EventoDeAlteracao.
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
            /// <summary>
            /// Keyed by component and then by the binding's delegate, so RemoveEventHandler can
            /// find the adapter that was actually subscribed; entries go away with the component.
            /// </summary>
            private readonly ConditionalWeakTable<object, Dictionary<Delegate, PropertyChangedEventHandler>> assinaturas =
                new ConditionalWeakTable<object, Dictionary<Delegate, PropertyChangedEventHandler>>();

            public EventoDeAlteracao(string propriedade, Type tipo) : base(propriedade + "Changed", null)
            {
                this.propriedade = propriedade;
                this.tipo = tipo;
            }

            public override Type ComponentType => tipo;
            /// <summary>
            /// Bindings subscribe with a plain EventHandler; the adapter calls it with
            /// EventArgs.Empty.
            /// </summary>
            public override Type EventType => typeof(EventHandler);
            public override bool IsMulticast => true;

            public override void AddEventHandler(object component, Delegate value)
            {
                // The component must implement INotifyPropertyChanged, or the casts here and in
                // RemoveEventHandler throw.
                PropertyChangedEventHandler aviso = (s, e) =>
                {
                    // Fires for a null or empty name or for this property, unless this same object
                    // and property are being written. Example: a binding writes Nome, the setter
                    // raises "Nome" and "Total"; NomeChanged is skipped, TotalChanged fires.
                    if ((string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == propriedade) && !(emEscrita?.Item1 == s && emEscrita.Item2 == propriedade))
                        ((EventHandler)value)(s, EventArgs.Empty);
                };
                assinaturas.GetOrCreateValue(component)[value] = aviso;
                ((INotifyPropertyChanged)component).PropertyChanged += aviso;
            }

            public override void RemoveEventHandler(object component, Delegate value)
            {
                // Removing a delegate that was never added through this descriptor does nothing.
                if (assinaturas.TryGetValue(component, out var avisos) && avisos.TryGetValue(value, out var aviso))
                {
                    ((INotifyPropertyChanged)component).PropertyChanged -= aviso;
                    avisos.Remove(value);
                }
            }
        }

        // A property that marks itself while a binding writes it.
        private class PropriedadeComEscrita : PropertyDescriptor
        {
            private readonly PropertyDescriptor propriedade;

            /// <summary>
            /// The base constructor copies the name and attributes of the wrapped property.
            /// </summary>
            public PropriedadeComEscrita(PropertyDescriptor propriedade) : base(propriedade)
            {
                this.propriedade = propriedade;
            }

            public override Type ComponentType => propriedade.ComponentType;
            public override bool IsReadOnly => propriedade.IsReadOnly;
            public override Type PropertyType => propriedade.PropertyType;
            public override bool CanResetValue(object component) => propriedade.CanResetValue(component);
            public override object GetValue(object component) => propriedade.GetValue(component);
            public override void ResetValue(object component) => propriedade.ResetValue(component);
            public override bool ShouldSerializeValue(object component) => propriedade.ShouldSerializeValue(component);

            public override void SetValue(object component, object value)
            {
                // The previous mark is kept and restored in finally, so a nested write restores
                // the outer one. An exception from the setter leaves no mark behind either.
                var anterior = emEscrita;
                emEscrita = Tuple.Create(component, Name);
                try
                {
                    propriedade.SetValue(component, value);
                }
                finally
                {
                    emEscrita = anterior;
                }
            }
        }

        private class ConversorDeDecimal : DecimalConverter
        {
            /// <summary>
            /// NumberStyles.Any accepts group separators, symbols and signs. In a culture whose
            /// group separator is ".", "1.234,5" gives 1234.5; blank text falls to the base
            /// converter.
            /// </summary>
            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) =>
                value is string texto && texto.Trim().Length > 0 ? decimal.Parse(texto, NumberStyles.Any, culture ?? CultureInfo.CurrentCulture) : base.ConvertFrom(context, culture, value);
        }

        private class ConversorDeInteiro : Int32Converter
        {
            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) =>
                value is string texto && texto.Trim().Length > 0 ? int.Parse(texto, NumberStyles.Any, culture ?? CultureInfo.CurrentCulture) : base.ConvertFrom(context, culture, value);
        }
    }
}
