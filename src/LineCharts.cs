/*
 * Draws a line chart as a WinForms control: axes, grid lines, tick labels, one polyline or curve
 * per data series, optional per-series and overall average lines, and an optional legend box. The
 * constructor fills in default styling and sample data. The designer-visible properties hold
 * layout and style values, and several getters clamp or reject out-of-range values at read time.
 * GetGraphics reads those properties and the data list in a single pass and draws everything onto
 * the Graphics it is handed, computing pixel positions from the group lengths and values. A static
 * template dictionary, together with SetTemplates, lets one instance copy chart properties from a
 * named template by reflection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Data;

namespace ElroMex
{
    #region 折线图
    /// <summary>
    /// 线条图
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(LineCharts), "Resources.lienimg.bmp")]
    [Description("该控件用于绘 折线图.")]
    public class LineCharts : ChartsBase
    {

        /// <summary>
        /// Sets up the designer defaults and a sample data set so the control shows a chart as soon
        /// as it is placed. The control size is set only after RWidth and RHeight are final,
        /// because Width and Height are derived from them.
        /// </summary>
        public LineCharts()
        {
            // RWidth and RHeight are assigned again further down, so after construction they hold
            // 230 and 220, not these values.
            this.RWidth = 300;
            this.RHeight = 200;

            this.ChartsBorderStyle = LineStyle.BoldLine;
            this.ChartsBorderColor = Color.Black;

            this.InfoTextFont = new Font("宋体", 10.0f, FontStyle.Regular);
            this.InfoTextColor = Color.Black;

            this.XInitGap = 5;
            this.YInitGap = 5;

            // With these defaults the y axis has 11 ticks 20 pixels apart, labelled 0, 10, …, 100,
            // so the top tick sits 5 + 10 × 20 = 205 pixels above the baseline.
            this.YMinValue = 0;
            this.YGroupValue = 10;
            this.YGroupCount = 11;
            this.YGroupLength = 20;

            // Horizontal spacing between consecutive rows (x positions) of the data.
            this.XGroupLength = 40;

            // A positive NodeSize draws filled dots of that diameter at each point, a negative one
            // takes the outline branch, and zero hides nodes.
            this.NodeSize = 6;

            this.YLineStyle = LineStyle.DottedLine;
            this.XLineStyle = LineStyle.DottedLine;

            this.XTextStyle = TextShowStyle.Level;

            this.AllAvgLineStyle = LineStyle.StubLine;
            this.XLineStyle = LineStyle.DottedLine;
            this.IsPointInfo = true;

            this.AllAvgLineColor = Color.Black;

            this.GroupStyle = GroupStyles.Column;

            this.AvgLineStyle = LineStyle.None;
            this.LineStyles = LineStyle.SolidLine;
            this.LineShowStyle = LineShowStyles.Broken;

            this.IsYText = true;
            this.IsXText = true;
            this.IsScale = true;
            

            this.YLineColor = Color.Black;
            this.XLineColor = Color.Black;
            this.XTextSeparateCount = 1;
            this.YTextSeparateCount = 1;
            RWidth = 230;
            RHeight = 220;
            // Uses this class's Width and Height, which include the margins around the plot area,
            // plus one pixel so the outer border rectangle drawn at Width × Height fits inside the
            // control.
            Size size = new Size();
            size.Width = this.Width + 1;
            size.Height = this.Height + 1;
            this.Size = size;
            // Sample data: two columns (c0, c1), each drawn as its own line, over six rows (r0 to
            // r5), which become the x positions.
            this.Chartslists.Add(new ChartsValue(new ChartsColumn("c0"), new ChartsRow("r0"), 52), true);
            this.Chartslists.Add(new ChartsValue(new ChartsColumn("c1"), new ChartsRow("r0"), 15), true);
            this.Chartslists.Add(new ChartsValue(new ChartsColumn("c0"), new ChartsRow("r1"), 68), true);
            this.Chartslists.Add(new ChartsValue(new ChartsColumn("c1"), new ChartsRow("r1"), 20), true);
            this.Chartslists.Add(new ChartsValue(new ChartsColumn("c0"), new ChartsRow("r2"), 5), true);
            this.Chartslists.Add(new ChartsValue(new ChartsColumn("c1"), new ChartsRow("r2"), 48), true);
            this.Chartslists.Add(new ChartsValue(new ChartsColumn("c0"), new ChartsRow("r3"), 53), true);
            this.Chartslists.Add(new ChartsValue(new ChartsColumn("c1"), new ChartsRow("r3"), 13), true);
            this.Chartslists.Add(new ChartsValue(new ChartsColumn("c0"), new ChartsRow("r4"), 88), true);
            this.Chartslists.Add(new ChartsValue(new ChartsColumn("c1"), new ChartsRow("r4"), 24), true);
            this.Chartslists.Add(new ChartsValue(new ChartsColumn("c0"), new ChartsRow("r5"), 83), true);
            this.Chartslists.Add(new ChartsValue(new ChartsColumn("c1"), new ChartsRow("r5"), 43), true);
            

        }

        #region 公共变量
     
        private int yTextSeparateCount;

        /// <summary>
        /// y轴文字分割显示(显示时1代表显示 2隔一个显示 n隔n-1个文字显示)
        /// </summary>
        [Browsable(true)]
        [DefaultValue(1)]
        [Category("图表设计")]
        [Description("y轴文字分割数,默认1")]
        public int YTextSeparateCount
        {
            get { return yTextSeparateCount; }
            set
            {
                // Values of zero or below become 1. Labels are drawn where the index modulo this
                // value is 0, so 1 labels every tick and 3 labels ticks 0, 3, 6 and so on.
                this.yTextSeparateCount = value <= 0 ? 1 : value;
            }
        }

        private int xTextSeparateCount;

        /// <summary>
        /// x轴文字分割显示(显示时1代表显示 2隔一个显示 n隔n-1个文字显示)
        /// </summary>
        [Browsable(true)]
        [DefaultValue(1)]
        [Category("图表设计")]
        [Description("y轴文字分割数,默认1")]
        public int XTextSeparateCount
        {
            get { return xTextSeparateCount; }
            set
            {
                // Same clamping as the y-axis count: a value of 0 or below becomes 1, which keeps
                // the modulo in the x-label loop from dividing by zero.
                this.xTextSeparateCount = value <= 0 ? 1 : value;
            }
        }

        private bool isScale;

        /// <summary>
        /// true x与y轴是否显示刻度,默认true
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Category("图表设计")]
        [Description("是否显示刻度,默认显示")]
        public bool IsScale
        {
            get { return isScale; }
            set { isScale = value; }
        }

        private Color yLineColor;

        /// <summary>
        /// y轴线条的颜色,默认黑色
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [Category("图表设计")]
        [Description("y轴线条的颜色,默认黑色")]
        public Color YLineColor
        {
            get { return yLineColor; }
            set { yLineColor = value; }
        }

        private Color xLineColor;

        /// <summary>
        /// x轴线条的颜色,默认黑色
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [Category("图表设计")]
        [Description("x轴线条的颜色,默认黑色")]
        public Color XLineColor
        {
            get { return xLineColor; }
            set { xLineColor = value; }
        }

        private bool isXText;

        /// <summary>
        /// x轴文字是否显示,默认显示
        /// </summary>
        [Description("是否显示x轴的刻度文字,默认显示")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Category("图表设计")]
        public bool IsXText
        {
            get { return isXText; }
            set { isXText = value; }
        }

        private bool isYText;

        /// <summary>
        /// y轴文字是否显示,默认显示
        /// </summary>
        [Description("是否显示x轴的刻度文字,默认显示")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Category("图表设计")]
        public bool IsYText
        {
            get { return isYText; }
            set { isYText = value; }
        }

        private int rwidth;

        /// <summary>
        /// 内部区域宽度,默认300
        /// </summary>
        [Description("图表区域宽度,默认300,最大10000,最小10")]
        [Browsable(true)]
        [DefaultValue(300)]
        [Category("图表设计")]
        public int RWidth
        {
            // The stored value is kept as set, but reads outside 10..10000 return 300. So setting
            // Width to a value that leaves too small a remainder makes the plot area fall back to
            // 300.
            get { return (rwidth <= 10000 && rwidth >= 10) ? rwidth : 300; }
            set { rwidth = value; }
        }

        private int rheight;

        /// <summary>
        /// 内部区域高度,默认200
        /// </summary>
        [Description("图表区域高度,默认200,最大10000,最小10")]
        [Browsable(true)]
        [DefaultValue(200)]
        [Category("图表设计")]
        public int RHeight
        {
            // Out-of-range stored heights read back as 200, just like RWidth reads back as 300.
            get { return (rheight <= 10000 && rheight >= 10) ? rheight : 200; }
            set { rheight = value; }
        }

        private Font infoTextFont;

        /// <summary>
        /// 提示信息字体(横竖坐标刻度文字,单位字体)
        /// 默认宋体
        /// </summary>
        [Description("提示信息字体(横竖坐标刻度文字,单位字体)\n默认宋体")]
        [Browsable(true)]
        [DefaultValue(typeof(Font), "宋体,10pt")]
        [Category("图表设计")]
        public Font InfoTextFont
        {
            get { return infoTextFont; }
            set { infoTextFont = value; }
        }

        private Color infoTextColor;

        /// <summary>
        /// 提示信息字体颜色(横竖坐标刻度文字,单位字体)
        /// 默认黑色
        /// </summary>
        [Description("提示信息字体颜色(横竖坐标刻度文字,单位字体)\n默认黑色")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [Category("图表设计")]
        public Color InfoTextColor
        {
            get { return infoTextColor; }
            set { infoTextColor = value; }
        }

        private string xUnit;

        /// <summary>
        /// x轴单位
        /// </summary>
        [Description("x轴单位,为空则不显示")]
        [Browsable(true)]
        [Category("图表设计")]
        public string XUnit
        {
            // The stored text is passed through DisposeString on each read. Drawing code treats an
            // empty or whitespace result as "no unit".
            get { return DisposeString(xUnit); }
            set { xUnit = value; }
        }

        private string yUnit;

        /// <summary>
        /// y轴单位
        /// </summary>
        [Description("y轴单位,为空则不显示")]
        [Browsable(true)]
        [Category("图表设计")]
        public string YUnit
        {
            get { return DisposeString(yUnit); }
            set { yUnit = value; }
        }

        private int xInitGap;

        /// <summary>
        /// x轴初始宽度
        /// </summary>
        [Description("x轴初始宽度,默认为5,最小0,最大100")]
        [Browsable(true)]
        [DefaultValue(5)]
        [Category("图表设计")]
        public int XInitGap
        {
            // Reads outside 0..100 return 5. The gap is the offset from the axis origin to the
            // first tick or row.
            get { return (xInitGap <= 100 && xInitGap >= 0) ? xInitGap : 5; }
            set { xInitGap = value; }
        }

        private int yInitGap;

        /// <summary>
        /// y轴初始高度
        /// </summary>
        [Description("y轴初始高度,默认为5,最小0,最大100")]
        [Browsable(true)]
        [DefaultValue(5)]
        [Category("图表设计")]
        public int YInitGap
        {
            get { return (yInitGap <= 100 && yInitGap >= 0) ? yInitGap : 5; }
            set { yInitGap = value; }
        }

        private double yMinValue;

        /// <summary>
        /// y轴初始值,默认为0
        /// </summary>
        [Description("y轴最小初始值")]
        [Browsable(true)]
        [DefaultValue(0d)]
        [Category("图表设计")]
        public double YMinValue
        {
            get { return yMinValue; }
            set { yMinValue = value; }
        }

        private double yGroupValue;

        /// <summary>
        /// y轴每组的卡分量
        /// </summary>
        [Description("y轴每组分量,不能小于0")]
        [Browsable(true)]
        [DefaultValue(0)]
        [Category("图表设计")]
        public double YGroupValue
        {
            get 
            {
                // This getter and the three group getters below throw instead of clamping. Drawing
                // reads them for every tick and point, so a value left at 0 or below fails the
                // whole paint.
                if (this.yGroupValue <= 0)
                    throw new InvalidOperationException("y轴每组分量必须大于0");
                return yGroupValue; 
            }
            set { yGroupValue = value; }
        }

        private int yGroupCount;

        /// <summary>
        /// y轴每组个数
        /// </summary>
        [Description("y轴分组个数,不能小于0")]
        [Browsable(true)]
        [DefaultValue(0)]
        [Category("图表设计")]
        public int YGroupCount
        {
            get
            {
                if (this.yGroupCount <= 0)
                    throw new InvalidOperationException("y轴分组个数必须大于0");
                return yGroupCount;
            }
            set { yGroupCount = value; }
        }

        private double yGroupLength;

        /// <summary>
        /// y轴每组长度
        /// </summary>
        [Description("y轴分组长度,不能小于0")]
        [Browsable(true)]
        [DefaultValue(0)]
        [Category("图表设计")]
        public double YGroupLength
        {
            get 
            {
                if (this.yGroupLength <= 0)
                    throw new InvalidOperationException("y轴分组长度必须大于0");
                return yGroupLength; 
            }
            set { yGroupLength = value; }
        }

        private double  xGroupLength;

        /// <summary>
        /// x轴每组长度
        /// </summary>
        [Description("x轴分组长度,不能小于0")]
        [Browsable(true)]
        [DefaultValue(0)]
        [Category("图表设计")]
        public double XGroupLength
        {
            get 
            {
                if (this.xGroupLength <= 0)
                    throw new InvalidOperationException("x轴分组长度必须大于0");
                return xGroupLength; 
            }
            set { xGroupLength = value; }
        }

        private LineStyle xLineStyle;

        /// <summary>
        /// x轴每组线样式,默认虚线
        /// </summary>
        [Description("x轴每组线条样式,默认是虚线")]
        [Browsable(true)]
        [DefaultValue(typeof(LineStyle),"DottedLine")]
        [Category("图表设计")]
        public LineStyle XLineStyle
        {
            get { return xLineStyle; }
            set { xLineStyle = value; }
        }

        private LineStyle yLineStyle;

        /// <summary>
        /// y轴每组线样式,默认虚线
        /// </summary>
        [Description("y轴每组线条样式,默认是虚线")]
        [Browsable(true)]
        [DefaultValue(typeof(LineStyle), "DottedLine")]
        [Category("图表设计")]
        public LineStyle YLineStyle
        {
            get { return yLineStyle; }
            set { yLineStyle = value; }
        }

        private TextShowStyle xTextStyle;

        /// <summary>
        /// x轴文字样式
        /// </summary>
        [Description("x轴文字显示样式,默认水平显示")]
        [Browsable(true)]
        [DefaultValue(typeof(TextShowStyle), "Level")]
        [Category("图表设计")]
        public TextShowStyle XTextStyle
        {
            get { return xTextStyle; }
            set { xTextStyle = value; }
        }

        private LineStyle lineStyles;

        /// <summary>
        /// 线条样式,默认细线
        /// </summary>
        [Description("折线线条的样式,默认细线")]
        [Browsable(true)]
        [DefaultValue(typeof(LineStyle), "SolidLine")]
        [Category("图表设计")]
        public LineStyle LineStyles
        {
            get { return lineStyles; }
            set { lineStyles = value; }
        }

        private LineStyle avgLineStyle;

        /// <summary>
        /// 平均值线条样式,默认不显示
        /// </summary>
        [Description("每组数据平均值线条样式,默认不显示")]
        [Browsable(true)]
        [DefaultValue(typeof(LineStyle), "None")]
        [Category("图表设计")]
        public LineStyle AvgLineStyle
        {
            get { return avgLineStyle; }
            set { avgLineStyle = value; }
        }

        private LineStyle allAvgLineStyle;

        /// <summary>
        /// 所有平均值线条样式,默认短线
        /// </summary>
        [Description("所有数据平均值线条样式,默认短线")]
        [Browsable(true)]
        [DefaultValue(typeof(LineStyle), "StubLine")]
        [Category("图表设计")]
        public LineStyle AllAvgLineStyle
        {
            get { return allAvgLineStyle; }
            set { allAvgLineStyle = value; }
        }

        private bool isPointInfo;

        /// <summary>
        /// 是否显示折线点的提示值,默认显示
        /// </summary>
        [Description("折线点的提示值,默认显示")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Category("图表设计")]
        public bool IsPointInfo
        {
            get { return isPointInfo; }
            set { isPointInfo = value; }
        }

        private Color allAvgLineColor;

        /// <summary>
        /// 平均值线条颜色
        /// </summary>
        [Description("所有数据平均值线条颜色\n默认黑色")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [Category("图表设计")]
        public Color AllAvgLineColor
        {
            get { return allAvgLineColor; }
            set { allAvgLineColor = value; }
        }

        private LineStyle chartsBorderStyle;

        /// <summary>
        /// 图表边界线样式
        /// 默认粗线
        /// </summary>
        [Description("图表边界线样式\n默认粗线")]
        [Browsable(true)]
        [DefaultValue(typeof(LineStyle), "BoldLine")]
        [Category("图表设计")]
        public LineStyle ChartsBorderStyle
        {
            get { return chartsBorderStyle; }
            set { chartsBorderStyle = value; }
        }

        private Color chartsBorderColor;

        /// <summary>
        /// 图表边界线颜色
        /// 默认黑色
        /// </summary>
        [Description("图表边界线颜色\n默认黑色")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [Category("图表设计")]
        public Color ChartsBorderColor
        {
            get { return chartsBorderColor; }
            set { chartsBorderColor = value; }
        }

        private int nodeSize;

        /// <summary>
        /// 折线结点的大小,负数时绘制空心结点,0代表不显示
        /// 默认为6
        /// </summary>
        [Description("结点大小\n默认6,最大100,最小-100")]
        [Browsable(true)]
        [DefaultValue(6)]
        [Category("图表设计")]
        public int NodeSize
        {
            // Reads outside -100..100 return 2, not the documented default of 6.
            get { return (nodeSize <= 100 && nodeSize >= -100) ? nodeSize : 2; }
            set { nodeSize = value; }
        }

        private LineShowStyles lineShowStyle;

        /// <summary>
        /// 线条样式样式
        /// 默认折线
        /// </summary>
        [Description("线条样式\n默认折线")]
        [Browsable(true)]
        [DefaultValue(typeof(LineShowStyles), "Broken")]
        [Category("图表设计")]
        public LineShowStyles LineShowStyle
        {
            get { return lineShowStyle; }
            set { lineShowStyle = value; }
        }

        private GroupStyles groupStyle;
        /// <summary>
        /// 数据分组样式
        /// </summary>
        [Description("分组样式(以什么分组)")]
        [Browsable(true)]
        [DefaultValue(typeof(GroupStyles), "Column")]
        [Category("图表设计")]
        public GroupStyles GroupStyle
        {
            get { return groupStyle; }
            set { groupStyle = value; }
        }

        [Description("获取实际宽度")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Category("整体设计")]
        public int Width
        {
            // Hides the control's own Width with the full chart width: plot area plus left, middle
            // and right margins. Example: with margins summing to 80, RWidth 230 gives 310.
            get { return RWidth + LeftWidth + MiddleWidth + RightWidth; }
            // Setting the total width stores only the plot-area part, then resizes the control.
            // Example: setting 380 with margins of 80 stores RWidth 300.
            set { this.RWidth = value- (LeftWidth + MiddleWidth + RightWidth); SetSize(); }
        }

        [Description("获取实际高度")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Category("整体设计")]
        public int Height
        {
            get { return RHeight + TopHeight + BottomHeight; }
            // Only the top and bottom margins are added vertically; there is no middle term as
            // there is for width.
            set { this.RHeight = value - (TopHeight + BottomHeight); SetSize(); }
        }

        /// <summary>
        /// Keeps the control one pixel larger than the drawn chart in each direction, so the right
        /// and bottom edges of the border are visible.
        /// </summary>
        protected void SetSize()
        {
            Size size = this.Size;
            size.Width = this.Width + 1;
            size.Height = this.Height + 1;
            this.Size = size;
        }
        #endregion

        #region 图表模板

        /// <summary>
        /// Static, so every LineCharts instance in the process shares the same set of named
        /// templates.
        /// </summary>
        private static Dictionary<string, LineCharts> templateLineCharts = new Dictionary<string, LineCharts>();

        [System.ComponentModel.Browsable(false)]
        public static Dictionary<string, LineCharts> TemplateLineCharts
        {
            get { return templateLineCharts; }
            set { templateLineCharts = value; }
        }
        #endregion

        #region 重写父类方法
        /// <summary>
        /// After the base class recomputes its layout, the control is resized from the possibly
        /// changed margins and plot size.
        /// </summary>
        public override void ReinstallSize()
        {
            base.ReinstallSize();
            Size size = this.Size;
            size.Width = this.Width + 1;
            size.Height = this.Height + 1;
            this.Size = size;
        }

        /// <summary>
        /// 在此方法内获取Graphics
        /// </summary>
        /// <param name="g"></param>
        protected override void GetGraphics(System.Drawing.Graphics g)
        {
            // Drawing order matters because later calls paint over earlier ones: background,
            // border, title, plot fill, axes, grid and ticks, point positions, average line,
            // series lines, legend, units, and finally the legend frame.
            try
            {
                #region 初始化
                // This pen is reused for the y grid, then replaced for the x grid, and again for
                // the series lines.
                Pen p = new Pen(Color.Black);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                #region 外边界
                if (this.BackGroundColor != Color.Transparent)
                {
                    // A transparent background skips Clear, so whatever is already in the Graphics
                    // stays visible.
                    g.Clear(this.BackGroundColor);
                }
                Pen p1 = new Pen(this.BorderColor);
                // GetPenStyle applies the style to the pen. A false result means that style draws
                // nothing, and the element is skipped throughout this method.
                bool res = GetPenStyle(p1, this.BorderStyle);
                if (res)
                    g.DrawRectangle(p1, 0, 0, Width, Height);
                #endregion
                #region 设置总标题
                DrawTitle(g, this.Width);
                #endregion
                #region 设置图表区

                // Plot-area anchors: the origin at the bottom-left, the top of the y axis, and the
                // right end of the x axis. Every later coordinate is measured from these.
                PointF zeroPointF = new PointF(LeftWidth, TopHeight + RHeight);
                PointF heightPointF = new PointF(LeftWidth, TopHeight);
                PointF widthPointF = new PointF(LeftWidth + RWidth, TopHeight + RHeight);

                if(this.ChartsBackColor!=Color.Transparent)
                    g.FillRectangle(new SolidBrush(this.ChartsBackColor), zeroPointF.X, heightPointF.Y, this.RWidth, this.RHeight);
                using (Pen p2 = new Pen(this.ChartsBorderColor))
                {
                    bool isSucceed = GetPenStyle(p2, this.ChartsBorderStyle);
                    if (isSucceed)
                    {

                        // Only the left and bottom edges of the plot area are drawn, forming the
                        // two axes.
                        g.DrawLine(p2, heightPointF, zeroPointF);
                        g.DrawLine(p2, zeroPointF, widthPointF);
                    }
                }
                #endregion

                ChartsDataLists tempChartsLists = new ChartsDataLists();
                // With Row grouping, the list returned by ConvertChartsDataListColumnsAndRows is
                // drawn instead of Chartslists. Below, rows always give x positions and columns
                // always give separate lines.
                if (this.GroupStyle == GroupStyles.Row)
                {
                    tempChartsLists = ConvertChartsDataListColumnsAndRows(this.Chartslists);
                }
                else
                {
                    tempChartsLists = this.Chartslists;
                }
                #region 设置线条的颜色

                // Colors are built once from Colors and then reused on later paints, as long as
                // ListColors is not empty.
                if (ListColors.Count <= 0)
                {
                    ListColors = GetColors(Colors);
                }

                #endregion

                #region 填写横竖坐标单位及刻度文字

                #region y轴个个属性初始化
                SolidBrush brush = new SolidBrush(this.InfoTextColor);
                p.Color = Color.Black;
                bool isYLine = GetPenStyle(p, this.YLineStyle);
                // Half the font size is used as a small padding between labels and axes.
                float fontSize = this.InfoTextFont.Size;
                StringFormat format = new StringFormat();

                // Far alignment with centre line alignment makes each y label end just left of its
                // anchor, vertically centred on the tick.
                format.Alignment = StringAlignment.Far;
                format.LineAlignment = StringAlignment.Center;
                p.Color = YLineColor;

                #endregion

                #region y轴刻度及刻度文字
                // Tick i sits i × YGroupLength pixels above the first tick, which is YInitGap
                // above the baseline.
                for (int i = 0; i < this.YGroupCount; i++)
                {
                    //绘制y轴刻度文字及每组y轴线条
                    if (isYLine)
                    {
                        g.DrawLine(p, zeroPointF.X, zeroPointF.Y - YInitGap - i * (float)YGroupLength, widthPointF.X, widthPointF.Y - YInitGap - i * (float)YGroupLength);
                    }
                    if (this.IsScale)
                    {
                        // A 5-pixel tick mark pointing right from the y axis into the plot area.
                        g.DrawLine(new Pen(Color.Black), zeroPointF.X, zeroPointF.Y - YInitGap - i * (float)YGroupLength, zeroPointF.X + 5, zeroPointF.Y - YInitGap - i * (float)YGroupLength);
                    }
                    // Labels show YMinValue + i × YGroupValue, thinned out by YTextSeparateCount.
                    if (this.IsYText)
                        if (i % YTextSeparateCount == 0)
                        {
                            g.DrawString((this.YMinValue + i * YGroupValue).ToString(), this.InfoTextFont, brush, zeroPointF.X - fontSize / 2, widthPointF.Y - YInitGap - i * (float)YGroupLength, format);
                        }
                }
                #endregion

                #region 绘制x轴刻度及刻度文字
                // A fresh format for the x labels, since the y-label format was right-aligned.
                format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                #region x轴折线结点的坐标位置
                // Indexed [column, row]: the pixel position of every data value, computed in the
                // row loop and joined into lines per column later.
                Point[,] possXPoint = new Point[tempChartsLists.Columns.Count, tempChartsLists.Rows.Count];
                #endregion
                p = new Pen(Color.Black);
                bool isXLine = GetPenStyle(p, this.XLineStyle);
                // One point per row for the overall-average line, at the mean of all columns in
                // that row.
                PointF[] pointf = new PointF[tempChartsLists.Rows.Count];
                // Far line alignment places text above its anchor point, so value labels sit on
                // top of their nodes.
                StringFormat format1 = new StringFormat();
                format1.LineAlignment = StringAlignment.Far;
                format1.Alignment = StringAlignment.Center;
                for (int i = 0; i < tempChartsLists.Rows.Count; i++)
                {
                    // Example with the defaults (gap 5, spacing 40): row r5 lands at LeftWidth + 5
                    // + 5 × 40 = LeftWidth + 205, inside the 230-pixel plot area.
                    int xpos = (int)(heightPointF.X + XInitGap + i * XGroupLength);
                    if (isXLine)
                    {
                        p.Color = XLineColor;
                        g.DrawLine(p, xpos, heightPointF.Y, xpos, zeroPointF.Y);
                    }
                    if (IsScale)
                    {
                        // A 5-pixel tick mark pointing up from the x axis.
                        g.DrawLine(new Pen(Color.Black), xpos, zeroPointF.Y, xpos, zeroPointF.Y - 5);
                    }
                    // Vertical text style switches the shared format to vertical text. The format
                    // is not reset inside the loop, so the flags hold for every remaining row.
                    if (this.XTextStyle == TextShowStyle.Vertical)
                    {
                        format.Alignment = StringAlignment.Near;
                        format.LineAlignment = StringAlignment.Center;
                        format.FormatFlags = StringFormatFlags.DirectionVertical;
                    }
                    if (this.IsXText)
                        if (i % XTextSeparateCount == 0)
                        {
                            g.DrawString(tempChartsLists.Rows[i].Title, this.InfoTextFont, brush, xpos, zeroPointF.Y + fontSize / 2, format);
                        }

                    double avgValue = 0;

                    #region 计算折线图的显示

                    for (int j = 0; j < tempChartsLists.Columns.Count; j++)
                    {
                        // The value is shifted by YMinValue, so the minimum maps onto the first
                        // tick rather than the baseline.
                        double yPos = tempChartsLists[tempChartsLists.Rows[i], tempChartsLists.Columns[j]] - this.YMinValue;
                        // Pixels per unit come out as YGroupLength / YGroupValue. Example: value
                        // 52, min 0, group value 10, length 20 → 104 pixels, so y = TopHeight +
                        // 220 − 104 − 5 = TopHeight + 111. The int cast truncates.
                        int alignYPos = (int)(this.TopHeight + this.RHeight - (this.YGroupLength * yPos / (YGroupValue / YGroupLength)) / this.YGroupLength - YInitGap);
                        possXPoint[j, i] = new Point(xpos, alignYPos);

                        if (this.IsPointInfo)
                        {
                            // Adding YMinValue back shows the original value, rounded to two
                            // decimals.
                            g.DrawString(Math.Round(yPos + this.YMinValue, 2).ToString(), this.InfoTextFont, new SolidBrush(this.InfoTextColor), possXPoint[j, i], format1);
                        }
                        // Sums the shifted values, so the row mean below is already relative to
                        // YMinValue and needs no further shift.
                        avgValue += yPos;
                    }
                    #endregion

                    #region 计算线条平均值
                    double allYPos = avgValue / tempChartsLists.Columns.Count;
                    // Same pixel mapping as the individual points, applied to the row mean.
                    int allAlignYPos = (int)(this.TopHeight + this.RHeight - (this.YGroupLength * allYPos / (YGroupValue / YGroupLength)) / this.YGroupLength - YInitGap);
                    pointf[i] = new Point(xpos, allAlignYPos);
                    #endregion
                }
                #endregion

                #region 绘制折线图所有平均值及每个结点的值
                Pen allAvgPen = new Pen(this.AllAvgLineColor);
                // The result is also read during the legend pass, where it is cleared after the
                // overall-average entry is drawn once.
                bool isAvgAllLine = GetPenStyle(allAvgPen, this.AllAvgLineStyle);

                if (isAvgAllLine)
                {
                    // A single row gives a single point, so no line is drawn for it. Only its node
                    // and label appear.
                    if (pointf.Length > 1)
                    {
                        // Broken draws straight segments. Any other LineShowStyle draws a cardinal
                        // spline through the same points.
                        if (this.LineShowStyle == LineShowStyles.Broken)
                        {

                            g.DrawLines(allAvgPen, pointf);
                        }
                        else
                        {
                            g.DrawCurve(allAvgPen, pointf);
                        }
                    }


                    for (int i = 0; i < pointf.Length; i++)
                    {
                        if (this.NodeSize != 0 && NodeSize >= -100 && NodeSize <= 100)
                        {
                            if (NodeSize > 0)
                            {
                                // NodeSize / 2 is integer division, so a size of 6 gives a 3-pixel
                                // offset that centres the dot on the point.
                                g.FillEllipse(new SolidBrush(this.InfoTextColor), pointf[i].X - NodeSize / 2, pointf[i].Y - NodeSize / 2, NodeSize, NodeSize);
                            }
                            else
                            {
                                g.DrawEllipse(new Pen(this.InfoTextColor), pointf[i].X - NodeSize / 2, pointf[i].Y - NodeSize / 2, NodeSize, NodeSize);
                            }
                        }

                        if (this.IsPointInfo)
                        {
                            // The label is recomputed from the unshifted stored values, so it
                            // shows the real row mean rather than the shifted one used for
                            // placement.
                            double avgPoint = 0;
                            for (int j = 0; j < tempChartsLists.Columns.Count; j++)
                            {
                                avgPoint += tempChartsLists[tempChartsLists.Columns[j], tempChartsLists.Rows[i]];
                            }
                            avgPoint = avgPoint / tempChartsLists.Columns.Count;
                            g.DrawString(Math.Round(avgPoint, 2).ToString(), this.InfoTextFont, new SolidBrush(this.InfoTextColor), pointf[i], format1);
                        }
                    }
                }

                #endregion

                #region 绘制每组数据的折线

                // Running horizontal offset of the next legend entry when the legend is laid out
                // below the chart.
                int cutlineRight = 0;
                p = new Pen(Color.Black);
                bool isLine = GetPenStyle(p, this.LineStyles);

                Color c = new Color();

                // levelT true means a legend stacked vertically to the right of the plot; false
                // means a legend laid out in a row below it.
                bool levelT = true;
                int leftP = 0;
                int topP = 0;
                int maxLine = 0;
                // maxLine and maxTop accumulate the width and height of the legend frame drawn
                // after the loop.
                int maxTop = 0;
                if (this.IsCutlineShow)
                {

                    if (this.CutlineValign == LabelValign.Right)
                    {
                        levelT = true;
                        // To the right of the plot area and middle margin, offset by CutlineLeft
                        // and CutlineTop.
                        leftP = this.LeftWidth + this.RWidth + this.MiddleWidth + this.CutlineLeft;
                        topP = this.TopHeight + this.CutlineTop;
                    }
                    else
                    {
                        levelT = false;
                        leftP = this.CutlineLeft;
                        // Below the plot area, starting CutlineLeft from the control's left edge.
                        topP = this.TopHeight + this.RHeight + this.CutlineTop;
                    }
                }
                // Each column becomes one series: nodes, optional average line, connecting line,
                // and legend entry.
                for (int i = 0; i < tempChartsLists.Columns.Count; i++)
                {
                    Point[] partPoint = new Point[tempChartsLists.Rows.Count];
                    // Colors repeat once the series count exceeds the palette size.
                    c = ListColors[i % ListColors.Count];
                    p.Color = c;
                    // The shared brush starts each series in the series colour. The legend code
                    // later switches it to text colours, so this reset is what restores it.
                    brush.Color = c;
                    double average = 0;
                    for (int j = 0; j < tempChartsLists.Rows.Count; j++)
                    {
                        partPoint[j] = possXPoint[i, j];

                        if (this.NodeSize != 0 && NodeSize >= -100 && NodeSize <= 100)
                        {
                            if (NodeSize > 0)
                            {
                                g.FillEllipse(brush, partPoint[j].X - NodeSize / 2, partPoint[j].Y - NodeSize / 2, NodeSize, NodeSize);
                            }
                            else
                            {
                                g.DrawEllipse(new Pen(c), partPoint[j].X - NodeSize / 2, partPoint[j].Y - NodeSize / 2, NodeSize, NodeSize);
                            }
                        }

                        // Sums unshifted values for the series mean. YMinValue is subtracted only
                        // when converting to pixels.
                        average += tempChartsLists[tempChartsLists.Columns[i], tempChartsLists.Rows[j]];
                    }

                    #region 每组数据平均值绘制
                    Pen avgPen = new Pen(p.Color);
                    // A fresh pen per series, so restyling it for the overall-average legend entry
                    // does not carry over to the next series.
                    bool avgIsLine = GetPenStyle(avgPen, this.AvgLineStyle);
                    if (avgIsLine)
                    {
                        double allAvg = average / tempChartsLists.Rows.Count;
                        // Same mapping as the points. Example: mean 43.5, min 0, group value 10,
                        // length 20 → 87 pixels above the first tick.
                        int allAvgAlignYPos = (int)(this.TopHeight + this.RHeight - this.YGroupLength * (allAvg - this.YMinValue) / (this.YGroupValue / this.YGroupLength) / this.YGroupLength - YInitGap);
                        g.DrawLine(avgPen, zeroPointF.X, allAvgAlignYPos, widthPointF.X, allAvgAlignYPos);
                        StringFormat tformat = new StringFormat();
                        tformat.LineAlignment = StringAlignment.Center;
                        tformat.Alignment = StringAlignment.Far;
                        // Right-aligned at the y axis, so the mean value reads to the left of the
                        // axis on the level of its line.
                        g.DrawString(Math.Round(allAvg, 2).ToString(), this.InfoTextFont, new SolidBrush(avgPen.Color), zeroPointF.X, allAvgAlignYPos, tformat);
                    }
                    #endregion


                    if (isLine)
                    {
                        // As with the average line, one row gives no connecting line.
                        if (partPoint.Length > 1)
                        {
                            if (this.LineShowStyle == LineShowStyles.Broken)
                            {
                                g.DrawLines(p, partPoint);
                            }
                            else
                            {
                                g.DrawCurve(p, partPoint);
                            }
                        }
                    }

                    #region 绘制折线图数据注释
                    if (this.IsCutlineShow)
                    {
                        if (levelT)
                        {

                            // Series entry i sits in slot i. Both topP and this term add
                            // CutlineTop, so the first entry starts two CutlineTop offsets below
                            // TopHeight.
                            int heightPos = (i) * (this.CutlineHeight + this.CutlineGap) + this.CutlineTop + topP;
                            g.DrawLine(p, leftP, heightPos, leftP + this.CutlineWidth, heightPos);

                            if (this.NodeSize > 0)
                            {
                                // The legend marker dot is centred on the sample line segment.
                                // Outline nodes are not drawn in the legend.
                                g.FillEllipse(brush, leftP - NodeSize / 2 + this.CutlineWidth / 2, heightPos - NodeSize / 2, NodeSize, NodeSize);
                            }
                            // Switches the brush to the legend text colour for this entry's
                            // caption.
                            brush.Color = this.CutlineInfoTextColor;
                            String str = tempChartsLists.Columns[i].Title;
                            int lastLine = maxLine;
                            // The frame width is at least the sample-line width, widened to the
                            // caption width plus 25 when the caption is longer.
                            maxLine = this.CutlineWidth;
                            maxTop += this.CutlineHeight + 5;
                            int x = this.GetCharacterWidth(str, this.CutlineInfoTextFont.Size) + this.CutlineRight + this.CutlineWidth;
                            if (x > maxLine)
                            {
                                maxLine = x + 25;
                            }
                            g.DrawString(str, this.CutlineInfoTextFont, brush, leftP + this.CutlineRight + this.CutlineWidth, heightPos - this.CutlineInfoTextFont.Size / 2);
                            if (avgIsLine)
                            {
                                // Per-series average entries go after all series entries, in slot
                                // Columns.Count + i.
                                heightPos = (tempChartsLists.Columns.Count + i) * (this.CutlineHeight + this.CutlineGap) + this.CutlineTop + topP;
                                g.DrawLine(avgPen, leftP, heightPos, leftP + this.CutlineWidth, heightPos);
                                maxLine += 26;
                                maxTop += this.CutlineHeight + 5;
                                g.DrawString(str + "平均值", this.CutlineInfoTextFont, brush, leftP + this.CutlineRight + this.CutlineWidth, heightPos - this.CutlineInfoTextFont.Size / 2);

                                // The overall-average entry is drawn only once, in slot
                                // Columns.Count × 2, after both blocks. Clearing the flag stops
                                // later series from repeating it. The plot's own average line was
                                // already drawn before this loop.
                                if (isAvgAllLine)
                                {
                                    maxTop += this.CutlineHeight + 5;
                                    GetPenStyle(avgPen, this.AllAvgLineStyle);
                                    avgPen.Color = this.AllAvgLineColor;
                                    brush.Color = this.AllAvgLineColor;
                                    isAvgAllLine = false;
                                    heightPos = (tempChartsLists.Columns.Count * 2) * (this.CutlineHeight + this.CutlineGap) + this.CutlineTop + topP;
                                    g.DrawLine(avgPen, leftP, heightPos, leftP + this.CutlineWidth, heightPos);
                                    g.DrawString("总平均值", this.CutlineInfoTextFont, brush, leftP + this.CutlineRight + this.CutlineWidth, heightPos - this.CutlineInfoTextFont.Size / 2);
                                    if (this.NodeSize > 0)
                                    {
                                        g.FillEllipse(brush, leftP - NodeSize / 2 + this.CutlineWidth / 2, heightPos - NodeSize / 2, NodeSize, NodeSize);
                                    }
                                }
                            }
                            else
                            {
                                // Without per-series average lines, the overall-average entry goes
                                // in slot Columns.Count, right after the series entries.
                                maxTop += 3;
                                if (isAvgAllLine)
                                {
                                    maxTop += this.CutlineHeight + 5;
                                    GetPenStyle(avgPen, this.AllAvgLineStyle);
                                    avgPen.Color = this.AllAvgLineColor;
                                    isAvgAllLine = false;
                                    brush.Color = this.AllAvgLineColor;
                                    heightPos = (tempChartsLists.Columns.Count) * (this.CutlineHeight + this.CutlineGap) + this.CutlineTop + topP;
                                    g.DrawLine(avgPen, leftP, heightPos, leftP + this.CutlineWidth, heightPos);
                                    g.DrawString("总平均值", this.CutlineInfoTextFont, brush, leftP + this.CutlineRight + this.CutlineWidth, heightPos - this.CutlineInfoTextFont.Size / 2);
                                    if (this.NodeSize > 0)
                                    {
                                        g.FillEllipse(brush, leftP - NodeSize / 2 + this.CutlineWidth / 2, heightPos - NodeSize / 2, NodeSize, NodeSize);
                                    }
                                }

                            }
                            // Keeps the widest entry seen so far, since maxLine was reset for this
                            // entry above.
                            maxLine = Math.Max(maxLine, lastLine);
                        }
                        else
                        {
                            // In the below-chart layout, entries run left to right, each starting
                            // where the previous one's text ended.
                            int widthPos = leftP + cutlineRight;
                            g.DrawLine(p, leftP + cutlineRight, topP + this.CutlineHeight + this.CutlineInfoTextFont.Size / 2, widthPos + this.CutlineWidth, topP + this.CutlineInfoTextFont.Size / 2 + this.CutlineHeight);
                            if (this.NodeSize > 0)
                            {
                                g.FillEllipse(brush, leftP - NodeSize / 2 + cutlineRight + this.CutlineWidth / 2, topP - NodeSize / 2 + this.CutlineInfoTextFont.Size / 2 + this.CutlineHeight, NodeSize, NodeSize);
                            }
                            brush.Color = this.CutlineInfoTextColor;
                            String str = tempChartsLists.Columns[i].Title;
                            g.DrawString(str, this.CutlineInfoTextFont, brush, widthPos + this.CutlineRight + this.CutlineWidth, topP + this.CutlineHeight);
                            // Advances by caption width plus the sample line and three
                            // CutlineRight gaps. The average entry then continues from that new
                            // offset.
                            cutlineRight += this.GetCharacterWidth(str, (int)this.CutlineInfoTextFont.Size) + this.CutlineWidth + this.CutlineRight * 3;
                            if (avgIsLine)
                            {
                                widthPos = cutlineRight + leftP;
                                g.DrawLine(avgPen, leftP + cutlineRight, topP + this.CutlineHeight + this.CutlineInfoTextFont.Size / 2, widthPos + this.CutlineWidth, topP + this.CutlineInfoTextFont.Size / 2 + this.CutlineHeight);
                                g.DrawString(str + "平均值", this.CutlineInfoTextFont, brush, widthPos + this.CutlineRight + this.CutlineWidth, topP + this.CutlineHeight);
                                cutlineRight += this.GetCharacterWidth(str + "平均值", (int)this.CutlineInfoTextFont.Size) + this.CutlineWidth + this.CutlineRight * 3;
                            }
                            if (IsCutlineShow)
                            {
                                // In this layout the frame size is simply recomputed from the
                                // total run width, with a single-row height.
                                maxLine = cutlineRight + 15;
                                maxTop = this.CutlineHeight + 15;
                            }
                        }
                    }
                    #endregion

                }

                // The unit text is drawn only when it contains more than whitespace.
                if (this.XUnit != String.Empty && !String.IsNullOrEmpty(this.XUnit) && this.XUnit.Trim() != "")
                {

                    StringFormat unitFormat = new StringFormat();
                    // Moves the anchor just below the right end of the x axis. Right alignment
                    // keeps the text ending at the axis end.
                    widthPointF.Y = widthPointF.Y + fontSize / 2;
                    unitFormat.LineAlignment = StringAlignment.Near;
                    unitFormat.Alignment = StringAlignment.Far;
                    g.DrawString(this.XUnit, this.InfoTextFont, new SolidBrush(this.InfoTextColor), widthPointF, unitFormat);
                }

                if (this.YUnit != String.Empty && !String.IsNullOrEmpty(this.YUnit) && this.YUnit.Trim() != "")
                {
                    StringFormat unitFormat = new StringFormat();
                    // Moves the anchor just left of the top of the y axis, so the unit text ends
                    // beside the axis top.
                    heightPointF.X = heightPointF.X - fontSize / 2;
                    unitFormat.LineAlignment = StringAlignment.Near;
                    unitFormat.Alignment = StringAlignment.Far;
                    g.DrawString(this.YUnit, this.InfoTextFont, new SolidBrush(this.InfoTextColor), heightPointF, unitFormat);
                }

                if (this.IsCutlineShow)
                {
                    // The flag used in the loop may already be cleared, so the overall-average
                    // style is checked again here to give the frame a minimum width of 100.
                    if (maxLine < 100 && GetPenStyle(allAvgPen, AllAvgLineStyle))
                        maxLine = 100;
                    // Frame offsets of 10 pixels left and 16 up leave room around the first entry.
                    // The below-chart layout uses different offsets.
                    Rectangle rec = new Rectangle(leftP - 10, topP + CutlineTop - 16, maxLine, maxTop);
                    if (!levelT)
                    {
                        rec = new Rectangle(leftP - 10, topP + CutlineHeight - 8, maxLine, maxTop);
                    }
                    // The frame reuses the series pen, restyled with the legend border style and
                    // colour.
                    if (GetPenStyle(p, this.CutlineOutBorder))
                    {
                        p.Color = this.CutlineBorderOutColor;
                        g.DrawRectangle(p, rec);
                    }
                }
                #endregion
                #endregion
                #endregion
            }
            finally
            {
                // Disposes the Graphics it was handed, so the caller must not use it after this
                // method returns.
                if (g != null)
                    g.Dispose();
            }
        }
        #endregion

        #region 模板设置
        /// <summary>
        /// Copies chart properties from the template registered under TemplateName. Nothing happens
        /// when the name is empty or not registered.
        /// </summary>
        protected void SetTemplates()
        {
            if (!string.IsNullOrEmpty(this.TemplateName) && TemplateLineCharts.ContainsKey(this.TemplateName))
            {
                // Properties are read from the template's runtime type by name, so each one is
                // looked up on the template by the name found on this instance.
                Type type = this.GetType();
                LineCharts template = TemplateLineCharts[this.TemplateName];
                Type type2 = template.GetType();

                System.Reflection.PropertyInfo[] pros = type.GetProperties();
                for (int i = 0; i < pros.Length; i++)
                {
                    System.Reflection.PropertyInfo p = pros[i];
                    // Only properties with both a getter and a setter are copied. Getters with
                    // clamping return the clamped value, and that is what gets written.
                    if (p.CanWrite && p.CanRead)
                    {
                        //只复制图表自己的属性, 不带走父控件、位置、名称和 Control 的尺寸
                        if (p.Name != "DataSource" && p.Name != "ID" && typeof(ChartsBase).IsAssignableFrom(p.DeclaringType))
                        {
                            // Copies any read-write property declared on ChartsBase or a subclass
                            // except DataSource and ID, so the Width and Height declared here are
                            // copied too, and their setters resize the control.
                            object va = type2.GetProperty(p.Name).GetValue(template, null);
                            p.SetValue(this, va, null);
                        }
                    }
                }
            }
        }
        #endregion
    }
    #endregion
}
