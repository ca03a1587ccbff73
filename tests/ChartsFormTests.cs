/*
 * Places a bar chart on a shown form and renders it with DrawToBitmap, expecting the chart's drawn
 * image, not an empty control. The pixel at (70, 260) lies inside the first bar, which is drawn in
 * the only colour, red.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

// Mono 的 WinForms 窗体不在多个线程上同时创建
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElroMex.Tests
{
    public class ChartsFormTests
    {
        [Fact]
        public void ChartOnAFormPaintsItsImageByDefault()
        {
            using (var form = new Form { ClientSize = new Size(450, 350) })
            {
                var bar = new BarCharts { IsPointInfo = false, Location = new Point(0, 0) };
                bar.ListColors = new System.Collections.Generic.List<Color> { Color.Red };
                form.Controls.Add(bar);
                form.Show();
                // Showing the form creates the chart's window handle before it is drawn to the
                // bitmap.
                Assert.True(bar.IsHandleCreated);
                using (var shown = new Bitmap(bar.Width, bar.Height))
                {
                    bar.DrawToBitmap(shown, new Rectangle(0, 0, bar.Width, bar.Height));
                    Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(70, 260).ToArgb());
                }
            }
        }
    }
}
