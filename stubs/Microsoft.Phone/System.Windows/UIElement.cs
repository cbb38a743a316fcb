// Stands in for the phone's runtime: the elements that a page is made of.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Portable.Xaml.Markup;

namespace System.Windows
{
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public class UIElement
    {
        public event EventHandler<GestureEventArgs> Tap;

        /// <summary>
        /// The tap reaches only this element's own handlers. Unlike the phone's routed Tap, it does
        /// not bubble up to the parents.
        /// </summary>
        internal void RaiseTap()
        {
            if (Tap != null)
            {
                Tap(this, new GestureEventArgs());
            }
        }
    }

    // Holds the names that its XAML registers, so that FindName finds them.
    [RuntimeNameProperty("Name")]
    public class FrameworkElement : UIElement, INameScope
    {
        private readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public string Name { get; set; }

        public event RoutedEventHandler Loaded;

        public object FindName(string name)
        {
            object element;
            names.TryGetValue(name, out element);
            return element;
        }

        public void RegisterName(string name, object scopedElement)
        {
            names[name] = scopedElement;
        }

        public void UnregisterName(string name)
        {
            names.Remove(name);
        }

        internal void RaiseLoaded()
        {
            if (Loaded != null)
            {
                Loaded(this, new RoutedEventArgs());
            }
        }
    }
}
