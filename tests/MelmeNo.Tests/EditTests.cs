using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MelmeNo.Tests
{
    public class EditTests
    {
        [Fact]
        public void HeaderDoubleClickEditsTableAndBodyShowsEdits()
        {
            TextTrack track = Tracks.Create(TextTrack.MemoShowStyle.Segment, 1002.0, 1008.0, "SAND");
            track.Initialize(string.Empty);
            Tracks.PaintBody(track);

            bool edited = false;
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                EditFrom dialog = Application.OpenForms.OfType<EditFrom>().FirstOrDefault();
                if (dialog == null)
                    return;
                timer.Stop();
                DataGridView grid = dialog.Controls.OfType<DataGridView>().Single();
                grid.Rows[0].Cells["DJSD1"].Value = 1030.0;
                grid.Rows[0].Cells["DJSD2"].Value = 1040.0;
                edited = true;
                dialog.Controls.OfType<Button>().Single().PerformClick();
            };
            timer.Start();
            MethodInfo doubleClick = typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic);
            doubleClick.Invoke(track.TrackHeader, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 10, 10, 0) });

            Assert.True(edited);
            Assert.Equal(1030.0, track.TrackData.Rows[0]["DJSD1"]);
            Bitmap bmp = Tracks.PaintBody(track);
            Assert.True(Tracks.IsDark(bmp.GetPixel(bmp.Width - 3, Tracks.Row(track, 1030))));
            Assert.False(Tracks.IsDark(bmp.GetPixel(bmp.Width - 3, Tracks.Row(track, 1002))));
        }
    }
}
