// Plain stand-in for the Silverlight plug-in runtime: only the members that this application calls,
// LoadComponent building the element tree from the application's own XAML, and the public methods
// with which a host does the plug-in's part of running the application.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public class UIElement
    {
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public object FindName(string name) => names.GetValueOrDefault(name);
    }

    public class StartupEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exceptionObject) { ExceptionObject = exceptionObject; }

        public Exception ExceptionObject { get; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class Application
    {
        static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly Dictionary<XNamespace, string> Namespaces = new Dictionary<XNamespace, string>
        {
            ["http://schemas.microsoft.com/winfx/2006/xaml/presentation"] = "System.Windows.Controls",
            ["http://schemas.telerik.com/2008/xaml/presentation"] = "Telerik.Windows.Controls",
        };

        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public UIElement RootVisual { get; set; }

        public void Start() => Run(() => Startup?.Invoke(this, new StartupEventArgs()));

        public void Stop() => Run(() => Exit?.Invoke(this, EventArgs.Empty));

        // Runs the page's code as the plug-in does: what it throws goes to UnhandledException, and goes
        // on up unless a handler set Handled; queued dispatcher work runs after the handler.
        public void Run(Action work)
        {
            try
            {
                work();
            }
            catch (Exception exception)
            {
                var e = new ApplicationUnhandledExceptionEventArgs(exception);
                UnhandledException?.Invoke(this, e);
                if (!e.Handled) throw;
            }
            finally
            {
                Deployment.Current.Dispatcher.RunQueue();
            }
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            using var stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]);
            Build(XElement.Load(stream), component, (component as UIElement)?.names);
        }

        static object Create(XElement element, Dictionary<string, object> names)
        {
            object target = Activator.CreateInstance(typeof(Application).Assembly.GetType(Namespaces[element.Name.Namespace] + "." + element.Name.LocalName));
            Build(element, target, names);
            return target;
        }

        static void Build(XElement element, object target, Dictionary<string, object> names)
        {
            Type type = target.GetType();
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                string value = attribute.Value;
                if (attribute.Name == Xaml + "Name")
                    names.Add(value, target);
                else if (attribute.Name.Namespace == XNamespace.None)
                {
                    PropertyInfo property = type.GetProperty(attribute.Name.LocalName);
                    // A binding is read here only in the form {Binding Path}, with all text
                    // between "{Binding " and the closing brace taken as the path; Silverlight's
                    // XAML parser also reads Path= and the other binding settings.
                    property.SetValue(target, value.StartsWith("{Binding ") ? new Binding(value[9..^1]) : Convert.ChangeType(value, property.PropertyType));
                }
            }
            foreach (XElement child in element.Elements())
            {
                string[] name = child.Name.LocalName.Split('.');
                if (name.Length == 2)
                    foreach (XElement item in child.Elements())
                        ((IList)type.GetProperty(name[1]).GetValue(target)).Add(Create(item, names));
                else if (type.GetProperty("Children") is PropertyInfo children)
                    ((IList)children.GetValue(target)).Add(Create(child, names));
                else
                    type.GetProperty("Content").SetValue(target, Create(child, names));
            }
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : UIElement
    {
        public UIElement Content { get; set; }
    }

    public class Grid : UIElement
    {
        public string Background { get; set; }
        public List<UIElement> Children { get; } = new List<UIElement>();
    }
}

namespace System.Windows.Data
{
    public class Binding
    {
        public Binding(string path) { Path = path; }

        public string Path { get; }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        readonly Queue<Action> queue = new Queue<Action>();

        /// <summary>
        /// BeginInvoke here returns nothing and only queues the action, which runs when
        /// Application.Run ends; Silverlight's Dispatcher returns a DispatcherOperation and runs
        /// the action later on the UI thread.
        /// </summary>
        public void BeginInvoke(Action action) => queue.Enqueue(action);

        internal void RunQueue()
        {
            while (queue.Count > 0) queue.Dequeue()();
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    // Stands in for the hosting web page: the script is shown as the page's error console would show it.
    public class HtmlWindow
    {
        /// <summary>
        /// Eval here only writes the script to standard error and returns null, whereas
        /// Silverlight's HtmlWindow.Eval runs it in the browser page and returns its result.
        /// </summary>
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}
