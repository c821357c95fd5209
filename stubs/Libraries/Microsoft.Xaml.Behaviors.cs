// Stand-in for Microsoft.Xaml.Behaviors.Wpf, which the package registry does not serve: attached
// behaviors, and event triggers that invoke a command.
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/xaml/behaviors", "Microsoft.Xaml.Behaviors")]

namespace Microsoft.Xaml.Behaviors
{
    /// <summary>
    /// A Freezable, so that bindings on it find the DataContext of the element it is attached to.
    /// </summary>
    public abstract class Attachable : Animatable
    {
        protected internal virtual void Attach(DependencyObject associatedObject)
        {
        }

        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType())!;
    }

    public class AttachableCollection : FreezableCollection<Attachable>
    {
        public AttachableCollection(DependencyObject owner)
        {
            ((INotifyCollectionChanged)this).CollectionChanged += (s, e) =>
            {
                foreach (Attachable item in e.NewItems ?? Array.Empty<Attachable>()) item.Attach(owner);
            };
        }
    }

    public static class Interaction
    {
        static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached("ShadowBehaviors", typeof(AttachableCollection), typeof(Interaction));
        static readonly DependencyProperty TriggersProperty = DependencyProperty.RegisterAttached("ShadowTriggers", typeof(AttachableCollection), typeof(Interaction));

        public static AttachableCollection GetBehaviors(DependencyObject obj) => Get(obj, BehaviorsProperty);

        public static AttachableCollection GetTriggers(DependencyObject obj) => Get(obj, TriggersProperty);

        static AttachableCollection Get(DependencyObject obj, DependencyProperty property)
        {
            if (obj.GetValue(property) is not AttachableCollection collection)
            {
                collection = new AttachableCollection(obj);
                obj.SetValue(property, collection);
            }
            return collection;
        }
    }

    public abstract class Behavior<T> : Attachable where T : DependencyObject
    {
        protected T AssociatedObject { get; private set; } = null!;

        protected internal override void Attach(DependencyObject associatedObject)
        {
            AssociatedObject = (T)associatedObject;
            OnAttached();
        }

        protected virtual void OnAttached()
        {
        }

        /// <summary>
        /// Never called in this stub, which attaches items when they are added but never detaches
        /// them. The library calls OnDetaching when a behavior is removed.
        /// </summary>
        protected virtual void OnDetaching()
        {
        }
    }

    /// <summary>
    /// Runs its actions each time the named event of the element it is attached to is raised.
    /// </summary>
    [ContentProperty(nameof(Actions))]
    public class EventTrigger : Attachable
    {
        static readonly DependencyProperty ActionsProperty = DependencyProperty.Register(nameof(Actions), typeof(AttachableCollection), typeof(EventTrigger));

        public EventTrigger()
        {
            SetValue(ActionsProperty, new AttachableCollection(this));
        }

        public string EventName { get; set; } = "Loaded";

        public AttachableCollection Actions => (AttachableCollection)GetValue(ActionsProperty);

        protected internal override void Attach(DependencyObject associatedObject)
        {
            var ev = associatedObject.GetType().GetEvent(EventName)!;
            ev.AddEventHandler(associatedObject, Delegate.CreateDelegate(ev.EventHandlerType!, this, GetType().GetMethod(nameof(Invoke))!));
        }

        public void Invoke(object sender, EventArgs e)
        {
            // Each action is cast to InvokeCommandAction, so any other action type throws
            // InvalidCastException here; the library runs any TriggerAction.
            foreach (InvokeCommandAction action in Actions) action.Invoke();
        }
    }

    public class InvokeCommandAction : Attachable
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(InvokeCommandAction));
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(InvokeCommandAction));

        public ICommand? Command { get => (ICommand?)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        public object? CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

        public void Invoke()
        {
            if (Command?.CanExecute(CommandParameter) == true) Command.Execute(CommandParameter);
        }
    }
}
