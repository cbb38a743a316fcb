// Stands in for the phone's runtime: the frame that shows the application's pages.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationFrame : ContentControl
    {
        private static readonly XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";

        // The phone navigates the frame that the application made.
        public PhoneApplicationFrame()
        {
            Current = this;
        }

        internal static PhoneApplicationFrame Current { get; private set; }

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        // Shows the page whose XAML lies at the Uri, made from the class that its x:Class names.
        public bool Navigate(Uri source)
        {
            PhoneApplicationPage page;
            try
            {
                string pageClass = (string)XDocument.Load(Application.OpenXaml(source)).Root.Attribute(x + "Class");
                page = (PhoneApplicationPage)Activator.CreateInstance(Application.Current.GetType().Assembly.GetType(pageClass, true));
            }
            catch (Exception exception)
            {
                if (NavigationFailed != null)
                {
                    NavigationFailed(this, new NavigationFailedEventArgs(exception));
                }
                return false;
            }
            PhoneApplicationPage left = Content as PhoneApplicationPage;
            if (left != null)
            {
                left.NavigatedFrom();
            }
            Content = page;
            page.NavigatedTo();
            if (Navigated != null)
            {
                Navigated(this, new NavigationEventArgs());
            }
            // The page is now on screen.
            page.RaiseLoaded();
            return true;
        }
    }
}
