// Stand-in for the Silverlight plug-in and the browser, with no renderer.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Xml.Linq;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Controls")]

namespace System.Windows.Markup {
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class XmlnsDefinitionAttribute : Attribute {
        public XmlnsDefinitionAttribute(string xmlNamespace, string clrNamespace) {
            this.XmlNamespace = xmlNamespace;
            this.ClrNamespace = clrNamespace;
        }

        public string XmlNamespace { get; }
        public string ClrNamespace { get; }
    }
}

namespace System.Windows.Threading {
    public class Dispatcher {
        internal readonly Queue<Action> Queue = new Queue<Action>();

        /// <summary>
        /// This stub only queues the action and returns nothing, and the action runs when
        /// Application.Step drains the queue after the current step; Silverlight's BeginInvoke
        /// returns a DispatcherOperation and runs the work on the UI thread's message loop.
        /// </summary>
        public void BeginInvoke(Action action) {
            this.Queue.Enqueue(action);
        }
    }
}

namespace System.Windows.Browser {
    public static class HtmlPage {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow {
        public object Eval(string code) {
            // No script engine: the script goes where a browser's console would show it.
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

namespace System.Windows {
    public delegate void StartupEventHandler(object sender, StartupEventArgs e);
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class StartupEventArgs : EventArgs {
    }

    public class RoutedEventArgs : EventArgs {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs {
        public ApplicationUnhandledExceptionEventArgs(Exception exceptionObject) {
            this.ExceptionObject = exceptionObject;
        }

        public Exception ExceptionObject { get; }
        public bool Handled { get; set; }
    }

    public class Deployment {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class Application {
        public UIElement RootVisual { get; set; }
        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public event StartupEventHandler Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        // The plug-in's part: start, then run each input and what it queued on the dispatcher.
        public void Run(IEnumerable<Action> inputs) {
            this.Step(() => this.Startup?.Invoke(this, new StartupEventArgs()));
            foreach (Action input in inputs) {
                this.Step(input);
            }
            this.Exit?.Invoke(this, EventArgs.Empty);
        }

        private void Step(Action action) {
            Queue<Action> queue = Deployment.Current.Dispatcher.Queue;
            for (Action next = action; next != null; next = queue.Count > 0 ? queue.Dequeue() : null) {
                try {
                    next();
                } catch (Exception exception) {
                    ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs(exception);
                    this.UnhandledException?.Invoke(this, args);
                    if (!args.Handled) {
                        throw;
                    }
                }
            }
        }

        public static void LoadComponent(object component, Uri resourceLocator) {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            using (var stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1])) {
                Fill(component, XElement.Load(stream), component);
            }
        }

        /// <summary>
        /// An unknown element name makes First throw InvalidOperationException, where Silverlight's
        /// XAML parser raises a XamlParseException.
        /// </summary>
        private static Type FindType(XName name) {
            return AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => a.GetCustomAttributes<XmlnsDefinitionAttribute>()
                    .Where(d => d.XmlNamespace == name.NamespaceName)
                    .Select(d => a.GetType(d.ClrNamespace + "." + name.LocalName)))
                .First(t => t != null);
        }

        private static object Create(XElement element, object root) {
            return Fill(Activator.CreateInstance(FindType(element.Name)), element, root);
        }

        private static object Fill(object target, XElement element, object root) {
            Type type = target.GetType();
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration)) {
                string name = attribute.Name.LocalName, value = attribute.Value;
                if (attribute.Name.Namespace != XNamespace.None) {
                    if (name == "Name") {
                        ((FrameworkElement)root).Names[value] = target;
                    }
                } else if (name.Contains('.')) {
                    string[] parts = name.Split('.');
                    MethodInfo setter = FindType(element.GetDefaultNamespace() + parts[0]).GetMethod("Set" + parts[1]);
                    setter.Invoke(null, new[] { target, Convert(value, setter.GetParameters()[1].ParameterType) });
                } else if (type.GetEvent(name) is EventInfo e) {
                    MethodInfo handler = root.GetType().GetMethod(value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    e.AddEventHandler(target, Delegate.CreateDelegate(e.EventHandlerType, root, handler));
                } else {
                    PropertyInfo property = type.GetProperty(name);
                    property.SetValue(target, Convert(value, property.PropertyType));
                }
            }
            foreach (XElement child in element.Elements()) {
                string name = child.Name.LocalName;
                if (name.Contains('.')) {
                    foreach (XElement item in child.Elements()) {
                        ((IList)type.GetProperty(name.Split('.')[1]).GetValue(target)).Add(Create(item, root));
                    }
                } else if (target is Panel panel) {
                    panel.Children.Add((UIElement)Create(child, root));
                } else {
                    type.GetProperty("Content").SetValue(target, Create(child, root));
                }
            }
            return target;
        }

        private static object Convert(string value, Type type) {
            return type.IsAssignableFrom(typeof(string)) ? value : TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value);
        }
    }

    public class UIElement {
        internal int Row;
    }

    public class FrameworkElement : UIElement {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        public object FindName(string name) {
            return this.Names.TryGetValue(name, out object element) ? element : null;
        }
    }
}

namespace System.Windows.Controls {
    public class Control : FrameworkElement {
    }

    public class UserControl : Control {
        public UIElement Content { get; set; }
    }

    public class ContentControl : Control {
        public object Content { get; set; }
    }

    public class Button : ContentControl {
        public event RoutedEventHandler Click;

        /// <summary>
        /// Public here so callers can click; in Silverlight OnClick is protected on ButtonBase, and
        /// this one only raises Click.
        /// </summary>
        public void OnClick() {
            this.Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Panel : FrameworkElement {
        public List<UIElement> Children { get; } = new List<UIElement>();
        public object Background { get; set; }
    }

    public class Grid : Panel {
        public List<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();

        /// <summary>
        /// This stub only records the row and lays nothing out; Silverlight's Grid.SetRow sets the
        /// Grid.Row attached property that places the element.
        /// </summary>
        public static void SetRow(UIElement element, int value) {
            element.Row = value;
        }
    }

    public class RowDefinition {
        /// <summary>
        /// This stub keeps Height as the raw XAML text; in Silverlight Height is a GridLength.
        /// </summary>
        public string Height { get; set; }
    }
}
