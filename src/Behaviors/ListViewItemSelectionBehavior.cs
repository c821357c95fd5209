/*
 * Forwards a ListView's selection changes to a bindable command. The handler is hooked while the
 * behavior is attached and unhooked on detach. Each change passes the event's AddedItems, an IList
 * like the one SetupViewModel's ListviewInvokedCommand takes.
 */
using Microsoft.Xaml.Behaviors;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Daltevia.Behaviors
{
    public class ListViewItemSelectionBehavior : Behavior<ListView>
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(ListViewItemSelectionBehavior), new PropertyMetadata((ICommand)null));

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.SelectionChanged += this.OnSelectionChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            this.AssociatedObject.SelectionChanged -= this.OnSelectionChanged;
        }

        private void OnSelectionChanged(object sender, global::System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // This runs on every change, including pure deselections, when AddedItems is empty;
            // with no Command bound nothing happens.
            this.Command?.Execute(e.AddedItems);
        }
    }
}
