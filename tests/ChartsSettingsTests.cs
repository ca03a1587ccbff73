/*
 * Checks chart settings. Named templates are held in static dictionaries on each chart type, and
 * GetTemplateBarCharts and the protected SetTemplates copy them onto a chart. Width and Height
 * drive the drawing area and the control size, and ReinstallSize recomputes Size after margins
 * change. The last test checks the embedded toolbox bitmaps. The template dictionaries are static
 * and keep their entries for the rest of the test run.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace ElroMex.Tests
{
    public class ChartsSettingsTests
    {
        // SetTemplates 是受保护的: 由子类在需要时调用
        class TemplatedPie : PieCharts
        {
            /// <summary>
            /// Each subclass only exposes the protected SetTemplates, so a test can apply the
            /// template named in TemplateName.
            /// </summary>
            public void Apply() { SetTemplates(); }
        }

        class TemplatedLine : LineCharts
        {
            public void Apply() { SetTemplates(); }
        }

        class TemplatedBar : BarCharts
        {
            public void Apply() { SetTemplates(); }
        }

        [Fact]
        public void GetTemplateBarChartsCopiesTheRegisteredTemplate()
        {
            BarCharts.TemplateBarCharts["蓝色"] = new BarCharts { Title = "模板", BarBorderColor = Color.Blue, YGroupCount = 5 };
            var bar = BarCharts.GetTemplateBarCharts("蓝色");
            Assert.Equal("模板", bar.Title);
            Assert.Equal(Color.Blue, bar.BarBorderColor);
            Assert.Equal(5, bar.YGroupCount);
            // An unregistered name still returns a chart, with the default YGroupCount of 11.
            Assert.Equal(11, BarCharts.GetTemplateBarCharts("没有").YGroupCount);
        }

        [Fact]
        public void SetTemplatesAppliesTheNamedTemplate()
        {
            PieCharts.TemplatePieCharts["大"] = new PieCharts { Unit = "元", Title = "饼" };
            var pie = new TemplatedPie { TemplateName = "大" };
            pie.Apply();
            Assert.Equal("元", pie.Unit);
            Assert.Equal("饼", pie.Title);

            LineCharts.TemplateLineCharts["点"] = new LineCharts { NodeSize = -4, XUnit = "月" };
            var line = new TemplatedLine { TemplateName = "没有" };
            line.Apply();
            // An unknown template name leaves NodeSize at its default of 6. A known one copies its
            // values, including a negative NodeSize.
            Assert.Equal(6, line.NodeSize);
            line.TemplateName = "点";
            line.Apply();
            Assert.Equal(-4, line.NodeSize);
            Assert.Equal("月", line.XUnit);
        }

        [Fact]
        public void SetTemplatesLeavesTheControlOnItsParentWhereItIs()
        {
            LineCharts.TemplateLineCharts["位置"] = new LineCharts { XUnit = "月" };
            BarCharts.TemplateBarCharts["位置"] = new BarCharts { Title = "条" };
            PieCharts.TemplatePieCharts["位置"] = new PieCharts { Unit = "元" };
            var line = new TemplatedLine { TemplateName = "位置" };
            var bar = new TemplatedBar { TemplateName = "位置" };
            var pie = new TemplatedPie { TemplateName = "位置" };
            var charts = new ChartsBase[] { line, bar, pie };
            // Parent, Name and Location are set before the templates are applied. The loop below
            // expects all three to be unchanged afterwards, even though the template charts have
            // their own values.
            var parent = new Control();
            for (int i = 0; i < charts.Length; i++)
            {
                charts[i].Name = "图" + i;
                charts[i].Location = new Point(30, 40);
                parent.Controls.Add(charts[i]);
            }
            line.Apply();
            bar.Apply();
            pie.Apply();
            Assert.Equal("月", line.XUnit);
            Assert.Equal("条", bar.Title);
            Assert.Equal("元", pie.Unit);
            for (int i = 0; i < charts.Length; i++)
            {
                Assert.Same(parent, charts[i].Parent);
                Assert.Equal("图" + i, charts[i].Name);
                Assert.Equal(new Point(30, 40), charts[i].Location);
            }
        }

        [Fact]
        public void WidthAndHeightSetTheDrawingAreaAndTheControlSize()
        {
            // 设置的宽高读回不变, 控件比它大 1
            var pie = new PieCharts { Height = 300 };
            Assert.Equal(300, pie.Height);
            // A Height of 300 gives a Diameter of 300 - 70 + 1 = 231. Size is one pixel larger
            // than Width and Height.
            Assert.Equal(300 - 70 + 1, pie.Diameter);
            Assert.Equal(new Size(pie.Width + 1, 301), pie.Size);
            pie.Width = 400;
            Assert.Equal(400, pie.Width);
            // 超出 5..5000 的直径回到默认的 200
            pie.Width = 6400;
            // A Width of 6400 would need a diameter outside 5..5000, so the diameter falls back to
            // 200.
            Assert.Equal(200, pie.Diameter);

            var bar = new BarCharts { Width = 400, Height = 300 };
            // The plot area is the size set minus the margins: 400 - 170 across and 300 - 70 down.
            Assert.Equal(400 - 170, bar.RWidth);
            Assert.Equal(300 - 70, bar.RHeight);
            Assert.Equal(new Size(401, 301), bar.Size);

            var line = new LineCharts { Width = 500 };
            Assert.Equal(500, line.Width);
            Assert.Equal(new Size(501, 220 + 70 + 1), line.Size);
        }

        [Fact]
        public void ReinstallSizeFollowsChangedMargins()
        {
            var pie = new PieCharts();
            var line = new LineCharts();
            pie.LeftWidth = line.LeftWidth = 100;
            // Raising LeftWidth from the default 50 to 100 makes Width grow at once, but Size does
            // not. So Width exceeds Size.Width by 50 - 1 = 49 until ReinstallSize is called.
            Assert.Equal(pie.Width, pie.Size.Width + 49);
            pie.ReinstallSize();
            line.ReinstallSize();
            Assert.Equal(new Size(pie.Width + 1, pie.Height + 1), pie.Size);
            // After ReinstallSize, the line chart's width is the plot width and margins summed,
            // with the new LeftWidth of 100, plus 1.
            Assert.Equal(new Size(230 + 100 + 20 + 100 + 1, line.Height + 1), line.Size);
        }

        [Fact]
        public void ToolboxBitmapsAreEmbedded()
        {
            foreach (var t in new[] { typeof(ChartsBase), typeof(PieCharts), typeof(BarCharts), typeof(LineCharts) })
            {
                // Each chart type must carry a ToolboxBitmap attribute whose image loads at 16 by
                // 16.
                var attribute = (ToolboxBitmapAttribute)System.Attribute.GetCustomAttribute(t, typeof(ToolboxBitmapAttribute));
                var image = attribute.GetImage(t);
                Assert.NotNull(image);
                Assert.Equal(new Size(16, 16), image.Size);
            }
        }
    }
}
