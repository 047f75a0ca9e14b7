/*
 * A list view behaviour that asks for more rows when the last item scrolls into view. Attaching
 * hooks the list's item-appearing and binding-context events, and detaching unhooks them, so a
 * detached list no longer triggers loads. The behaviour copies the list's binding context onto
 * itself, so a LoadMoreCommand binding resolves against the same view model as the list.
 */
using System.Collections;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace WelveFen.RALSAVO.Behaviors
{
    /// <summary>
    /// Runs LoadMoreCommand when the last row of the list appears.
    /// </summary>
    public class InfiniteScroll : Behavior<ListView>
    {
        public static readonly BindableProperty LoadMoreCommandProperty = BindableProperty.Create(nameof(LoadMoreCommand), typeof(ICommand), typeof(InfiniteScroll), null);

        public ICommand LoadMoreCommand
        {
            get => (ICommand)GetValue(LoadMoreCommandProperty);
            set => SetValue(LoadMoreCommandProperty, value);
        }

        protected override void OnAttachedTo(ListView bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.BindingContextChanged += OnListBindingContextChanged;
            bindable.ItemAppearing += OnItemAppearing;
        }

        protected override void OnDetachingFrom(ListView bindable)
        {
            bindable.BindingContextChanged -= OnListBindingContextChanged;
            bindable.ItemAppearing -= OnItemAppearing;
            base.OnDetachingFrom(bindable);
        }

        private void OnListBindingContextChanged(object sender, System.EventArgs e)
        {
            BindingContext = ((ListView)sender).BindingContext;
        }

        private void OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            var items = ((ListView)sender).ItemsSource;
            // The appearing item is compared with the last element of ItemsSource; with items A, B
            // and C, only C appearing runs the command. A null source, an unset command, or
            // CanExecute returning false does nothing.
            if (items != null && e.Item == items.Cast<object>().LastOrDefault() && LoadMoreCommand?.CanExecute(null) == true)
                LoadMoreCommand.Execute(null);
        }
    }
}
