/*
 * Checks that the view control accepts each name once and only for control types, builds each
 * registered control on its first Show only, and leaves only the last shown control visible.
 */
using System;
using System.Windows.Forms;
using JalsaLia.UICommon;
using Xunit;

namespace GalvaRel.Tests
{
    public class MultiViewUserControlTests
    {
        [Fact]
        public void ShowCreatesARegisteredControlOnceAndHidesTheOthers()
        {
            var view = new MultiViewUserControl();
            int loaded = 0;
            view.ControlLoaded += (s, name, ctrl) => loaded++;
            view.AddCtrl(typeof(Label), "a");
            view.AddCtrl(typeof(TextBox), "b");
            Assert.Throws<ArgumentException>(() => view.AddCtrl(typeof(Label), "a"));
            Assert.Throws<ArgumentException>(() => view.AddCtrl(typeof(string), "c"));

            view.Show("a");
            view.Show("b");
            view.Show("a");
            // There are three Show calls but only two loads, because the second Show("a") reuses
            // the Label made by the first one.
            Assert.Equal(2, loaded);
            Assert.True(view.Controls["a"].Visible);
            Assert.False(view.Controls["b"].Visible);
            Assert.Throws<ArgumentException>(() => view.Show("x"));
        }
    }
}
