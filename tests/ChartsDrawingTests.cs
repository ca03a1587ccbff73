/*
 * Renders pie, bar and line charts to bitmaps and checks single pixels at coordinates computed
 * from the layout properties, mostly at their defaults and with the sample data the charts draw
 * when nothing else is set. Colours are compared by ARGB value. Fixed colour lists make each
 * slice, bar or series identifiable. Geometry helpers convert a pie angle, or a shifted rectangle,
 * into the pixels to check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace ElroMex.Tests
{
    public class ChartsDrawingTests
    {
        /// <summary>
        /// Four distinct colours, so each slice, bar or series in order maps to one colour that can
        /// be checked.
        /// </summary>
        static readonly List<Color> Four = new List<Color> { Color.Red, Color.Green, Color.Blue, Color.Orange };

        static void AssertPixel(Color expected, Bitmap img, int x, int y)
        {
            // Compares by ToArgb because System.Drawing's Color equality also compares the named
            // state. Color.Red would then differ from an unnamed pixel colour with the same ARGB.
            Assert.Equal(expected.ToArgb(), img.GetPixel(x, y).ToArgb());
        }

        // a 中的区域与 b 中下移 dy 的同样区域逐点相同
        static void AssertSameArea(Bitmap a, Bitmap b, Rectangle area, int dy)
        {
            // Every pixel of area in a must equal the pixel at the same x and at y + dy in b. This
            // checks a region that has been moved straight down.
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    AssertPixel(a.GetPixel(x, y), b, x, y + dy);
        }

        // 饼图中心 (LeftWidth + Diameter / 2, TopHeight + Diameter / 2), 从正上方顺时针, 角度 a 处半径 50 的点
        static void AssertPiePixel(Color expected, Bitmap img, PieCharts pie, double a)
        {
            // a is in degrees, clockwise from the top. x grows with sin and y shrinks with cos,
            // because image y points down. For example, a = 90 gives the point 50 px right of the
            // centre. The int casts truncate toward zero.
            int c = pie.Diameter / 2;
            AssertPixel(expected, img, pie.LeftWidth + c + (int)(Math.Sin(a * Math.PI / 180) * 50), pie.TopHeight + c - (int)(Math.Cos(a * Math.PI / 180) * 50));
        }

        [Fact]
        public void PieSlicesFollowTheValuesClockwiseFromTheTop()
        {
            // The values 1, 1, 2 of a total of 4 give slices at 0–90°, 90–180° and 180–360°. So
            // 45, 135 and 300 each fall inside a different slice.
            var pie = new PieCharts { OutTextStyle = ChartsBase.ShowInfoStyle.None, DataSource = new List<double> { 1, 1, 2 } };
            pie.ListColors = new List<Color>(Four);
            var img = pie.GetImage();
            AssertPiePixel(Color.Red, img, pie, 45);
            AssertPiePixel(Color.Green, img, pie, 135);
            AssertPiePixel(Color.Blue, img, pie, 300);

            // 全为 0: 饼图区内不画扇形
            pie.DataSource = new List<double> { 0, 0 };
            img = pie.GetImage();
            for (int x = pie.LeftWidth; x < pie.LeftWidth + pie.Diameter; x++)
                for (int y = pie.TopHeight; y < pie.TopHeight + pie.Diameter; y++)
                    Assert.NotEqual(Color.Red.ToArgb(), img.GetPixel(x, y).ToArgb());
        }

        [Fact]
        public void DefaultColoursAreUsedWhenNoneAreSetAndReusedInTurn()
        {
            var pie = new PieCharts { OutTextStyle = ChartsBase.ShowInfoStyle.None, DataSource = new List<double> { 1, 1, 1, 1 } };
            // ListColors was never set, yet it holds 16 colours after drawing. The first of them
            // fills the first quarter.
            var img = pie.GetImage();
            Assert.Equal(16, pie.ListColors.Count);
            AssertPiePixel(pie.ListColors[0], img, pie, 45);

            // With two colours and four quarters, the third and fourth slices, at 225° and 315°,
            // take red and green again, so the colours repeat in turn.
            pie.ListColors = new List<Color> { Color.Red, Color.Green };
            img = pie.GetImage();
            AssertPiePixel(Color.Red, img, pie, 225);
            AssertPiePixel(Color.Green, img, pie, 315);
        }

        [Fact]
        public void LegendGoesRightOrBottom()
        {
            var pie = new PieCharts();
            pie.ListColors = new List<Color>(Four);
            // 右侧: X = LeftWidth + Diameter + MiddleWidth + CutlineLeft, Y = TopHeight + 2 * CutlineTop
            AssertPixel(Color.Red, pie.GetImage(), 50 + pie.Diameter + 20 + 5 + 15, 50 + 5 + 5 + 5);
            // Switching CutlineValign to Bottom moves the first legend swatch below the pie, near
            // the left edge.
            pie.CutlineValign = ChartsBase.LabelValign.Bottom;
            // 底部: X = CutlineLeft, Y = TopHeight + Diameter + CutlineTop
            var img = pie.GetImage();
            AssertPixel(Color.Red, img, 5 + 15, 50 + pie.Diameter + 5 + 5);
            // 第二个图例向右移过 "c0 52" 的宽度 (31) + CutlineWidth + 3 * CutlineRight
            AssertPixel(Color.Green, img, 5 + 76 + 15, 50 + pie.Diameter + 5 + 5);

            var line = new LineCharts { CutlineValign = ChartsBase.LabelValign.Bottom };
            line.ListColors = new List<Color>(Four);
            // 底部图例的结点: (CutlineLeft + CutlineWidth / 2, TopHeight + RHeight + CutlineTop + CutlineHeight + 字号 / 2)
            AssertPixel(Color.Red, line.GetImage(), 5 + 15, 50 + 220 + 5 + 10 + 4);

            // BottomHeight is raised to 60 for the bar chart only. Its bottom legend swatch is
            // checked at the left, below the plot area.
            var bar = new BarCharts { CutlineValign = ChartsBase.LabelValign.Bottom, BottomHeight = 60 };
            bar.ListColors = new List<Color>(Four);
            // 条形图底部图例: (CutlineLeft, TopHeight + RHeight + CutlineTop)
            AssertPixel(Color.Red, bar.GetImage(), 5 + 15, 50 + 220 + 5 + 5);
        }

        // 图例框跟着最长的标题, 不论它排在前面还是最后
        [Fact]
        public void LegendBoxFitsTheLongestTitleWhereverItStands()
        {
            // Runs once for each chart type, with two titles whose longer one comes first and then
            // last. The rightmost red pixel, which is the legend border colour, in the top 150
            // rows must exist and must land at the same x both times.
            foreach (var make in new Func<ChartsBase>[] { () => new PieCharts(), () => new BarCharts(), () => new LineCharts() })
            {
                var rights = new List<int>();
                foreach (var titles in new[] { new[] { "aaaaaaaaaaaa", "aaaaaaaaaa" }, new[] { "aaaaaaaaaa", "aaaaaaaaaaaa" } })
                {
                    var chart = make();
                    chart.RightWidth = 300;
                    // ReinstallSize is needed after changing RightWidth, because
                    // ReinstallSizeFollowsChangedMargins shows that Size does not follow margin
                    // changes on its own.
                    chart.ReinstallSize();
                    chart.CutlineBorderOutColor = Color.Red;
                    chart.ListColors = new List<Color> { Color.Green, Color.Blue };
                    var d = new ChartsDataLists();
                    foreach (var t in titles)
                        d.Add(new ChartsValue(new ChartsColumn(t), new ChartsRow(t), 1), true);
                    chart.DataSource = d;
                    var img = chart.GetImage();
                    int right = 0;
                    for (int x = 0; x < img.Width; x++)
                        for (int y = 0; y < 150; y++)
                            if (img.GetPixel(x, y).ToArgb() == Color.Red.ToArgb())
                                right = x;
                    rights.Add(right);
                }
                Assert.True(rights[0] > 0);
                Assert.Equal(rights[1], rights[0]);
            }
        }

        // 条形图: 第 k 根条的左边 = LeftWidth + XInitGap + k * XGroupLength + ScaleLenght (组之间再隔一格),
        // 顶部 = TopHeight + RHeight - 值 * YGroupLength / YGroupValue - YInitGap
        [Fact]
        public void BarHeightsFollowYGroupValueAndYGroupLength()
        {
            // At 15 px per 10 units, c1 r0 = 56 is 84 px tall. Sampling 2 px below and above each
            // top edge checks that the bar stops exactly there.
            var bar = new BarCharts { IsPointInfo = false, YGroupValue = 10, YGroupLength = 15 };
            bar.ListColors = new List<Color>(Four);
            var img = bar.GetImage();
            int top = 50 + 220 - 36 - 5;
            AssertPixel(Color.Red, img, 70, top + 2);
            AssertPixel(Color.White, img, 70, top - 2);
            top = 50 + 220 - 20 - 5;
            AssertPixel(Color.Green, img, 100, top + 2);
            AssertPixel(Color.White, img, 100, top - 2);
            // 第二组的第一根 (c1, r0 = 56), 与组内第一根同色
            top = 50 + 220 - 84 - 5;
            // The second group starts after four slots of 30 px: three bars of the first group
            // plus one empty slot between groups. Its first bar takes the first colour again.
            AssertPixel(Color.Red, img, 55 + 4 * 30 + 15, top + 2);

            // 不显示刻度: 第一根条右边的 x 轴上没有刻度
            bar.IsScale = false;
            bar.XLineStyle = ChartsBase.LineStyle.None;
            AssertPixel(Color.White, bar.GetImage(), 55 + 30, 50 + 220 - 3);
        }

        [Fact]
        public void GroupStyleRowSwapsColumnsAndRows()
        {
            var bar = new BarCharts { IsPointInfo = false };
            bar.ListColors = new List<Color>(Four);
            // 按列: 第二根是 c0 r1 = 13; 按行: 第二根是 r0 c1 = 56
            int y = 50 + 220 - 30 - 5;
            AssertPixel(Color.White, bar.GetImage(), 100, y);
            bar.GroupStyle = ChartsBase.GroupStyles.Row;
            AssertPixel(Color.Green, bar.GetImage(), 100, y);

            var line = new LineCharts { IsPointInfo = false, AllAvgLineStyle = ChartsBase.LineStyle.None };
            line.ListColors = new List<Color>(Four);
            // 折线结点: x = LeftWidth + XInitGap + 行序号 * XGroupLength, y = TopHeight + RHeight - 值 * 2 - YInitGap
            var img = line.GetImage();
            AssertPixel(Color.Red, img, 55, 265 - 52 * 2);
            AssertPixel(Color.Green, img, 55 + 40, 265 - 20 * 2);
            line.GroupStyle = ChartsBase.GroupStyles.Row;
            img = line.GetImage();
            AssertPixel(Color.Red, img, 55 + 40, 265 - 15 * 2);
            AssertPixel(Color.Green, img, 55, 265 - 68 * 2);
        }

        [Fact]
        public void LineWithMoreSeriesThanColoursReusesThemInTurn()
        {
            var line = new LineCharts { IsPointInfo = false, AllAvgLineStyle = ChartsBase.LineStyle.None };
            line.ListColors = new List<Color> { Color.Red };
            // With a single colour, both series are drawn in red.
            var img = line.GetImage();
            AssertPixel(Color.Red, img, 55, 265 - 52 * 2);
            AssertPixel(Color.Red, img, 55, 265 - 15 * 2);
        }

        [Fact]
        public void LineAveragesAreDrawnAboveYMinValue()
        {
            var d = new ChartsDataLists();
            d.Add(new ChartsValue(new ChartsColumn("c0"), new ChartsRow("r0"), 30), true);
            d.Add(new ChartsValue(new ChartsColumn("c0"), new ChartsRow("r1"), 46), true);
            d.Add(new ChartsValue(new ChartsColumn("c1"), new ChartsRow("r0"), 60), true);
            d.Add(new ChartsValue(new ChartsColumn("c1"), new ChartsRow("r1"), 80), true);
            // Setting YMinValue to 20 shifts every height down by 20 units, so y = 265 - (value -
            // 20) * 2.
            var line = new LineCharts { IsPointInfo = false, YMinValue = 20, AvgLineStyle = ChartsBase.LineStyle.SolidLine, DataSource = d };
            line.ListColors = new List<Color>(Four);
            // y = TopHeight + RHeight - (值 - YMinValue) * 2 - YInitGap
            var img = line.GetImage();
            // c0 的平均值 38
            AssertPixel(Color.Red, img, 150, 265 - 18 * 2);
            // r0 的总平均值 45, 结点为黑色
            AssertPixel(Color.Black, img, 55, 265 - 25 * 2);
        }

        [Fact]
        public void PointInfoShowsTheValuesWhateverYMinValue()
        {
            // YMinValue 抬高 YGroupValue (10), 图表区里的一切下移 YGroupLength (20), 数值文字不变
            var line = new LineCharts { AllAvgLineStyle = ChartsBase.LineStyle.None };
            var shiftedLine = new LineCharts { AllAvgLineStyle = ChartsBase.LineStyle.None, YMinValue = 10 };
            // The rectangle covers the value text above the first node. Because it matches 20 px
            // lower in the shifted chart, the printed value is unaffected by YMinValue.
            AssertSameArea(line.GetImage(), shiftedLine.GetImage(), new Rectangle(40, 265 - 52 * 2 - 16, 30, 16), 20);
            var bar = new BarCharts();
            var shiftedBar = new BarCharts { YMinValue = 10 };
            AssertSameArea(bar.GetImage(), shiftedBar.GetImage(), new Rectangle(45, 265 - 24 * 2 - 16, 30, 16), 20);
        }

        [Fact]
        public void SaveImageWritesAPngOfTheControlsSize()
        {
            // A new Guid per run keeps the file name unique. The finally block deletes the file
            // even when an assertion fails.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            try
            {
                var bar = new BarCharts();
                bar.SaveImage(path);
                using (var saved = new Bitmap(path))
                {
                    // The format is checked through RawFormat's Guid, and the image size must
                    // equal the control's Size.
                    Assert.Equal(ImageFormat.Png.Guid, saved.RawFormat.Guid);
                    Assert.Equal(bar.Size, saved.Size);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
