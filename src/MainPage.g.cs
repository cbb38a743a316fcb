// The code that the phone's build generates from MainPage.xaml.
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace Pure_Haiku
{
    public partial class MainPage : PhoneApplicationPage
    {
        internal Grid LayoutRoot;
        internal Pivot MainPivot;
        internal PivotItem ShowPivot;
        internal TextBlock HaikuText;
        internal TextBlock HaikuAttribution;
        internal Button GetAnother;
        internal ListBox IndexListBox;
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("/Pure_Haiku;component/MainPage.xaml", UriKind.Relative));
            LayoutRoot = (Grid)FindName("LayoutRoot");
            MainPivot = (Pivot)FindName("MainPivot");
            ShowPivot = (PivotItem)FindName("ShowPivot");
            HaikuText = (TextBlock)FindName("HaikuText");
            HaikuAttribution = (TextBlock)FindName("HaikuAttribution");
            GetAnother = (Button)FindName("GetAnother");
            IndexListBox = (ListBox)FindName("IndexListBox");
        }
    }
}
