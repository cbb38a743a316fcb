// Stands in for the phone's runtime: the controls that a page's XAML names.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Portable.Xaml.Markup;

namespace System.Windows.Controls
{
    [ContentProperty("Content")]
    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        internal void RaiseClick()
        {
            if (Click != null)
            {
                Click(this, new RoutedEventArgs());
            }
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    [ContentProperty("Children")]
    public class Grid : FrameworkElement
    {
        public Grid()
        {
            Children = new List<UIElement>();
        }

        public IList<UIElement> Children { get; private set; }
    }

    [ContentProperty("Items")]
    public class ItemsControl : FrameworkElement
    {
        public ItemsControl()
        {
            Items = new List<object>();
        }

        public IList Items { get; private set; }

        /// <summary>
        /// Setting ItemsSource leaves Items unchanged in this stub, while in Silverlight Items then
        /// holds the source's items. Rows is what chooses between the two here.
        /// </summary>
        public IEnumerable ItemsSource { get; set; }

        // The rows shown: ItemsSource where it is set, else Items.
        internal List<object> Rows()
        {
            return (ItemsSource ?? Items).Cast<object>().ToList();
        }
    }

    // One selection, kept as an index into the rows.
    public class Selector : ItemsControl
    {
        public Selector()
        {
            SelectedIndex = -1;
        }

        public int SelectedIndex { get; set; }

        public object SelectedItem
        {
            get { return SelectedIndex == -1 ? null : Rows()[SelectedIndex]; }
            set { SelectedIndex = Rows().IndexOf(value); }
        }
    }

    public class ListBox : Selector
    {
    }
}
