// Stands in for the phone's runtime: a page, told by its frame when it is navigated to and from.
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
        protected virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        protected virtual void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        internal void NavigatedTo()
        {
            OnNavigatedTo(new NavigationEventArgs());
        }

        internal void NavigatedFrom()
        {
            OnNavigatedFrom(new NavigationEventArgs());
        }
    }
}
