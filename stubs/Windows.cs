// Stand-in for the Silverlight runtime's System.Windows, with a plain XAML loader: what belongs to the
// renderer (sizes, brushes, layout) is passed over.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class FrameworkElement
    {
        internal readonly List<FrameworkElement> Items = new List<FrameworkElement>();

        public string Name { get; set; }
        public Visibility Visibility { get; set; }
        public event EventHandler<RoutedEventArgs> Loaded;

        public object FindName(string name)
        {
            return this.Tree(false).FirstOrDefault(element => element.Name == name);
        }

        internal IEnumerable<FrameworkElement> Tree(bool visibleOnly)
        {
            return visibleOnly && this.Visibility == Visibility.Collapsed ? Enumerable.Empty<FrameworkElement>() : this.Items.SelectMany(item => item.Tree(visibleOnly)).Prepend(this);
        }

        internal void OnLoaded()
        {
            this.Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Application
    {
        private FrameworkElement rootVisual;

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public FrameworkElement RootVisual
        {
            get { return this.rootVisual; }
            set
            {
                this.rootVisual = value;
                // Loaded fires synchronously inside this setter for each element, root first; in
                // Silverlight, Loaded is raised later, once the tree has been added and laid out.
                foreach (var element in value.Tree(false))
                {
                    element.OnLoaded();
                }
            }
        }

        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        internal void OnStartup()
        {
            this.Startup?.Invoke(this, new StartupEventArgs());
        }

        internal void OnExit()
        {
            this.Exit?.Invoke(this, EventArgs.Empty);
        }

        internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e)
        {
            this.UnhandledException?.Invoke(this, e);
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            var parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Apply(component, component, XElement.Load(Assembly.Load(parts[0]).GetManifestResourceStream(parts[1])));
        }

        private static void Apply(object component, object target, XElement element)
        {
            foreach (var attribute in element.Attributes())
            {
                var property = target.GetType().GetProperty(attribute.Name.LocalName);
                var handler = target.GetType().GetEvent(attribute.Name.LocalName);
                // An attribute that names neither a property nor an event of the target is skipped
                // here, where Silverlight's XAML parser raises a parse error.
                if (property != null)
                {
                    var type = property.PropertyType;
                    property.SetValue(target, type.IsEnum ? Enum.Parse(type, attribute.Value) : type == typeof(Uri) ? new Uri(attribute.Value, UriKind.RelativeOrAbsolute) : Convert.ChangeType(attribute.Value, type));
                }
                else if (handler != null)
                {
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                }
            }
            foreach (var child in element.Elements().Where(child => !child.Name.LocalName.Contains('.')))
            {
                var item = (FrameworkElement)Activator.CreateInstance(typeof(Application).Assembly.GetTypes().First(type => type.Name == child.Name.LocalName));
                Apply(component, item, child);
                ((FrameworkElement)target).Items.Add(item);
            }
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class Dispatcher
    {
        internal readonly Queue<Action> Actions = new Queue<Action>();

        public void BeginInvoke(Action action)
        {
            this.Actions.Enqueue(action);
        }
    }
}
