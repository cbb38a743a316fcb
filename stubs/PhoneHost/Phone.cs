// Stands in for the phone: it launches the app, shows its screen as text, hands on the user's
// gestures and runs the app's life cycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace PhoneHost
{
    public class Phone
    {
        // The page that the app was on, shown again when it comes back from being tombstoned.
        private Uri pageUri;
        private bool tombstoned;

        public bool Running { get; private set; }

        public int ExitCode { get; private set; }

        private static PhoneApplicationPage Page
        {
            get { return PhoneApplicationFrame.Current.Content as PhoneApplicationPage; }
        }

        private static Pivot PagePivot
        {
            get { return Descendants(Page).OfType<Pivot>().First(); }
        }

        // A fresh launch: the app starts with nothing in State, on the manifest's first page.
        public string Launch()
        {
            Running = true;
            return Run(delegate
            {
                StartApp();
                PhoneApplicationService.Current.State.Clear();
                PhoneApplicationService.Current.RaiseLaunching();
                XDocument manifest = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Properties", "WMAppManifest.xml"));
                XElement task = manifest.Descendants(manifest.Root.Name.Namespace + "DefaultTask").Single();
                pageUri = new Uri("/" + (string)task.Attribute("NavigationPage"), UriKind.Relative);
                PhoneApplicationFrame.Current.Navigate(pageUri);
            });
        }

        // One gesture: "tap NAME", "tap NAME ROW", "swipe", "start" or "back".
        public string Gesture(string line)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string gesture = words.Length == 0 ? "" : words[0];
            if (tombstoned && gesture != "back")
            {
                return Screen();
            }
            if (gesture == "back" && tombstoned)
            {
                return Run(delegate
                {
                    tombstoned = false;
                    StartApp();
                    PhoneApplicationService.Current.RaiseActivated();
                    PhoneApplicationFrame.Current.Navigate(pageUri);
                });
            }
            if (gesture == "back")
            {
                string ended = Run(delegate
                {
                    if (Page != null)
                    {
                        Page.NavigatedFrom();
                    }
                    PhoneApplicationService.Current.RaiseClosing();
                });
                if (!Running)
                {
                    return ended;
                }
                Running = false;
                return "The app closed." + Environment.NewLine;
            }
            if (Page == null)
            {
                return Screen();
            }
            if (gesture == "start" && words.Length == 1)
            {
                // Here start always tombstones: the app's instance is dropped, and back starts it
                // anew in a fresh load context and raises Activated. On Windows Phone 7.1 the
                // phone first makes the app dormant, keeps its instance in memory, and tombstones
                // it only when memory runs short.
                return Run(delegate
                {
                    Page.NavigatedFrom();
                    PhoneApplicationService.Current.RaiseDeactivated();
                    tombstoned = true;
                });
            }
            if (gesture == "swipe" && words.Length == 1)
            {
                Pivot pivot = PagePivot;
                pivot.SelectedIndex = (pivot.SelectedIndex + 1) % pivot.Items.Count;
                return Screen();
            }
            if (gesture == "tap" && (words.Length == 2 || words.Length == 3))
            {
                return Tap(words[1], words.Length == 3 ? words[2] : null);
            }
            return "Unknown gesture: " + line + Environment.NewLine;
        }

        // A tap on the named element; with a row, a finger on that row of the named list.
        private string Tap(string name, string row)
        {
            UIElement element = Page.FindName(name) as UIElement;
            if (element == null)
            {
                return "No element named " + name + " on the page." + Environment.NewLine;
            }
            Selector list = element as Selector;
            int index = -1;
            if (row != null && (list == null || !int.TryParse(row, out index) || index < 0 || index >= list.Rows().Count))
            {
                return "No row " + row + " in " + name + "." + Environment.NewLine;
            }
            return Run(delegate
            {
                if (row != null)
                {
                    // A real ListBox raises SelectionChanged when a row is selected. This stub's
                    // Selector has no such event, so only Tap reaches the app.
                    list.SelectedIndex = index;
                }
                element.RaiseTap();
                Button button = element as Button;
                if (button != null)
                {
                    button.RaiseClick();
                }
            });
        }

        // Loads the app's assembly afresh, as in a process of its own, and creates its application.
        private static void StartApp()
        {
            AssemblyLoadContext process = new AssemblyLoadContext("Pure_Haiku");
            Assembly assembly = process.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "Pure_Haiku.dll"));
            Activator.CreateInstance(assembly.GetTypes().Single(type => type.IsSubclassOf(typeof(Application))));
        }

        // Runs the app's code for a gesture; an exception that the app leaves unhandled ends it.
        private string Run(Action gesture)
        {
            try
            {
                gesture();
            }
            catch (Exception exception)
            {
                if (exception is TargetInvocationException)
                {
                    exception = exception.InnerException;
                }
                if (!Application.Current.RaiseUnhandledException(exception))
                {
                    Running = false;
                    ExitCode = 1;
                    return "The app ended: " + exception.GetType().Name + ": " + exception.Message + Environment.NewLine;
                }
            }
            return Screen();
        }

        // The screen as text: the pivot's title, its headers with the selected one in brackets,
        // and the selected item's texts, button and list rows.
        private string Screen()
        {
            if (tombstoned)
            {
                return "The app is tombstoned: back brings it back." + Environment.NewLine;
            }
            if (Page == null)
            {
                return "No page is shown." + Environment.NewLine;
            }
            StringBuilder screen = new StringBuilder();
            Pivot pivot = PagePivot;
            screen.AppendLine(pivot.Title.ToString());
            screen.AppendLine(string.Join("  ", pivot.Items.Cast<PivotItem>().Select(item => item == pivot.SelectedItem ? "[" + item.Header + "]" : item.Header)));
            foreach (object element in Descendants(pivot.SelectedItem))
            {
                if (element is TextBlock)
                {
                    screen.AppendLine(((TextBlock)element).Text);
                }
                else if (element is Button)
                {
                    screen.AppendLine("(" + ((Button)element).Content + ")");
                }
                else if (element is ListBox)
                {
                    List<object> rows = ((ListBox)element).Rows();
                    for (int i = 0; i < rows.Count; i++)
                    {
                        screen.AppendLine(i + ": " + rows[i]);
                    }
                }
            }
            return screen.ToString();
        }

        // The elements inside an element, in the order of its XAML.
        private static IEnumerable<object> Descendants(object element)
        {
            IEnumerable children = new object[0];
            if (element is Grid)
            {
                children = ((Grid)element).Children;
            }
            else if (element is ItemsControl)
            {
                children = ((ItemsControl)element).Items;
            }
            else if (element is ContentControl)
            {
                children = new[] { ((ContentControl)element).Content };
            }
            foreach (object child in children)
            {
                yield return child;
                foreach (object descendant in Descendants(child))
                {
                    yield return descendant;
                }
            }
        }
    }
}
