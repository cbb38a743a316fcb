// Stands in for the phone's runtime: a tap on an element.
using System.Windows;

namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs
    {
    }
}
