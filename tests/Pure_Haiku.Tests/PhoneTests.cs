/*
 * Drives the app through the PhoneHost Phone as a user would, reading the text screen that each
 * gesture returns and checking it against Haiku.GetData. Each test launches afresh and then taps,
 * swipes, or presses start and back. Together they cover the poem page, the index pivot item,
 * tombstoning with its saved State keys, closing, an unhandled exception and a failed navigation.
 * Screen lines are read by position: 0 is the pivot title, 1 the headers, and the rest the
 * selected item's contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using PhoneHost;
using Pure_Haiku.ViewModels;
using Xunit;

namespace Pure_Haiku.Tests
{
    // One class, so that the tests, which share the phone's State, run one after another.
    public class PhoneTests
    {
        /// <summary>
        /// xUnit builds a new PhoneTests for each test, so each test has its own Phone and list.
        /// Only static values such as the State dictionary and Application.Current carry over from
        /// one test to the next.
        /// </summary>
        private readonly List<Haiku> haikus = Haiku.GetData();
        private readonly Phone phone = new Phone();

        private static string[] Lines(string screen)
        {
            // Empty lines are dropped, so an empty TextBlock would shift the index of every later
            // line.
            return screen.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void LaunchShowsAPoemWithItsAttribution()
        {
            string[] screen = Lines(phone.Launch());
            Assert.Equal(new[] { "PURE HAIKU", "[haiku]  index" }, screen.Take(2));
            // Single fails the test when the shown text matches no poem, or more than one.
            Assert.Equal(haikus.Single(haiku => haiku.Text == screen[2]).Attribution, screen[3]);
            Assert.Equal("(Another)", screen[4]);
        }

        [Fact]
        public void AnotherAndTappingThePoemEachShowADifferentPoem()
        {
            string shown = Lines(phone.Launch())[2];
            foreach (string gesture in new[] { "tap GetAnother", "tap HaikuText", "tap GetAnother", "tap HaikuText", "tap GetAnother" })
            {
                string next = Lines(phone.Gesture(gesture))[2];
                Assert.NotEqual(shown, next);
                shown = next;
            }
        }

        [Fact]
        public void TheIndexHasOneRowAPoemCutAtAWord()
        {
            phone.Launch();
            // Skip(2) drops the title and the headers. After one swipe the index item is selected,
            // so what remains is one line per ListBox row.
            string[] rows = Lines(phone.Gesture("swipe")).Skip(2).ToArray();
            Assert.Equal(haikus.Count, rows.Length);
            Assert.Equal("2: A field of cotton - as ...", rows[2]);
            for (int i = 0; i < rows.Length; i++)
            {
                // For example, "2: A field of cotton - as ..." loses its three-character prefix
                // "2: " and then " ...". That leaves "A field of cotton - as", which must begin
                // poem 2, whose next character is a space.
                string row = rows[i].Substring((i + ": ").Length);
                Assert.EndsWith(" ...", row);
                string start = row.Substring(0, row.Length - " ...".Length);
                Assert.StartsWith(start, haikus[i].Text);
                // Indexing the poem's Text at start.Length also fails the test when the cut is the
                // whole poem, so every row must be strictly shorter than its poem.
                Assert.False(char.IsLetter(haikus[i].Text[start.Length]), row);
            }
        }

        [Fact]
        public void TappingARowShowsThatPoemAndATapOnNoRowIsIgnored()
        {
            string launched = phone.Launch();
            // A tap on the list with no row selects nothing, so the screen is the same as at
            // launch.
            Assert.Equal(launched, phone.Gesture("tap IndexListBox"));
            phone.Gesture("swipe");
            string[] screen = Lines(phone.Gesture("tap IndexListBox 2"));
            // Tapping a row moves the pivot back to the haiku item and shows that poem with its
            // attribution.
            Assert.Equal(new[] { "PURE HAIKU", "[haiku]  index", "A field of cotton - as if the moon had flowered.", "Basho", "(Another)" }, screen);
        }

        [Fact]
        public void StartThenBackRestoresThePivotItemAndThePoemFromState()
        {
            string poem = Lines(phone.Launch())[2];
            phone.Gesture("swipe");
            phone.Gesture("start");
            IDictionary<string, object> state = PhoneApplicationService.Current.State;
            // After one swipe the app has saved the pivot's index as a boxed int, 1, and the shown
            // poem as its index into GetData's list.
            Assert.Equal(1, state["SelectedPivotIndex"]);
            int lastHaiku = (int)state["LastHaiku"];
            Assert.Equal(poem, haikus[lastHaiku].Text);

            // Back starts the app anew, and it restores the index item. With two items, a swipe
            // wraps to (1 + 1) % 2 = 0, the haiku item, which must show the same poem.
            Assert.Equal("haiku  [index]", Lines(phone.Gesture("back"))[1]);
            Assert.Equal(poem, Lines(phone.Gesture("swipe"))[2]);
        }

        [Fact]
        public void BackClosesTheApp()
        {
            phone.Launch();
            // Back with no tombstone raises Closing and stops the phone without an exit code.
            Assert.Equal("The app closed." + Environment.NewLine, phone.Gesture("back"));
            Assert.False(phone.Running);
            Assert.Equal(0, phone.ExitCode);
        }

        // The app leaves an exception unhandled outside a debugger, so the app ends.
        [Fact]
        public void AnUnhandledExceptionEndsTheApp()
        {
            phone.Launch();
            phone.Gesture("start");
            // A string where the app expects an int makes its restore on Activated throw, and Run
            // reports that with exit code 1.
            PhoneApplicationService.Current.State["SelectedPivotIndex"] = "index";
            Assert.StartsWith("The app ended: InvalidCastException", phone.Gesture("back"));
            Assert.False(phone.Running);
            Assert.Equal(1, phone.ExitCode);
        }

        // The app ignores a failed navigation outside a debugger: its page stays.
        [Fact]
        public void AFailedNavigationLeavesThePageShown()
        {
            phone.Launch();
            PhoneApplicationFrame frame = (PhoneApplicationFrame)Application.Current.RootVisual;
            object page = frame.Content;
            // OpenXaml finds no embedded Missing.xaml and throws. Navigate catches that, raises
            // NavigationFailed and returns false before it touches Content.
            Assert.False(frame.Navigate(new Uri("/Missing.xaml", UriKind.Relative)));
            Assert.Same(page, frame.Content);
        }
    }
}
