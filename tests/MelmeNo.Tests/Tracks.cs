/*
 * Test helpers that build a text track on a shown form, then read back what it painted. Create
 * fills the track from a flat value list through Table. PaintBody captures the track body as a
 * bitmap. Row maps a depth to a pixel row in that bitmap, and Count tallies matching pixels in a
 * rectangle, so tests can check what was drawn at a given depth.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using QUARODEXPublic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelmeNo.Tests
{
    /// <summary>
    /// 测试用的道：宿主程序的做法，放在窗体上，深度1000-1060，比例尺1:500
    /// </summary>
    static class Tracks
    {
        /// <summary>
        /// rows holds flat triples (top depth, bottom depth, text), which Table groups three at a
        /// time.
        /// </summary>
        public static TextTrack Create(TextTrack.MemoShowStyle style, params object[] rows)
        {
            TextTrack track = new TextTrack();
            track.Caption = "文字";
            track.TextMemoShowStyle = style;
            track.IndexField = "DJSD1,DJSD2";
            track.Fields = "TEXT";
            track.TrackScale = 500;
            track.TrackBody.TopDepth = 1000;
            track.TrackBody.BottomDepth = 1060;
            track.TrackData = Table("TextData", 3, rows);
            Form form = new Form();
            form.ClientSize = new Size(200, 520);
            track.Dock = DockStyle.Fill;
            form.Controls.Add(track);
            // Showing the form gives the body its laid-out size, which PaintBody uses for the
            // bitmap.
            form.Show();
            return track;
        }

        /// <summary>
        /// 表：DJSD1、DJSD2，width为3时加TEXT列，rows逐行排列
        /// </summary>
        public static DataTable Table(string name, int width, params object[] rows)
        {
            DataTable table = new DataTable(name);
            table.Columns.Add("DJSD1", typeof(double));
            table.Columns.Add("DJSD2", typeof(double));
            if (width == 3)
                table.Columns.Add("TEXT", typeof(string));
            // Values are taken width at a time, so with width 3, six values become two rows; a
            // leftover partial group makes Array.Copy throw.
            for (int i = 0; i < rows.Length; i += width)
            {
                object[] values = new object[width];
                Array.Copy(rows, i, values, 0, width);
                table.Rows.Add(values);
            }
            return table;
        }

        public static Bitmap PaintBody(TrackBase track)
        {
            Control body = track.TrackBody;
            Bitmap bmp = new Bitmap(body.Width, body.Height);
            body.DrawToBitmap(bmp, new Rectangle(0, 0, body.Width, body.Height));
            return bmp;
        }

        /// <summary>
        /// 深度在道体中的像素行，与道的算法相同
        /// </summary>
        public static int Row(TrackBase track, double depth)
        {
            // Example: depth 1010 gives offset 10, and 10 × 1000 / 500 = 20 millimetres, which
            // MM2Pixel converts vertically.
            float offset = (float)(depth - track.TrackBody.TopDepth);
            return (int)PublicFunction.MM2Pixel(offset * 1000 / track.TrackScale, "V");
        }

        public static bool IsDark(Color c)
        {
            return c.R < 128 && c.G < 128 && c.B < 128;
        }

        public static bool IsRed(Color c)
        {
            return c.R > 150 && c.G < 100 && c.B < 100;
        }

        /// <summary>
        /// 区域内满足条件的像素数
        /// </summary>
        public static int Count(Bitmap bmp, Rectangle area, Func<Color, bool> match)
        {
            int n = 0;
            // Clipping to the bitmap keeps GetPixel inside its bounds; an area wholly outside
            // counts zero.
            area.Intersect(new Rectangle(0, 0, bmp.Width, bmp.Height));
            for (int y = area.Top; y < area.Bottom; y++)
                for (int x = area.Left; x < area.Right; x++)
                    if (match(bmp.GetPixel(x, y)))
                        n++;
            return n;
        }
    }
}
