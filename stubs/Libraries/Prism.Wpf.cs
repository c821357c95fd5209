// Stand-in for Prism.Wpf and Prism.Unity, which the package registry does not serve: the Unity-backed
// container, PrismApplication, regions with view navigation and a journal, and the dialog service.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Prism.Ioc;
using Prism.Regions;
using Prism.Services.Dialogs;
using Unity;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Regions")]
[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Unity")]

namespace Prism.Ioc
{
    public static class NavigationRegistrationExtensions
    {
        /// <summary>
        /// Registers the view under its type name, the name that region navigation resolves.
        /// </summary>
        public static void RegisterForNavigation<TView>(this IContainerRegistry registry)
        {
            registry.Register(typeof(object), typeof(TView), typeof(TView).Name);
        }

        public static void RegisterDialog<TView>(this IContainerRegistry registry, string name)
        {
            registry.Register(typeof(object), typeof(TView), name);
        }

        public static void RegisterDialog<TView, TViewModel>(this IContainerRegistry registry, string name)
        {
            registry.RegisterDialog<TView>(name);
            DialogService.ViewModels[name] = typeof(TViewModel);
        }
    }
}

namespace Prism.Unity
{
    public class UnityContainerExtension : IContainerProvider, IContainerRegistry
    {
        public IUnityContainer Instance { get; } = new UnityContainer();

        public object Resolve(Type type, string? name = null) => Instance.Resolve(type, name);

        public IContainerRegistry Register(Type from, Type to, string? name = null)
        {
            Instance.RegisterType(from, to, name);
            return this;
        }

        public IContainerRegistry RegisterSingleton(Type from, Type to)
        {
            Instance.RegisterSingleton(from, to);
            return this;
        }

        public IContainerRegistry RegisterInstance(Type type, object instance)
        {
            Instance.RegisterInstance(type, instance);
            return this;
        }
    }

    public abstract class PrismApplication : Application
    {
        readonly UnityContainerExtension container = new();

        public IContainerProvider Container => container;

        /// <summary>
        /// Registers the region manager, the dialog service and the container, then the
        /// application's types; creates the shell as the main window and calls OnInitialized.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            container.RegisterInstance(typeof(IContainerProvider), container);
            container.RegisterSingleton(typeof(IRegionManager), typeof(RegionManager));
            container.RegisterSingleton(typeof(IDialogService), typeof(DialogService));
            RegionManager.Container = container;
            RegisterTypes(container);
            MainWindow = CreateShell();
            OnInitialized();
        }

        protected abstract Window CreateShell();

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected virtual void OnInitialized()
        {
            MainWindow.Show();
        }
    }
}

namespace Prism.Regions
{
    public class RegionManager : IRegionManager
    {
        static readonly Dictionary<string, IRegion> regions = new();

        internal static IContainerProvider Container = null!;

        /// <summary>
        /// Makes the ContentControl the host of the named region; a host made later under the same
        /// name replaces the earlier one.
        /// </summary>
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager),
            new PropertyMetadata(null, (d, e) => regions[(string)e.NewValue] = new Region((string)e.NewValue, (ContentControl)d)));

        public static string GetRegionName(DependencyObject d) => (string)d.GetValue(RegionNameProperty);

        public static void SetRegionName(DependencyObject d, string value) => d.SetValue(RegionNameProperty, value);

        public IDictionary<string, IRegion> Regions => regions;

        /// <summary>
        /// Does nothing when no view holding the region has been made yet.
        /// </summary>
        public void RequestNavigate(string regionName, string target, NavigationParameters? navigationParameters = null)
        {
            if (regions.TryGetValue(regionName, out IRegion? region)) region.NavigationService.RequestNavigate(new Uri(target, UriKind.Relative), navigationParameters);
        }
    }

    public class Region : IRegion, IRegionNavigationService, IRegionNavigationJournal
    {
        readonly ContentControl host;
        readonly List<object> views = new();
        readonly Stack<NavigationContext> back = new();
        NavigationContext? current;

        public Region(string name, ContentControl host)
        {
            Name = name;
            this.host = host;
        }

        public string Name { get; }

        public IRegionNavigationService NavigationService => this;

        public IRegionNavigationJournal Journal => this;

        public bool CanGoBack => back.Count > 0;

        public void GoBack() => Show(back.Pop());

        /// <summary>
        /// True unless the target is the page shown now.
        /// </summary>
        public bool CanNavigate(Uri target, NavigationParameters? navigationParameters) => current?.Uri.OriginalString != target.OriginalString;

        public void RequestNavigate(Uri target, NavigationParameters? navigationParameters = null)
        {
            if (current != null) back.Push(current);
            Show(new NavigationContext(target, navigationParameters));
        }

        /// <summary>
        /// Reuses a view of this region whose type name is the target, unless its view model says it
        /// is not the target; otherwise resolves the view registered under that name.
        /// </summary>
        void Show(NavigationContext context)
        {
            string name = context.Uri.OriginalString;
            AwareOf(host.Content)?.OnNavigatedFrom(context);
            object? view = views.FirstOrDefault(v => v.GetType().Name == name && AwareOf(v)?.IsNavigationTarget(context) != false);
            if (view == null)
            {
                view = RegionManager.Container.Resolve(typeof(object), name);
                views.Add(view);
            }
            host.Content = view;
            current = context;
            AwareOf(view)?.OnNavigatedTo(context);
        }

        static INavigationAware? AwareOf(object? view) => view as INavigationAware ?? (view as FrameworkElement)?.DataContext as INavigationAware;
    }
}

namespace Prism.Services.Dialogs
{
    public class DialogService : IDialogService
    {
        internal static readonly Dictionary<string, Type> ViewModels = new();

        readonly IContainerProvider container;

        public DialogService(IContainerProvider container)
        {
            this.container = container;
        }

        /// <summary>
        /// A Window view is shown as it is, any other view inside a new window. A view model that is
        /// IDialogAware gives the title, is told when the dialog opens and closes, and closes it.
        /// </summary>
        public Task ShowDialogAsync(string name)
        {
            var view = (FrameworkElement)container.Resolve(typeof(object), name);
            if (ViewModels.TryGetValue(name, out Type? viewModel)) view.DataContext = container.Resolve(viewModel);
            Window window = view as Window ?? new Window { Content = view, DataContext = view.DataContext, SizeToContent = SizeToContent.WidthAndHeight };
            if (view.DataContext is IDialogAware aware)
            {
                window.Title = aware.Title;
                aware.RequestClose += result => window.Close();
                window.Closed += (s, e) => aware.OnDialogClosed();
                aware.OnDialogOpened(new DialogParameters());
            }
            window.ShowDialog();
            return Task.CompletedTask;
        }
    }
}
