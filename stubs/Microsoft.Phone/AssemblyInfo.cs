// Stands in for the phone's runtime: what the XAML loader and the phone's stand-in need of this assembly.
using System.Runtime.CompilerServices;
using Portable.Xaml.Markup;

// The default presentation xmlns of a page's XAML.
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Controls")]

// The phone raises the events that the runtime's own internals raise on a real phone.
[assembly: InternalsVisibleTo("PhoneHost")]
