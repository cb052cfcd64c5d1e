using System;
using System.Drawing;
using System.Linq;
using QUARODEXPublic;
using Xunit;

namespace MelmeNo.Tests
{
    public class PaintTests
    {
        [Fact]
        public void ShowsHeaderAndBodyLabels()
        {
            TextTrack track = Tracks.Create(TextTrack.MemoShowStyle.Segment, 1010.0, 1020.0, "SAND");
            track.MinValue = 0;
            track.MaxValue = 100;
            track.Initialize(string.Empty);

            TrackHeader header = track.TrackHeader;
            Bitmap head = new Bitmap(header.Width, header.Height);
            header.DrawToBitmap(head, new Rectangle(0, 0, header.Width, header.Height));
            int w = header.Width, h = header.Height;
            Assert.True(Tracks.Count(head, new Rectangle(w / 3, 2, w / 3, h / 2 - 2), Tracks.IsDark) > 0);     //道名称
            Assert.True(Tracks.Count(head, new Rectangle(2, h / 2, w / 4, h / 2 - 2), Tracks.IsDark) > 0);     //最小值
            Assert.True(Tracks.Count(head, new Rectangle(w * 3 / 4, h / 2, w / 4 - 2, h / 2 - 2), Tracks.IsDark) > 0);     //最大值

            Bitmap body = Tracks.PaintBody(track);
            int top = Tracks.Row(track, 1010), bottom = Tracks.Row(track, 1020);
            Assert.True(Tracks.Count(body, new Rectangle(0, top + 2, body.Width, bottom - top - 3), Tracks.IsDark) > 0);
        }

        [Fact]
        public void PointStyleDrawsLabelAboveTopOfIntervalsInsideRange()
        {
            TextTrack track = Tracks.Create(TextTrack.MemoShowStyle.Point, 1010.0, 1018.0, "Hg", 1050.0, 1070.0, "Hg");
            track.Initialize(string.Empty);
            Bitmap bmp = Tracks.PaintBody(track);
            int line = track.TrackFont.Height;

            int top = Tracks.Row(track, 1010);
            Assert.True(Tracks.Count(bmp, new Rectangle(0, top - line, bmp.Width, line), Tracks.IsDark) > 0);
            Assert.Equal(0, Tracks.Count(bmp, new Rectangle(0, top, bmp.Width, Tracks.Row(track, 1018) - top), Tracks.IsDark));
            //1050-1070越出道底，不画
            int top2 = Tracks.Row(track, 1050);
            Assert.Equal(0, Tracks.Count(bmp, new Rectangle(0, top2 - line, bmp.Width, bmp.Height - top2 + line), Tracks.IsDark));
        }

        [Fact]
        public void PointStyleLabelIsOneFontLineHigh()
        {
            TextTrack track = Tracks.Create(TextTrack.MemoShowStyle.Point, 1010.0, 1018.0, "Hg");
            track.Initialize(string.Empty);
            Bitmap bmp = Tracks.PaintBody(track);
            int top = Tracks.Row(track, 1010), line = track.TrackFont.Height;
            int[] inked = Enumerable.Range(top - line, line).Where(y => Tracks.Count(bmp, new Rectangle(0, y, bmp.Width, 1), Tracks.IsDark) > 0).ToArray();
            Assert.True(inked.Last() - inked.First() + 1 > (int)track.TrackFont.SizeInPoints);
        }

        [Fact]
        public void SegmentStyleDrawsLinesAndPlacesTextByAlignment()
        {
            TextTrack track = Tracks.Create(TextTrack.MemoShowStyle.Segment, 1010.0, 1030.0, "SAND");
            track.Initialize(string.Empty);
            int top = Tracks.Row(track, 1010), bottom = Tracks.Row(track, 1030);
            int mid = (top + bottom) / 2;

            track.TextHorizontalAlignment = AlignMent.Left;
            track.TextVerticalAlignment = VerticalAlignMent.Top;
            Bitmap bmp = Tracks.PaintBody(track);
            int w = bmp.Width;
            Assert.True(Tracks.IsDark(bmp.GetPixel(w - 3, top)));
            Assert.True(Tracks.IsDark(bmp.GetPixel(w - 3, bottom)));
            Assert.True(Tracks.Count(bmp, new Rectangle(0, top + 1, w / 2, mid - top - 1), Tracks.IsDark) > 0);
            Assert.Equal(0, Tracks.Count(bmp, new Rectangle(w / 2, top + 1, w / 2, bottom - top - 1), Tracks.IsDark));
            Assert.Equal(0, Tracks.Count(bmp, new Rectangle(0, mid, w, bottom - mid), Tracks.IsDark));

            track.TextHorizontalAlignment = AlignMent.Right;
            track.TextVerticalAlignment = VerticalAlignMent.Bottom;
            track.IfDrawTopLine = false;
            bmp = Tracks.PaintBody(track);
            Assert.False(Tracks.IsDark(bmp.GetPixel(w - 3, top)));
            Assert.True(Tracks.IsDark(bmp.GetPixel(w - 3, bottom)));
            Assert.True(Tracks.Count(bmp, new Rectangle(w / 2, mid, w / 2, bottom - mid), Tracks.IsDark) > 0);
            Assert.Equal(0, Tracks.Count(bmp, new Rectangle(0, top, w / 2, bottom - top), Tracks.IsDark));
        }

        [Fact]
        public void BreakDrawingDrawsRedCurvesAtMarker()
        {
            TextTrack track = Tracks.Create(TextTrack.MemoShowStyle.Segment, 1002.0, 1008.0, "SAND", 1022.0, 1028.0, "SILT");
            track.ContinueDrawed = false;
            track.LoadBreakData(Tracks.Table("BreakData", 2, 1000.0, 1020.0, 1045.0, 1060.0));
            track.Initialize(string.Empty);
            Bitmap bmp = Tracks.PaintBody(track);

            //断点1025处的断线
            int y = Tracks.Row(track, 1025);
            Assert.True(Tracks.Count(bmp, new Rectangle(0, y - 3, 4, 7), Tracks.IsRed) > 0);
            Assert.Equal(0, Tracks.Count(bmp, new Rectangle(0, 0, 4, Tracks.Row(track, 1020)), Tracks.IsRed));

            //三个断点（GAP 8、16、24，标识0、1、2）：第三个断点后的文字与其断线同移2米
            track.TrackData = Tracks.Table("TextData", 3, 1001.0, 1008.0, "A", 1021.0, 1028.0, "B", 1041.0, 1048.0, "C", 1058.0, 1060.0, "D");
            track.LoadBreakData(Tracks.Table("BreakData", 2, 1000.0, 1002.0, 1020.0, 1022.0, 1040.0, 1042.0, 1060.0, 1062.0));
            bmp = Tracks.PaintBody(track);
            Assert.True(Tracks.Count(bmp, new Rectangle(0, Tracks.Row(track, 1047 - 16 + 2) - 3, 4, 7), Tracks.IsRed) > 0);
            Assert.True(Tracks.IsDark(bmp.GetPixel(bmp.Width - 3, Tracks.Row(track, 1058 - 24 + 2))));
            Assert.True(Tracks.IsDark(bmp.GetPixel(bmp.Width - 3, Tracks.Row(track, 1060 - 24 + 2))));
        }

        [Fact]
        public void NothingPaintsBeforeInitializeAndUpkeepCallsWork()
        {
            TextTrack track = Tracks.Create(TextTrack.MemoShowStyle.Segment, 1010.0, 1020.0, "SAND");
            Bitmap bmp = Tracks.PaintBody(track);
            Assert.Equal(0, Tracks.Count(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height), Tracks.IsDark));
            Assert.Same(track, track.ReCreate(TrackClass.TextTrackClass));

            int repaints = 0;
            track.TrackBody.Invalidated += delegate { repaints++; };
            foreach (Action repaint in new Action[] { () => track.Initialize(string.Empty), track.ShowData, track.Refresh, track.Invalidate })
            {
                int before = repaints;
                repaint();
                Assert.True(repaints > before);
            }

            track.ContinueDrawed = false;
            track.LoadBreakData(Tracks.Table("BreakData", 2, 1000.0, 1012.0, 1045.0, 1060.0));
            track.LoadDemoData(0);
            Assert.Equal(2, track.TestTable.Rows.Count);      //上半段、断线标识
            Assert.Equal(1, track.TestTable1.Rows.Count);

            track.DeleteData();
            Assert.Equal(0, track.TrackData.Rows.Count);
        }
    }
}
