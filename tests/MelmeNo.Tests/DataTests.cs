using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using QUARODEXPublic;
using Xunit;

namespace MelmeNo.Tests
{
    public class DataTests
    {
        [Fact]
        public void SetPropertyValueConvertsByPropertyKind()
        {
            TextTrack track = Tracks.Create(TextTrack.MemoShowStyle.Point);
            Assert.Equal("TrackBrush赋值成功！", track.SetPropertyValue("TrackBrush", Color.Red.ToArgb()));
            Assert.Equal(Color.Red.ToArgb(), ((SolidBrush)track.TrackBrush).Color.ToArgb());
            track.SetPropertyValue("BackColor", Color.Blue.ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), track.BackColor.ToArgb());
            track.SetPropertyValue("TextMemoShowStyle", "Segment");
            Assert.Equal(TextTrack.MemoShowStyle.Segment, track.TextMemoShowStyle);
            track.SetPropertyValue("TextHorizontalAlignment", "Right");
            Assert.Equal(AlignMent.Right, track.TextHorizontalAlignment);
            track.SetPropertyValue("TextVerticalAlignment", "Bottom");
            Assert.Equal(VerticalAlignMent.Bottom, track.TextVerticalAlignment);
            track.SetPropertyValue("MinValue", "12.5");
            track.SetPropertyValue("MaxValue", 80);
            Assert.Equal(12.5, track.TrackHeader.AxisMinValue);
            Assert.Equal(80.0, track.TrackHeader.AxisMaxValue);
        }

        [Fact]
        public void LoadDataFillsTrackDataFromDataString()
        {
            TextTrack track = Tracks.Create(TextTrack.MemoShowStyle.Point);
            string data = "<DataString><DataRecord><IndexFiledValue>1000.5,1008</IndexFiledValue><ValueFieldValue>砂岩</ValueFieldValue></DataRecord>"
                + "<DataRecord><IndexFiledValue>1010,1018</IndexFiledValue><ValueFieldValue>泥岩</ValueFieldValue></DataRecord></DataString>";
            Assert.True(track.LoadData(data));
            Assert.Equal(2, track.TrackData.Rows.Count);
            Assert.Equal(new object[] { 1000.5, 1008.0, "砂岩" }, track.TrackData.Rows[0].ItemArray);
            Assert.Equal(new object[] { 1010.0, 1018.0, "泥岩" }, track.TrackData.Rows[1].ItemArray);
            Assert.False(track.LoadData(string.Empty));
        }

        [Fact]
        public void LoadDataSkipsWhiteSpaceBetweenElements()
        {
            TextTrack track = Tracks.Create(TextTrack.MemoShowStyle.Point);
            track.IndexField = "DEPTH";
            track.Fields = "VALUE";
            string data = "<DataString>\n  <DataRecord>\n    <IndexFiledValue>1000</IndexFiledValue>\n    <ValueFieldValue>3</ValueFieldValue>\n  </DataRecord>\n</DataString>";
            Task<bool> load = Task.Run(() => track.LoadData(data));
            Assert.True(load.Wait(5000) && load.Result);
            Assert.Equal(1, track.TrackData.Rows.Count);
        }

        [Fact]
        public void LoadDataFromClipboardLoadsClipboardText()
        {
            TextTrack track = Tracks.Create(TextTrack.MemoShowStyle.Point);
            Clipboard.SetText("<DataString><DataRecord><IndexFiledValue>1000,1008</IndexFiledValue><ValueFieldValue>砂岩</ValueFieldValue></DataRecord></DataString>");
            track.LoadDataFromClipboard();
            Assert.Equal(new object[] { 1000.0, 1008.0, "砂岩" }, track.TrackData.Rows[0].ItemArray);
        }

        [Fact]
        public void GetTipFromDepthNamesFieldsOfIntervalHoldingDepth()
        {
            TextTrack track = Tracks.Create(TextTrack.MemoShowStyle.Point, 1002.0, 1008.0, "砂岩", 1010.0, 1018.0, "泥岩");
            Assert.Equal("文字:\nTEXT=泥岩;", track.GetTipFromDepth(1018));
            Assert.Equal(string.Empty, track.GetTipFromDepth(1009));
        }

        [Fact]
        public void SaveToFileWritesTableToFolderAndName()
        {
            TextTrack track = Tracks.Create(TextTrack.MemoShowStyle.Point, 1002.0, 1008.0, "砂岩");
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            track.SaveToFile(folder, "text.xml");

            DataTable saved = new DataTable();
            saved.ReadXml(Path.Combine(folder, "text.xml"));
            Assert.Equal(new object[] { 1002.0, 1008.0, "砂岩" }, saved.Rows[0].ItemArray);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void EventsReachSubscribersUntilRemoved()
        {
            TextTrack track = new TextTrack();
            string got = string.Empty;
            EventErrorHandle onError = delegate (string type, string description) { got += type + description; };
            EventSystemHandle onNotify = delegate (string name, string function) { got += name + function; };
            track.EventErrorReport += onError;
            track.EventSystemNotify += onNotify;
            track.EventError_Report("E", "1");
            track.EventSystem_Notify("P", "2");
            track.EventErrorReport -= onError;
            track.EventSystemNotify -= onNotify;
            track.EventError_Report("E", "3");
            track.EventSystem_Notify("P", "4");
            Assert.Equal("E1P2", got);
        }
    }
}
