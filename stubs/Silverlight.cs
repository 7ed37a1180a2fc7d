// Stand-in for the Silverlight plug-in and the browser around it: it loads the XAML, runs the
// dispatcher's queued work and keeps what the page sets; nothing is drawn.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        public Application() => Current = this;

        public static Application Current { get; private set; }

        public event EventHandler<StartupEventArgs> Startup;

        public event EventHandler Exit;

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public FrameworkElement RootVisual { get; set; }

        // The plug-in's part: the application starts, then its page has loaded.
        public void Run()
        {
            this.Startup?.Invoke(this, new StartupEventArgs());
            this.RootVisual.RaiseLoaded();
        }

        internal bool Report(Exception exception)
        {
            var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
            this.UnhandledException?.Invoke(this, args);
            return args.Handled;
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            var name = resourceLocator.OriginalString.Split("component/")[1];
            using var stream = component.GetType().Assembly.GetManifestResourceStream(name);
            Build(component, XElement.Load(stream), component, null);
        }

        // Builds an element into target, or into a new instance of the stand-in type of its name.
        internal static object Build(object target, XElement element, object component, object item)
        {
            target ??= Activator.CreateInstance(new[] { "System.Windows.", "System.Windows.Controls.", "Telerik.Windows.Controls." }
                .Select(space => typeof(Application).Assembly.GetType(space + element.Name.LocalName)).First(type => type != null));
            if (target is DataTemplate template)
            {
                template.Content = element.Elements().Single();
                return template;
            }

            foreach (var attribute in element.Attributes().Where(attribute => !attribute.IsNamespaceDeclaration))
            {
                var name = attribute.Name.LocalName;
                var eventInfo = target.GetType().GetEvent(name);
                var property = target.GetType().GetProperty(name);
                if (attribute.Name.Namespace != XNamespace.None)
                {
                    // x:Name registers the element; x:Class is skipped.
                    if (name == "Name")
                    {
                        ((FrameworkElement)component).Names[attribute.Value] = target;
                    }
                }
                else if (eventInfo != null)
                {
                    eventInfo.AddEventHandler(target, Delegate.CreateDelegate(eventInfo.EventHandlerType, component, attribute.Value));
                }
                else if (property != null)
                {
                    object value = attribute.Value.StartsWith("{Binding ") ? item.GetType().GetProperty(attribute.Value[9..^1]).GetValue(item) : attribute.Value;
                    property.SetValue(target, value is Uri uri && property.PropertyType == typeof(ImageSource) ? new BitmapImage(uri) : value);
                }
            }

            // A property element fills that property; any other child is the Grid's or the UserControl's.
            foreach (var child in element.Elements())
            {
                var parts = child.Name.LocalName.Split('.');
                var property = target.GetType().GetProperty(parts.Length > 1 ? parts[1] : target is Grid ? "Children" : "Content");
                foreach (var inner in parts.Length > 1 ? child.Elements() : new[] { child })
                {
                    var value = Build(null, inner, component, item);
                    if (property.GetValue(target) is IList list)
                    {
                        list.Add(value);
                    }
                    else
                    {
                        property.SetValue(target, value);
                    }
                }
            }

            return target;
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; init; }

        public bool Handled { get; set; }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new();

        public Dispatcher Dispatcher { get; } = new();
    }

    public class FrameworkElement
    {
        internal readonly Dictionary<string, object> Names = new();

        public event EventHandler<RoutedEventArgs> Loaded;

        public Dispatcher Dispatcher => Deployment.Current.Dispatcher;

        public object FindName(string name) => this.Names.GetValueOrDefault(name);

        internal void RaiseLoaded() => this.Loaded?.Invoke(this, new RoutedEventArgs());
    }

    public class DataTemplate
    {
        internal XElement Content { get; set; }

        /// <summary>
        /// Silverlight's LoadContent takes no item, and bindings there follow the DataContext
        /// later; this stub builds the content from the given item and reads each binding once.
        /// </summary>
        public object LoadContent(object item) => Application.Build(null, this.Content, null, item);
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public FrameworkElement Content { get; set; }
    }

    public class Grid : FrameworkElement
    {
        /// <summary>
        /// A plain string in this stub, where Silverlight's Background is a Brush.
        /// </summary>
        public string Background { get; set; }

        public List<FrameworkElement> Children { get; } = new();

        public List<RowDefinition> RowDefinitions { get; } = new();
    }

    public class RowDefinition
    {
        /// <summary>
        /// A string here, where Silverlight's RowDefinition.Height is a GridLength.
        /// </summary>
        public string Height { get; set; }
    }

    public class Image : FrameworkElement
    {
        public ImageSource Source { get; set; }
    }
}

namespace System.Windows.Media
{
    public abstract class ImageSource
    {
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        /// <summary>
        /// Silverlight's BitmapImage also has a parameterless constructor and a settable UriSource;
        /// this stub takes the address only through the constructor.
        /// </summary>
        public BitmapImage(Uri uriSource) => this.UriSource = uriSource;

        public Uri UriSource { get; }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly Queue<Action> work = new();

        public void BeginInvoke(Action action) => this.work.Enqueue(action);

        // The plug-in's part: runs the queued work in order, work queued meanwhile included.
        public void Run()
        {
            while (this.work.Count > 0)
            {
                try
                {
                    this.work.Dequeue()();
                }
                // What the work throws goes to the application; unless handled there, it is thrown on.
                catch (Exception exception) when (Application.Current.Report(exception))
                {
                }
            }
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new();
    }

    public class HtmlWindow
    {
        // The browser's console here is standard error.
        public object Eval(string code)
        {
            // Unlike Silverlight, which runs the script in the page and gives back its result,
            // this stub only writes the code out and the result is always null.
            Console.Error.WriteLine(code);
            return null;
        }
    }
}
