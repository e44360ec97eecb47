// Stand-in for the Silverlight runtime and its browser host (a host program, not rebuilt): the members the client
// calls, a XAML reader for what App.xaml and MainPage.xaml hold, and the host. The host creates the App, raises
// Startup on its UI thread, runs the dispatcher (with a SynchronizationContext on that thread), turns an exception
// that escapes a dispatched call into Application.UnhandledException, prints each script handed to
// HtmlPage.Window.Eval (the browser's console) and, at the end, what the page shows, then raises Exit.
//     mono Silverlight.exe APP-TYPE SITE-ADDRESS [SECONDS]
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public abstract class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        public string Name { get; set; }

        public object FindName(string name)
        {
            object element;
            this.Names.TryGetValue(name, out element);
            return element;
        }
    }

    public sealed class ResourceDictionary : Dictionary<object, object>
    {
    }

    public sealed class StartupEventArgs : EventArgs
    {
    }

    public sealed class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool isTerminating)
        {
            this.ExceptionObject = ex;
        }

        public Exception ExceptionObject { get; set; }

        public bool Handled { get; set; }
    }

    public sealed class SilverlightHost
    {
        public Uri Source { get; internal set; }
    }

    public sealed class Deployment
    {
        private static readonly Deployment current = new Deployment();

        public static Deployment Current
        {
            get { return current; }
        }

        public Dispatcher Dispatcher { get; internal set; }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
            this.Resources = new ResourceDictionary();
            this.Host = new SilverlightHost();
        }

        public static Application Current { get; private set; }

        public ResourceDictionary Resources { get; set; }

        public UIElement RootVisual { get; set; }

        public SilverlightHost Host { get; private set; }

        public event EventHandler<StartupEventArgs> Startup;

        public event EventHandler Exit;

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// Reads "/Assembly;component/Path.xaml", embedded in that assembly as Path.xaml, into the component.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(new[] { ";component/" }, StringSplitOptions.None);
            Assembly assembly = Assembly.Load(parts[0]);
            using (Stream xaml = assembly.GetManifestResourceStream(parts[1]))
            {
                Xaml.Fill(component, XElement.Load(xaml), assembly, component as FrameworkElement);
            }
        }

        internal void RaiseStartup()
        {
            this.Startup?.Invoke(this, new StartupEventArgs());
        }

        internal void RaiseExit()
        {
            this.Exit?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseUnhandledException(ApplicationUnhandledExceptionEventArgs e)
        {
            this.UnhandledException?.Invoke(this, e);
        }
    }

    internal static class Xaml
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        internal static void Fill(object target, XElement element, Assembly assembly, FrameworkElement scope)
        {
            string name = (string)element.Attribute(X + "Name");
            if (name != null)
            {
                scope.Names[name] = target;
                ((FrameworkElement)target).Name = name;
            }
            foreach (XElement child in element.Elements())
            {
                if (child.Name.LocalName.Contains("."))
                {
                    // A property element such as Application.Resources: its items are added by their x:Key.
                    IDictionary dictionary = (IDictionary)target.GetType().GetProperty(child.Name.LocalName.Split('.')[1]).GetValue(target);
                    foreach (XElement item in child.Elements())
                    {
                        dictionary.Add((string)item.Attribute(X + "Key"), Create(item, assembly, scope));
                    }
                }
                else if (target is Panel)
                {
                    ((Panel)target).Children.Add((UIElement)Create(child, assembly, scope));
                }
                else
                {
                    ((UserControl)target).Content = (UIElement)Create(child, assembly, scope);
                }
            }
        }

        private static object Create(XElement element, Assembly assembly, FrameworkElement scope)
        {
            string ns = element.Name.NamespaceName;
            Type type = ns.StartsWith("clr-namespace:")
                ? assembly.GetType(ns.Substring(14).Split(';')[0] + "." + element.Name.LocalName, true)
                : typeof(Xaml).Assembly.GetTypes().First(t => t.IsPublic && t.Name == element.Name.LocalName);
            object instance = Activator.CreateInstance(type);
            Fill(instance, element, assembly, scope);
            return instance;
        }
    }
}

namespace System.Windows.Threading
{
    public sealed class Dispatcher
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        /// <summary>
        /// Returns nothing and only queues the action, whereas Silverlight's Dispatcher.BeginInvoke
        /// returns a DispatcherOperation for the queued call.
        /// </summary>
        public void BeginInvoke(Action a)
        {
            this.queue.Add(a);
        }

        internal void Run(DateTime until, Func<bool> done)
        {
            while (!done() && DateTime.UtcNow < until)
            {
                Action action;
                if (!this.queue.TryTake(out action, 20))
                {
                    continue;
                }
                try
                {
                    action();
                }
                catch (Exception exception)
                {
                    ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs(exception, false);
                    Application.Current.RaiseUnhandledException(e);
                    if (!e.Handled)
                    {
                        throw;
                    }
                }
            }
        }
    }

    internal sealed class DispatcherSynchronizationContext : SynchronizationContext
    {
        private readonly Dispatcher dispatcher;

        public DispatcherSynchronizationContext(Dispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            this.dispatcher.BeginInvoke(() => d(state));
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public UIElement Content { get; set; }
    }

    public class Panel : FrameworkElement
    {
        private readonly List<UIElement> children = new List<UIElement>();

        public IList<UIElement> Children
        {
            get { return this.children; }
        }
    }

    public class Grid : Panel
    {
    }

    public class ListBox : FrameworkElement
    {
        private IEnumerable itemsSource;

        public ListBox()
        {
            this.Items = new List<object>();
        }

        public List<object> Items { get; private set; }

        /// <summary>
        /// The items follow the source as it raises collection changes.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get
            {
                return this.itemsSource;
            }
            set
            {
                this.itemsSource = value;
                INotifyCollectionChanged changes = value as INotifyCollectionChanged;
                if (changes != null)
                {
                    changes.CollectionChanged += (sender, e) => this.Items = this.itemsSource.Cast<object>().ToList();
                }
                // A null value throws here from Cast, whereas Silverlight's ListBox accepts a null
                // ItemsSource and is left with no items.
                this.Items = value.Cast<object>().ToList();
            }
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        private static readonly HtmlWindow window = new HtmlWindow();

        public static HtmlWindow Window
        {
            get { return window; }
        }
    }

    public sealed class HtmlWindow
    {
        /// <summary>
        /// Only prints the script and returns null, whereas in a browser HtmlWindow.Eval runs the
        /// JavaScript and returns its result.
        /// </summary>
        public object Eval(string code)
        {
            Console.WriteLine("script: " + code);
            return null;
        }
    }
}

namespace Silverlight
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Run(Type.GetType(args[0], true), new Uri(args[1]), TimeSpan.FromSeconds(args.Length > 2 ? double.Parse(args[2], CultureInfo.InvariantCulture) : 10), () => false);
        }

        /// <summary>
        /// Runs the application on its own UI thread until the time is up or done() holds there, then prints the page.
        /// </summary>
        public static Application Run(Type appType, Uri source, TimeSpan time, Func<bool> done)
        {
            Application app = null;
            Thread ui = new Thread(() =>
            {
                Dispatcher dispatcher = new Dispatcher();
                Deployment.Current.Dispatcher = dispatcher;
                SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(dispatcher));
                app = (Application)Activator.CreateInstance(appType);
                app.Host.Source = source;
                dispatcher.BeginInvoke(app.RaiseStartup);
                dispatcher.Run(DateTime.UtcNow + time, done);
                Print(app.RootVisual);
                app.RaiseExit();
            });
            ui.Start();
            ui.Join();
            return app;
        }

        private static void Print(UIElement element)
        {
            if (element is UserControl)
            {
                Print(((UserControl)element).Content);
            }
            else if (element is Panel)
            {
                ((Panel)element).Children.ToList().ForEach(Print);
            }
            else if (element is ListBox)
            {
                ListBox list = (ListBox)element;
                Console.WriteLine(list.Name + ": " + list.Items.Count + " items");
                list.Items.ForEach(item => Console.WriteLine(list.Name + ": " + item));
            }
        }
    }
}
