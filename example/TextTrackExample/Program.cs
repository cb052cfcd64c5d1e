using System;
using System.Data;
using System.Windows.Forms;
using MelmeNo;

namespace TextTrackExample
{
    /// <summary>
    /// 宿主程序示例：两个文字标注道，点式连续绘制与段式断道绘制
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form();
            form.Text = "TextTrack";
            form.ClientSize = new System.Drawing.Size(420, 520);

            TextTrack pointTrack = CreateTrack("点式", TextTrack.MemoShowStyle.Point);
            pointTrack.SetBounds(0, 0, 200, 520);

            TextTrack segmentTrack = CreateTrack("段式", TextTrack.MemoShowStyle.Segment);
            segmentTrack.SetBounds(210, 0, 200, 520);
            segmentTrack.ContinueDrawed = false;
            //测井段：1000-1020与1045-1060，之间的间断段被压缩
            DataTable breakData = new DataTable("BreakData");
            breakData.Columns.Add("DJSD1", typeof(double));
            breakData.Columns.Add("DJSD2", typeof(double));
            breakData.Rows.Add(1000, 1020);
            breakData.Rows.Add(1045, 1060);
            segmentTrack.LoadBreakData(breakData);

            form.Controls.Add(pointTrack);
            form.Controls.Add(segmentTrack);
            pointTrack.Initialize(string.Empty);
            segmentTrack.Initialize(string.Empty);
            Application.Run(form);
        }

        static TextTrack CreateTrack(string caption, TextTrack.MemoShowStyle style)
        {
            TextTrack track = new TextTrack();
            track.Caption = caption;
            track.TextMemoShowStyle = style;
            track.IndexField = "DJSD1,DJSD2";
            track.Fields = "TEXT";
            track.TrackScale = 500;
            track.TrackBody.TopDepth = 1000;
            track.TrackBody.BottomDepth = 1060;
            DataTable data = new DataTable("TextData");
            data.Columns.Add("DJSD1", typeof(double));
            data.Columns.Add("DJSD2", typeof(double));
            data.Columns.Add("TEXT", typeof(string));
            data.Rows.Add(1002, 1008, "砂岩");
            data.Rows.Add(1010, 1018, "泥岩");
            data.Rows.Add(1022, 1028, "粉砂岩");
            data.Rows.Add(1046, 1054, "灰岩");
            track.TrackData = data;
            return track;
        }
    }
}
