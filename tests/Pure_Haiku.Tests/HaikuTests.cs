/*
 * Checks two rules of Haiku. GetData must return the poems in ascending order of Text under the
 * culture-aware string.Compare, and CompareTo must throw when it is given anything but a Haiku.
 */
using System;
using System.Collections.Generic;
using Pure_Haiku.ViewModels;
using Xunit;

namespace Pure_Haiku.Tests
{
    public class HaikuTests
    {
        // The index rows and the saved poem numbers rest on this order.
        [Fact]
        public void GetDataReturnsThePoemsSortedByText()
        {
            List<Haiku> haikus = Haiku.GetData();
            for (int i = 1; i < haikus.Count; i++)
            {
                Assert.True(string.Compare(haikus[i - 1].Text, haikus[i].Text) <= 0, haikus[i].Text);
            }
        }

        [Fact]
        public void CompareToThrowsOnAnythingButAHaiku()
        {
            Haiku haiku = new Haiku("A field of cotton", "Basho", "79");
            // Assert.Throws passes only on an exception of exactly type Exception, so a subclass
            // such as ArgumentException would fail the test.
            Assert.Throws<Exception>(() => haiku.CompareTo("A field of cotton"));
        }
    }
}
