// Stand-in for Prism.Core, which the package registry does not serve: BindableBase, DelegateCommand,
// the container abstractions, navigation parameters and the dialog types, with the members that
// Daltevia calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Prism.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string? propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value)) return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        protected void RaisePropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

namespace Prism.Commands
{
    public class DelegateCommand<T> : ICommand
    {
        readonly Action<T> execute;
        readonly Func<T, bool>? canExecute;

        /// <summary>
        /// Null arguments are accepted here, and a null canExecute means always executable. Prism's
        /// constructors throw ArgumentNullException on a null delegate.
        /// </summary>
        public DelegateCommand(Action<T> execute, Func<T, bool>? canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler? CanExecuteChanged;

        public bool CanExecute(object? parameter) => canExecute == null || canExecute((T)parameter!);

        public void Execute(object? parameter) => execute((T)parameter!);

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    public class DelegateCommand : DelegateCommand<object?>
    {
        public DelegateCommand(Action execute, Func<bool>? canExecute = null)
            : base(_ => execute(), canExecute == null ? null : _ => canExecute())
        {
        }
    }
}

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        object Resolve(Type type, string? name = null);
    }

    public interface IContainerRegistry
    {
        IContainerRegistry Register(Type from, Type to, string? name = null);

        IContainerRegistry RegisterSingleton(Type from, Type to);

        IContainerRegistry RegisterInstance(Type type, object instance);
    }

    public static class ContainerExtensions
    {
        public static T Resolve<T>(this IContainerProvider container) => (T)container.Resolve(typeof(T));

        public static IContainerRegistry Register<T>(this IContainerRegistry registry) => registry.Register(typeof(T), typeof(T));

        public static IContainerRegistry Register<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom => registry.Register(typeof(TFrom), typeof(TTo));

        public static IContainerRegistry RegisterSingleton<T>(this IContainerRegistry registry) => registry.RegisterSingleton(typeof(T), typeof(T));

        public static IContainerRegistry RegisterSingleton<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom => registry.RegisterSingleton(typeof(TFrom), typeof(TTo));

        public static IContainerRegistry RegisterInstance<T>(this IContainerRegistry registry, T instance) where T : notnull => registry.RegisterInstance(typeof(T), instance);
    }
}

namespace Prism.Regions
{
    /// <summary>
    /// A missing key throws KeyNotFoundException here, as for any Dictionary, while Prism's
    /// parameters give null for it.
    /// </summary>
    public class NavigationParameters : Dictionary<string, object>
    {
    }

    public class NavigationContext
    {
        public NavigationContext(Uri uri, NavigationParameters? parameters)
        {
            Uri = uri;
            // Only the parameters passed in are kept; Prism's NavigationContext also adds the
            // query parameters of the Uri.
            Parameters = parameters ?? new NavigationParameters();
        }

        public Uri Uri { get; }

        public NavigationParameters Parameters { get; }
    }

    public interface INavigationAware
    {
        void OnNavigatedTo(NavigationContext navigationContext);

        bool IsNavigationTarget(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public interface IRegionNavigationJournal
    {
        bool CanGoBack { get; }

        void GoBack();
    }

    public interface IRegionNavigationService
    {
        IRegionNavigationJournal Journal { get; }

        bool CanNavigate(Uri target, NavigationParameters? navigationParameters);

        void RequestNavigate(Uri target, NavigationParameters? navigationParameters = null);
    }

    public interface IRegion
    {
        string Name { get; }

        IRegionNavigationService NavigationService { get; }
    }

    public interface IRegionManager
    {
        IDictionary<string, IRegion> Regions { get; }

        void RequestNavigate(string regionName, string target, NavigationParameters? navigationParameters = null);
    }
}

namespace Prism.Services.Dialogs
{
    public enum ButtonResult
    {
        Abort = 3,
        Cancel = 2,
        Ignore = 5,
        No = 7,
        None = 0,
        OK = 1,
        Retry = 4,
        Yes = 6
    }

    public interface IDialogParameters : IDictionary<string, object>
    {
    }

    /// <summary>
    /// As with NavigationParameters, a missing key throws here, while Prism returns null.
    /// </summary>
    public class DialogParameters : Dictionary<string, object>, IDialogParameters
    {
    }

    public interface IDialogResult
    {
        IDialogParameters Parameters { get; }

        ButtonResult Result { get; }
    }

    public class DialogResult : IDialogResult
    {
        public DialogResult(ButtonResult result = ButtonResult.None)
        {
            Result = result;
        }

        public IDialogParameters Parameters { get; } = new DialogParameters();

        public ButtonResult Result { get; }
    }

    public interface IDialogAware
    {
        string Title { get; }

        event Action<IDialogResult> RequestClose;

        bool CanCloseDialog();

        void OnDialogClosed();

        void OnDialogOpened(IDialogParameters parameters);
    }

    public interface IDialogService
    {
        /// <summary>
        /// Shows the dialog registered under the name, modally, and completes once it is closed.
        /// </summary>
        Task ShowDialogAsync(string name);
    }
}
