// Stands in for the phone's runtime: the pivot, whose items are swiped through one at a time.
using System.Windows.Controls;

namespace Microsoft.Phone.Controls
{
    public class Pivot : Selector
    {
        // A pivot shows its first item.
        public Pivot()
        {
            SelectedIndex = 0;
        }

        public object Title { get; set; }
    }

    public class PivotItem : ContentControl
    {
        public object Header { get; set; }
    }
}
