// The start: does the Silverlight plug-in's part for App, clicking the buttons that standard input names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace SilverlightApplication1.Example {
    /// <summary>
    /// Lazy, so Run pulls each line only after the previous step and its queued dispatcher work
    /// have finished; the first step prints the grid as startup left it, and a line naming no
    /// button goes to standard error and adds no step.
    /// </summary>
    public static class Program {
        public static void Main() {
            App app = new App();
            app.Run(Inputs(app));
        }

        private static IEnumerable<Action> Inputs(App app) {
            yield return () => Print(app);
            for (string line; (line = Console.ReadLine()) != null;) {
                // The Content must equal the whole line exactly; if several buttons match, the
                // first one in Tree's depth-first order is clicked.
                Button button = Tree(app.RootVisual).OfType<Button>().FirstOrDefault(b => Equals(b.Content, line));
                if (button == null) {
                    Console.Error.WriteLine("No button reads " + line);
                } else {
                    yield return () => {
                        button.OnClick();
                        Print(app);
                    };
                }
            }
        }

        private static IEnumerable<object> Tree(object element) {
            // Descends only through Panel children and UserControl content, so a button inside any
            // other control is never found.
            IEnumerable children = element is Panel panel ? panel.Children : element is UserControl control ? new[] { control.Content } : new object[0];
            return new[] { element }.Concat(children.Cast<object>().SelectMany(Tree));
        }

        private static void Print(App app) {
            RadGridView grid = Tree(app.RootVisual).OfType<RadGridView>().FirstOrDefault();
            if (grid == null) {
                return;
            }
            List<object> rows = grid.ItemsSource.Cast<object>().ToList();
            // Headers come from the first row's type; with no rows the header line is printed
            // empty.
            PropertyInfo[] properties = rows.Count == 0 ? new PropertyInfo[0] : rows[0].GetType().GetProperties();
            Console.WriteLine(string.Join("\t", properties.Select(p => p.Name)));
            foreach (object row in rows) {
                Console.WriteLine(string.Join("\t", properties.Select(p => p.GetValue(row))));
            }
        }
    }
}
