/*
 * Exercises the UI helpers with xUnit: message lookup from language files, the time-span track
 * bar, the sortable binding list, the key analyser, the two-criteria data selector, reference
 * points and the grid button-cell check. MsgMgr keeps its directory and current language as static
 * state, so the two tests that set them depend on not running at the same time.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using dorronor.ProductKeyAna;
using dorronor.UI;
using Xunit;

namespace dorronor.Tests
{
    public class UITests
    {
        /// <summary>
        /// Minimal item with an int property, so the list can sort by the property name "Nr".
        /// </summary>
        class Item
        {
            public int Nr { get; set; }
        }

        [Fact]
        public void MsgMgrLoadsALanguageFileAndFallsBackToTheKey()
        {
            // A GUID in the folder name keeps each run's language file apart from anything else in
            // the temp directory.
            string dir = Path.Combine(Path.GetTempPath(), "msgtest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "xx.xml"), "<messages><phrase id=\"k1\">Hello {0}</phrase></messages>");
            // DirectoryName is set before load, which reads the file named after the language,
            // here "xx.xml", from that folder.
            MsgMgr.DirectoryName = dir;
            MsgMgr.load("xx");

            // The phrase's {0} placeholder is filled with the extra argument, giving "Hello A".
            Assert.Equal("Hello A", MsgMgr.getMsg("k1", "A"));
            // A key with no phrase comes back unchanged instead of failing.
            Assert.Equal("unknownKey", MsgMgr.getMsg("unknownKey"));
            // Loading a missing language throws, and the language loaded before stays current.
            Assert.Throws<FileNotFoundException>(() => MsgMgr.load("zz"));
            Assert.Equal("xx", MsgMgr.currLang);
        }

        [Fact]
        public void TrackBarClampsValueWhenMaximumIsLowered()
        {
            SzTrackBarTimeSpan bar = new SzTrackBarTimeSpan();
            bar.Maximum = TimeSpan.FromSeconds(60);
            bar.Value = TimeSpan.FromSeconds(50);
            int events = 0;
            // Subscribed after setup, so only events caused by lowering the maximum are counted.
            bar.ValueChanged += (s, e) => events++;

            bar.Maximum = TimeSpan.FromSeconds(30);

            // The value of 50 s lies above the new 30 s maximum, so it is pulled down to 30 s and
            // ValueChanged fires exactly once.
            Assert.Equal(TimeSpan.FromSeconds(30), bar.Value);
            Assert.Equal(1, events);
        }

        [Fact]
        public void BindingListAnnouncesItsSortedOrder()
        {
            SzBindingList<Item> list = new SzBindingList<Item>();
            list.Add(new Item { Nr = 3 });
            list.Add(new Item { Nr = 1 });
            list.Add(new Item { Nr = 2 });
            ListChangedType? announced = null;
            // Subscribed after the adds, so announced holds the last event the sort raises.
            list.ListChanged += (s, e) => announced = e.ListChangedType;

            list.Sort("Nr", ListSortDirection.Ascending);

            // The sort is announced as a Reset, so bound views redraw the whole list; IsSorted is
            // reached through the IBindingList interface.
            Assert.Equal(ListChangedType.Reset, announced);
            Assert.True(((IBindingList)list).IsSorted);
            Assert.Equal(new[] { 1, 2, 3 }, new[] { list[0].Nr, list[1].Nr, list[2].Nr });
        }

        [Fact]
        public void KeyAnalyserRefusesBadKeys()
        {
            string user, product;
            // A 21-character key is refused for its length.
            Assert.Throws<InvalidKeyLength>(() => KeyAnalyser.AnalyseKey("StartOfKeylSpEndOfKey", out user, out product));
            // Both 148-character keys are expected to fail for other reasons: a single '!' is
            // refused as an invalid character, and 148 valid characters still fail the checksum.
            Assert.Throws<InvalidChar>(() => KeyAnalyser.AnalyseKey(new string('S', 147) + "!", out user, out product));
            Assert.Throws<ChecksumFailed>(() => KeyAnalyser.AnalyseKey(new string('S', 148), out user, out product));
        }

        /// <summary>
        /// Selectable item whose first criterion is a country and second a city; "*1" and "*2" are
        /// the entries that stand for all values of each criterion.
        /// </summary>
        class Place : dorronor.Utils.SzISelectable
        {
            public Place(string pCountry, string pCity) { selCrit1 = pCountry; selCrit2 = pCity; }
            public string strAllCrit1 { get { return "*1"; } }
            public string strAllCrit2 { get { return "*2"; } }
            public string selCrit1 { get; private set; }
            public string selCrit2 { get; private set; }
        }

        [Fact]
        public void DataSelectorFiltersByOneAndBothCriteriaAndAllRestores()
        {
            SzBindingList<Place> sel = new SzBindingList<Place>();
            foreach (string[] p in new[] { new[] { "DE", "Berlin" }, new[] { "DE", "Bonn" }, new[] { "CH", "Bern" }, new[] { "DE", "Berlin" } })
                sel.Add(new Place(p[0], p[1]));
            BindingList<string> crit1 = new BindingList<string>(), crit2 = new BindingList<string>();
            SzDataSelector<Place> selector = new SzDataSelector<Place>(sel, crit1, crit2);
            // The constructor fills crit1 with the all entry followed by the distinct countries in
            // sorted order, so the three "DE" rows give a single entry.
            Assert.Equal(new[] { "*1", "CH", "DE" }, crit1);

            selector.filterList("DE", "Berlin");
            // Both criteria match the two identical DE/Berlin rows.
            Assert.Equal(2, selector.CountCurrentList);
            selector.filterList("CH");
            // Filtering by country alone resets the city filter to its all entry and refills crit2
            // with that country's cities only.
            Assert.Equal("*2", selector.curFilteredCrit2);
            Assert.Equal(new[] { "*2", "Bern" }, crit2);
            Assert.Equal(1, selector.CountCurrentList);
            // Passing both all entries lifts the filter and restores all four rows.
            selector.filterList("*1", "*2");
            Assert.Equal(4, selector.CountCurrentList);
        }

        [Fact]
        public void RefPointTakesFeetAsIntAndMetresAsDoubleAndRounds()
        {
            // The int altitude 1000 is read as feet and the double 304.8 as metres, so both points
            // stand at the same height (1000 × 0.3048 = 304.8).
            SzRefPoint feet = new SzRefPoint(47.123456789, 8.5, 1000, 90.123456);
            SzRefPoint metres = new SzRefPoint(47.123456789, 8.5, 304.8, 90.123456);

            Assert.Equal(304.8, feet.AltitudeInMeters, 4);
            Assert.Equal(metres.AltitudeInMeters, feet.AltitudeInMeters);
            Assert.Equal(1000, metres.AltitudeInFt);
            Assert.Equal(7, new SzRefPoint(0, 0, 7, 0).AltitudeInFt);
            // Latitude keeps seven decimals and heading four: 47.123456789 becomes 47.1234568 and
            // 90.123456 becomes 90.1235.
            Assert.Equal(47.1234568, feet.Latitude);
            Assert.Equal(90.1235, feet.Heading);
            // 0.1234568° is 7.407408 minutes, which is 7' plus 0.407408 × 60 ≈ 24.44"; longitude
            // 8.5° shows as degrees padded to three digits and 30.0000 decimal minutes.
            Assert.Equal("N47° 07' 24.44\"", feet.LatitudeStringSec);
            Assert.Equal("E008° 30.0000'", feet.LongitudeString);
        }

        [Fact]
        public void ARunwayReferencePointNamesItsAirportAndRunway()
        {
            // Both texts are built from message templates, so the English phrases are loaded from
            // a Messages folder beside the test binaries.
            MsgMgr.DirectoryName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Messages");
            MsgMgr.load("en");
            SzRefPointRunway runway = new SzRefPointRunway(50.045, 8.587, 364, 249.0, "EDDF", "25C");

            Assert.Contains("EDDF runway 25C", runway.DisplayText);
            Assert.Contains("EDDF, runway 25C", runway.ToolTipText);
        }

        [Fact]
        public void OnlyACellOfAButtonColumnIsAButtonCell()
        {
            // The grid has no rows, so the check rests on the column's type and the indices alone.
            DataGridView grid = new DataGridView();
            grid.Columns.Add(new DataGridViewButtonColumn());
            grid.Columns.Add(new DataGridViewTextBoxColumn());

            Assert.True(SzDataGridView.IsANonHeaderButtonCell(grid, new DataGridViewCellEventArgs(0, 0)));
            Assert.False(SzDataGridView.IsANonHeaderButtonCell(grid, new DataGridViewCellEventArgs(1, 0)));
            // Row -1 is the column header and column -1 the row header; both are refused, as is
            // any cell of a text-box column.
            Assert.False(SzDataGridView.IsANonHeaderButtonCell(grid, new DataGridViewCellEventArgs(0, -1)));
            Assert.False(SzDataGridView.IsANonHeaderButtonCell(grid, new DataGridViewCellEventArgs(-1, 0)));
        }
    }
}
