using System;
using System.ComponentModel;
using System.IO;
using dorronor.ProductKeyAna;
using dorronor.UI;
using Xunit;

namespace dorronor.Tests
{
    public class UITests
    {
        class Item
        {
            public int Nr { get; set; }
        }

        [Fact]
        public void MsgMgrLoadsALanguageFileAndFallsBackToTheKey()
        {
            string dir = Path.Combine(Path.GetTempPath(), "msgtest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "xx.xml"), "<messages><phrase id=\"k1\">Hello {0}</phrase></messages>");
            MsgMgr.DirectoryName = dir;
            MsgMgr.load("xx");

            Assert.Equal("Hello A", MsgMgr.getMsg("k1", "A"));
            Assert.Equal("unknownKey", MsgMgr.getMsg("unknownKey"));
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
            bar.ValueChanged += (s, e) => events++;

            bar.Maximum = TimeSpan.FromSeconds(30);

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
            list.ListChanged += (s, e) => announced = e.ListChangedType;

            list.Sort("Nr", ListSortDirection.Ascending);

            Assert.Equal(ListChangedType.Reset, announced);
            Assert.Equal(new[] { 1, 2, 3 }, new[] { list[0].Nr, list[1].Nr, list[2].Nr });
        }

        [Fact]
        public void KeyAnalyserRefusesBadKeys()
        {
            string user, product;
            Assert.Throws<InvalidKeyLength>(() => KeyAnalyser.AnalyseKey("StartOfKeylSpEndOfKey", out user, out product));
            Assert.Throws<InvalidChar>(() => KeyAnalyser.AnalyseKey(new string('S', 147) + "!", out user, out product));
            Assert.Throws<ChecksumFailed>(() => KeyAnalyser.AnalyseKey(new string('S', 148), out user, out product));
        }
    }
}
