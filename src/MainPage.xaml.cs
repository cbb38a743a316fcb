/*
 * Fills an index list with a short opening of each haiku and shows one haiku at a time. The list
 * is built in App.Haikus order, and then either the haiku restored from suspension or a random one
 * is shown. Every way of choosing a haiku (random pick, tapping the text, tapping an index entry)
 * sets the shared App.HaikuNumber and then calls DrawHaiku, which reads that index back. The
 * selected pivot item is saved to the phone state dictionary on leaving the page and restored on
 * return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows.Input;
using Pure_Haiku.ViewModels;

namespace Pure_Haiku
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Random source for picking the next haiku
        private static Random r = new Random();

        // Constructor
        public MainPage()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(MainPage_Loaded);
        }

        void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Setup list box
            List<string> HaikuList = new List<string>();
            // Entries are added in App.Haikus order, so a list box index equals a haiku index,
            // which IndexListBox_Tap relies on.
            foreach (Haiku hk in App.Haikus)
            {
                var maxLength = 24;
                var hText = hk.Text;

                // Texts over 32 characters are cut to 24, while shorter ones are trimmed from
                // their full length. Example: 'A field of cotton - as if the moon had flowered.'
                // becomes 'A field of cotton - as i', then 'A field of cotton - as ', then 'A
                // field of cotton - as ...'.
                if (hText.Length > 32)
                {
                    hText = hText.Substring(0, maxLength);
                }

                // Drops the partial word left by the cut so the preview ends on a word boundary.
                while (!hText.EndsWith(" "))
                {
                    hText = hText.Substring(0, hText.Length - 1);
                }

                // Then strips trailing spaces and punctuation such as ' -' until the last
                // character is a letter.
                while ("ABCDEFGHIJKLMNOPQRSTUVWXYZ".IndexOf(hText.ToUpper()[hText.Length-1]) == -1)
                {
                    hText = hText.Substring(0, hText.Length - 1);
                }

                hText = hText + " ...";
                HaikuList.Add(hText);
            }
            IndexListBox.ItemsSource = HaikuList;
            // Back from being suspended, shows the haiku that Application_Activated restored.
            if (PhoneApplicationService.Current.State.ContainsKey("LastHaiku"))
            {
                DrawHaiku();
            }
            else
            {
                GetAnother_Click(this, e);
            }
        }

        private void GetAnother_Click(object sender, RoutedEventArgs e)
        {
            int prevHaiku = App.HaikuNumber;
            // Rerolls until the index differs from the shown one, so a new pick never repeats it;
            // on a fresh launch HaikuNumber is 0, so index 0 is excluded.
            while (prevHaiku == App.HaikuNumber)
            {
                // Next's upper bound is exclusive, keeping the index inside App.Haikus.
                App.HaikuNumber = r.Next(0, App.Haikus.Count);
            }
            DrawHaiku();
        }

        // Replaces Random haiku when clicked
        private void HaikuText_Tap(object sender, GestureEventArgs e)
        {
            GetAnother_Click(this, null);
        }

        private void DrawHaiku()
        {
            HaikuText.Text = App.Haikus[App.HaikuNumber].Text;
            HaikuAttribution.Text = App.Haikus[App.HaikuNumber].Attribution;
        }

        private void IndexListBox_Tap(object sender, GestureEventArgs e)
        {
            // -1 means no entry is selected.
            if (IndexListBox.SelectedIndex == -1)
                return;
            App.HaikuNumber = IndexListBox.SelectedIndex;
            DrawHaiku();
            MainPivot.SelectedItem = ShowPivot;
        }

        // How to remember pivot stuff:
        // http://stackoverflow.com/questions/4981078/how-to-keep-state-when-moving-between-pivot-items-in-windows-phone-7


        // Save state - called prior to running OnNavigatingTo
        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            IDictionary<string, object> state = PhoneApplicationService.Current.State;
            // Dictionary Add throws on an existing key, so an earlier value is removed first.
            if (state.ContainsKey("SelectedPivotIndex"))
            {
                state.Remove("SelectedPivotIndex");

            }
            state.Add("SelectedPivotIndex", this.MainPivot.SelectedIndex);

            base.OnNavigatedFrom(e);
        }

        // Restore state - called after OnNavigateFrom but prior to render
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {

            IDictionary<string, object> state = PhoneApplicationService.Current.State;
            if (state.ContainsKey("SelectedPivotIndex"))
            {
                this.MainPivot.SelectedIndex = (int)state["SelectedPivotIndex"];
                // Removed once applied, so a later return without a fresh save does not reapply
                // it.
                state.Remove("SelectedPivotIndex");
            }

            base.OnNavigatedTo(e);
        }

    }
}
