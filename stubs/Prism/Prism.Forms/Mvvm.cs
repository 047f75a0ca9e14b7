// Stand-in for Prism's MVVM helpers (Prism.Mvvm; package not served here): BindableBase for
// property change notification, and the ViewModelLocator.AutowireViewModel attached property that
// gives a page its view model.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Prism.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Stores the value and raises PropertyChanged; false (and nothing raised) when it is unchanged.</summary>
        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        /// <summary>As above, then runs onChanged when the value changed.</summary>
        protected virtual bool SetProperty<T>(ref T storage, T value, Action onChanged, [CallerMemberName] string propertyName = null)
        {
            if (!SetProperty(ref storage, value, propertyName))
            {
                return false;
            }
            onChanged?.Invoke();
            return true;
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null) =>
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs args) => PropertyChanged?.Invoke(this, args);
    }

    public static class ViewModelLocator
    {
        /// <summary>
        /// Set to true (XAML, or navigation for the pages it creates), the element's BindingContext
        /// becomes its view model: the one registered with RegisterForNavigation, else the
        /// convention's (Ns.Views.XPage -> Ns.ViewModels.XPageViewModel, Ns.Views.XView ->
        /// Ns.ViewModels.XViewModel). No view model found: nothing changes.
        /// </summary>
        public static readonly BindableProperty AutowireViewModelProperty = BindableProperty.CreateAttached(
            "AutowireViewModel", typeof(bool), typeof(ViewModelLocator), false, propertyChanged: OnAutowireChanged);

        public static bool GetAutowireViewModel(BindableObject bindable) => (bool)bindable.GetValue(AutowireViewModelProperty);

        public static void SetAutowireViewModel(BindableObject bindable, bool value) => bindable.SetValue(AutowireViewModelProperty, value);

        static void OnAutowireChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if ((bool)newValue && bindable is Element view && Application.Current is PrismApplicationBase app)
            {
                object viewModel = app.CreateViewModel(view);
                if (viewModel != null)
                {
                    view.BindingContext = viewModel;
                }
            }
        }

        internal static Type GetConventionViewModelType(Type viewType)
        {
            string name = viewType.FullName.Replace(".Views.", ".ViewModels.");
            name += name.EndsWith("View") ? "Model" : "ViewModel";
            return viewType.Assembly.GetType(name);
        }
    }
}
