using System.Data;
using System.Linq;
using Xunit;

namespace MelmeNo.Tests
{
    public class BreakTests
    {
        static TextTrack BreakTrack(object[] sections, params object[] rows)
        {
            TextTrack track = Tracks.Create(TextTrack.MemoShowStyle.Segment, rows);
            track.TrackBody.TopDepth = 0;
            track.ContinueDrawed = false;
            track.LoadBreakData(Tracks.Table("BreakData", 2, sections));
            return track;
        }

        [Fact]
        public void GetBreakPointsCompressesOnlyGapsReachingBreakStandard()
        {
            TextTrack track = BreakTrack(new object[] { 0.0, 100.0, 150.0, 200.0, 210.0, 300.0 });
            DataTable points = track.GetBreakPoints();
            Assert.Equal(1, points.Rows.Count);        //200-210不足BreakStandard
            Assert.Equal(105f, points.Rows[0]["DJSD1"]);
            Assert.Equal(145f, points.Rows[0]["DJSD2"]);
            Assert.Equal(40f, points.Rows[0]["GAP"]);
        }

        [Fact]
        public void DrawTableSplitsIntervalCrossingBreakStart()
        {
            TextTrack track = BreakTrack(new object[] { 0.0, 100.0, 150.0, 200.0 }, 90.0, 120.0, "SAND");
            DataTable dt = track.DrawTable();
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(new object[] { "90", "105", "SAND", System.DBNull.Value, System.DBNull.Value }, dt.Rows[0].ItemArray);
            Assert.Equal(new object[] { "105", "106", System.DBNull.Value, System.DBNull.Value, 0f }, dt.Rows[1].ItemArray);
        }

        [Fact]
        public void LoadBreakDataTwiceWithSameTableKeepsRows()
        {
            DataTable sections = Tracks.Table("BreakData", 2, 0.0, 100.0, 150.0, 200.0);
            TextTrack track = BreakTrack(new object[] { });
            Assert.True(track.LoadBreakData(sections));
            Assert.True(track.LoadBreakData(sections));
            Assert.Equal(2, track.BreakData.Rows.Count);
            Assert.Equal(1, track.GetBreakPoints().Rows.Count);
        }

        [Fact]
        public void DrawTableKeepsRowsBelowLastBreakWithItsGap()
        {
            TextTrack track = BreakTrack(new object[] { 100.0, 110.0, 150.0, 160.0, 200.0, 210.0 },
                100.0, 110.0, "A", 150.0, 160.0, "B", 200.0, 210.0, "C");
            DataTable dt = track.DrawTable();
            Assert.Equal(new[] { "A", "B", "C" }, dt.Rows.Cast<DataRow>().Select(r => r["TEXT"].ToString()).ToArray());
            Assert.Equal(new object[] { System.DBNull.Value, 30f, 60f }, dt.Rows.Cast<DataRow>().Select(r => r["GAP"]).ToArray());
        }

        [Fact]
        public void DrawTableWithoutQualifyingGapCopiesRowsUnshifted()
        {
            TextTrack track = BreakTrack(new object[] { 0.0, 100.0, 105.0, 200.0 }, 90.0, 120.0, "SAND");
            DataTable dt = track.DrawTable();
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal(new object[] { "90", "120", "SAND", System.DBNull.Value, System.DBNull.Value }, dt.Rows[0].ItemArray);
        }
    }
}
