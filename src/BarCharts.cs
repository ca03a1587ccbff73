/*
 * Draws a grouped bar chart from a ChartsDataLists of column-by-row values, with y gridlines and
 * labels, a value label per bar, group captions, a legend and unit captions. The layout properties
 * clamp or validate their values in their getters, and GetGraphics reads them on every paint, so a
 * group size or count of zero or less throws while painting. The layout Width and Height are the
 * plot size plus the margins, and SetSize and ReinstallSize keep the control's Size one pixel
 * larger than those sums. A static dictionary of named template charts lets SetTemplates copy
 * settings into this instance and GetTemplateBarCharts build a new configured chart.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

namespace ElroMex
{
    /// <summary>
    /// In the default Column grouping each data column forms one group along the x axis, and each
    /// row gives one bar per group; the bar's colour and its legend entry come from the row's
    /// position. Setting GroupStyle to Row swaps rows and columns before drawing.
    /// </summary>
    [ToolboxItem(true), Description("该控件用于绘制 条形图."), DefaultProperty("Title"), ToolboxBitmap(typeof(BarCharts),"Resources.barimg.bmp")]
    public class BarCharts : ChartsBase
    {
        //设置y轴文字显示间隔个数
        [Category("图表设计"), Browsable(true), DefaultValue(1), Description("y轴文字分割数,默认1")]
        public int YTextSeparateCount
        {
            // Zero or a negative value becomes 1, because GetGraphics uses this as the divisor in
            // i % YTextSeparateCount. With 2, labels are drawn only for i = 0, 2, 4 and so on.
            set { this.yTextSeparateCount = (value <= 0 ? 1 : value); }
            get { return yTextSeparateCount; }
        }
        private int yTextSeparateCount;

        //设置x轴文字显示间隔个数
        [Category("图表设计"), Browsable(true), DefaultValue(1), Description("y轴文字分割数,默认1")]
        public int XTextSeparateCount
        {
            // Zero or a negative value becomes 1, because the group caption check computes width %
            // XTextSeparateCount. With 3, only every third group gets its caption.
            set { this.xTextSeparateCount = (value <= 0 ? 1 : value); }
            get { return xTextSeparateCount; }
        }
        private int xTextSeparateCount;

        //是否设置横纵坐标标尺
        [Category("图表设计"), Browsable(true), DefaultValue(true), Description("是否显示刻度,默认显示")]
        public bool IsScale
        {
            set { this.isScale = value; }
            get { return isScale; }
        }
        private bool isScale;

        //y轴线条样式颜色
        [Category("图表设计"), Browsable(true), DefaultValue(typeof(Color), "Black"), Description("y轴线条的颜色,默认黑色")]
        public Color YLineColor
        {
            set { this.yLineColor = value; }
            get { return yLineColor; }
        }
        private Color yLineColor;

        //x轴线条样式颜色
        [Category("图表设计"), Browsable(true), DefaultValue(typeof(Color), "Black"), Description("x轴线条的颜色,默认黑色")]
        public Color XLineColor
        {
            set { this.xLineColor = value; }
            get { return xLineColor; }
        }
        private Color xLineColor;

        //是否设置横纵坐标文字
        [Category("图表设计"), Browsable(true), DefaultValue(true), Description("是否显示x轴的刻度文字,默认显示")]
        public bool IsXText
        {
            set { this.isXText = value; }
            get { return isXText; }
        }
        private bool isXText;

        //是否设置横纵坐标文字
        [Category("图表设计"), Browsable(true), DefaultValue(true), Description("是否显示x轴的刻度文字,默认显示")]
        public bool IsYText
        {
            set { this.isYText = value; }
            get { return isYText; }
        }
        private bool isYText;

        //横纵坐标文字提示字体
        [Category("图表设计"), Browsable(true), DefaultValue(typeof(Font), "宋体,10pt"), Description("提示信息字体(横竖坐标刻度文字,单位字体),默认宋体")]
        public Font InfoTextFont
        {
            set { this.infoTextFont = value; }
            get { return infoTextFont; }
        }
        private System.Drawing.Font infoTextFont;

        //横纵坐标文字提示字体颜色
        [Category("图表设计"), Browsable(true), DefaultValue(typeof(Color), "Black"), Description("提示信息字体颜色(横竖坐标刻度文字,单位字体),默认黑色")]
        public Color InfoTextColor
        {
            set { this.infoTextColor = value; }
            get { return infoTextColor; }
        }
        private System.Drawing.Color infoTextColor;

        //x轴单位
        [Category("图表设计"), Browsable(true), Description("x轴单位,为空则不显示")]
        public string XUnit
        {
            set { this.xUnit = value; }
            // The stored text passes through DisposeString when read. GetGraphics draws the unit
            // only when the result is non-empty and not all whitespace.
            get { return this.DisposeString(xUnit); }
        }
        private string xUnit;

        //y轴单位
        [Category("图表设计"), Browsable(true), Description("y轴单位,为空则不显示")]
        public string YUnit
        {
            set { this.yUnit = value; }
            get { return this.DisposeString(yUnit); }
        }
        private string yUnit;

        //x轴初始宽度,设置区间[0,100]
        [Category("图表设计"), Browsable(true), DefaultValue(5), Description("x轴初始宽度,默认为5,最小0,最大100")]
        public int XInitGap
        {
            set { this.xInitGap = value; }
            // The setter stores any value, but reads outside 0..100 fall back to 5, so storing 150
            // makes the drawing use 5. This is the horizontal offset from the y axis to the first
            // x gridline.
            get { return (this.xInitGap <= 100 && this.xInitGap >= 0 ? this.xInitGap : 5); }
        }
        private int xInitGap;

        //y轴初始宽度,设置区间[0,100]
        [Category("图表设计"), Browsable(true), DefaultValue(5), Description("y轴初始高度,默认为5,最小0,最大100")]
        public int YInitGap
        {
            set { this.yInitGap = value; }
            // The same rule as XInitGap applies: values outside 0..100 read as 5. This is the
            // height of the first y gridline above the x axis, and it is also added to every bar's
            // height so each bar still starts at the axis.
            get { return (this.yInitGap <= 100 && this.yInitGap >= 0 ? this.yInitGap : 5); }
        }
        private int yInitGap;

        //y轴初始值
        [Category("图表设计"), Browsable(true), DefaultValue(0.0), Description("y轴最小初始值")]
        public double YMinValue
        {
            set { this.yMinValue = value; }
            get { return yMinValue; }
        }
        private double yMinValue;

        //y轴分量
        [Category("图表设计"), Browsable(true), DefaultValue(0), Description("y轴每组分量,不能小于0")]
        public double YGroupValue
        {

            set { this.yGroupValue = value; }
            get
            {
                // A stored value of zero or less makes every read throw InvalidOperationException.
                // GetGraphics reads this for each y label and each bar, so such a value stops
                // painting; the constructor sets 10.
                if (this.yGroupValue <= 0) throw new InvalidOperationException();
                return yGroupValue;
            }

        }
        private double yGroupValue;

        //y轴分组个数
        [Category("图表设计"), Browsable(true), DefaultValue(0), Description("y轴分组个数,不能小于0")]
        public int YGroupCount
        {
            set { this.yGroupCount = value; }
            get
            {
                // Zero or less throws on read. GetGraphics uses this as the loop bound for the y
                // gridlines, drawing lines i = 0 to YGroupCount - 1.
                if (this.yGroupCount <= 0) throw new InvalidOperationException();
                return yGroupCount;
            }
        }
        private int yGroupCount;

        //y轴分量对应的长度
        [Category("图表设计"), Browsable(true), DefaultValue(0), Description("y轴分组长度,不能小于0")]
        public double YGroupLength
        {
            set { this.yGroupLength = value; }
            get
            {
                // Pixels per y step; zero or less throws on read. A bar's pixel height is data *
                // YGroupLength / YGroupValue, so with 20 and 10 a value of 46 becomes 92 pixels.
                if (this.yGroupLength <= 0) throw new InvalidOperationException();
                return yGroupLength;
            }
        }
        private double yGroupLength;

        //x轴分量对应的长度
        [Category("图表设计"), Browsable(true), DefaultValue(0), Description("x轴分组长度,不能小于0")]
        public double XGroupLength
        {
            set { this.xGroupLength = value; }
            get
            {
                // Width in pixels of every bar cell and every gap cell along the x axis; zero or
                // less throws on read.
                if (this.xGroupLength <= 0) throw new InvalidOperationException();
                return xGroupLength;
            }
        }
        private double xGroupLength;

        //x轴分组样式
        [Category("图表设计"), Browsable(true), DefaultValue(typeof(LineStyle), "DottedLine"), Description("x轴每组线条样式,默认是虚线")]
        public LineStyle XLineStyle
        {
            set { this.xLineStyle = value; }
            get { return xLineStyle; }
        }
        private LineStyle xLineStyle;

        //y轴分组样式
        [Category("图表设计"), Browsable(true), DefaultValue(typeof(LineStyle), "DottedLine"), Description("y轴每组线条样式,默认是虚线")]
        public LineStyle YLineStyle
        {
            set { this.yLineStyle = value; }
            get { return yLineStyle; }
        }
        private LineStyle yLineStyle;

        //x轴文字的显示样式
        [Category("图表设计"), Browsable(true), DefaultValue(typeof(TextShowStyle), "Level"), Description("x轴文字显示样式,默认水平显示")]
        public TextShowStyle XTextStyle
        {
            set { this.xTextStyle = value; }
            get { return xTextStyle; }
        }
        private TextShowStyle xTextStyle;

        //是否显示折线点的提示值
        [Category("图表设计"), Browsable(true), DefaultValue(true), Description("折线点的提示值,默认显示")]
        public bool IsPointInfo
        {
            set { this.isPointInfo = value; }
            get { return isPointInfo; }
        }
        private bool isPointInfo;

        //图表边界线样式
        [Category("图表设计"), Browsable(true), DefaultValue(typeof(LineStyle), "BoldLine"), Description("图表边界线样式,默认粗线")]
        public LineStyle ChartsBorderStyle
        {
            set { this.chartsBorderStyle = value; }
            get { return chartsBorderStyle; }
        }
        private LineStyle chartsBorderStyle;

        //图表边界线颜色
        [Category("图表设计"), Browsable(true), DefaultValue(typeof(Color), "Black"), Description("图表边界线颜色,默认黑色")]
        public Color ChartsBorderColor
        {
            set { this.chartsBorderColor = value; }
            get { return chartsBorderColor; }
        }
        private Color chartsBorderColor;

        //分组样式
        [Category("图表设计"), Browsable(true), DefaultValue(typeof(GroupStyles), "Column"), Description("分组样式(以什么分组)")]
        public GroupStyles GroupStyle
        {
            set { this.groupStyle = value; }
            get { return groupStyle; }
        }
        private GroupStyles groupStyle;

        //单个条形图据刻线的距离
        [Category("图表设计"), Browsable(true), DefaultValue(3), Description("单个条形图据刻线的距离,默认为3,最小为0,最大不能超过单元格大小")]
        public int ScaleLenght
        {
            // Inset in pixels on each side of a bar inside its cell; this getter does not clamp
            // it. Bar width is XGroupLength - 2 * ScaleLenght, so the defaults give 30 - 6 = 24.
            set { this.scaleLenght = value; }
            get { return scaleLenght; }
        }
        private int scaleLenght;

        //组内部条形图相隔单元个数
        [Category("图表设计"), Browsable(true), DefaultValue(0), Description("组内部条形图相隔单元个数,默认为0,最小为0,最大不超过5")]
        public int ApartCount
        {
            set { this.apartCount = value; }
            // Reads outside 0..5 fall back to 0. This many empty cells go before every bar of a
            // group except the first.
            get { return (this.apartCount >= 0 && this.apartCount <= 5 ? this.apartCount : 0); }
        }
        private int apartCount;

        //分组相隔单元个数
        [Category("图表设计"), Browsable(true), DefaultValue(1), Description("分组相隔单元个数,默认为1,最小为0,最大不超过5")]
        public int ApartGroupCount
        {
            set { this.apartGroupCount = value; }
            // Reads outside 0..5 fall back to 1. This many empty cells go before every group
            // except the first.
            get { return (this.apartGroupCount >= 0 && this.apartGroupCount <= 5 ? this.apartGroupCount : 1); }
        }
        private int apartGroupCount;

        //条形图的边框线条样式
        [Category("图表设计"), Browsable(true), DefaultValue(typeof(LineStyle), "SolidLine"), Description("条形图的边框样式,默认细边框")]
        public LineStyle BarBorderStyle
        {
            set { this.barBorderStyle = value; }
            get { return barBorderStyle; }
        }
        private LineStyle barBorderStyle;

        //条形图的边框线条颜色
        [Category("图表设计"), Browsable(true), DefaultValue(typeof(Color), "Black"), Description("条形图的边框颜色,默认黑色")]
        public Color BarBorderColor
        {
            set { this.barBorderColor = value; }
            get { return barBorderColor; }
        }
        private Color barBorderColor;

        //图表区域宽度
        [Category("图表设计"), Browsable(true), DefaultValue(230), Description("图表区域宽度,默认230,最大10000,最小10"), SettingsBindable(true)]
        public int RWidth
        {
            set { this.rwidth = value; }
            get
            {
                // Stored values outside 10..10000 read as 230. A Width assignment that is too
                // small therefore leaves the plot 230 wide instead of the requested size.
                return (this.rwidth <= 10000 && this.rwidth >= 10 ? this.rwidth : 230);
            }
        }
        private int rwidth;


        //图表区域高度
        [Category("图表设计"), Browsable(true), DefaultValue(220), Description("图表区域高度,默认220,最大10000,最小10"), SettingsBindable(true)]
        public int RHeight
        {
            set { this.rheight = value; }
            // Stored values outside 10..10000 read as 220, just as RWidth falls back to 230.
            get { return (this.rheight <= 10000 && this.rheight >= 10 ? this.rheight : 220); }
        }
        private int rheight;


        //分割线样式
        [Category("示例图设计"), Browsable(true), DefaultValue(typeof(LineStyle), "SolidLine"), Description("示例图边框样式(只针对饼形图和条形图),默认细边框")]
        public LineStyle CutlineBorder
        {
            set { this.cutlineBorder = value; }
            get { return cutlineBorder; }
        }
        private LineStyle cutlineBorder;

        //分割线颜色
        [Category("示例图设计"), Browsable(true), DefaultValue(typeof(Color), "Black"), Description("示例图边框颜色(只针对饼形图和条形图),默认黑色")]
        public Color CutlineBorderColor
        {
            set { this.cutlineBorderColor = value; }
            get { return cutlineBorderColor; }
        }
        private Color cutlineBorderColor;

        /// <summary>
        /// Layout width: the plot width RWidth plus LeftWidth, MiddleWidth and RightWidth. The
        /// control's Size is kept one pixel larger than this.
        /// </summary>
        [Category("整体设计"), Browsable(true), DefaultValue(true), Description("获取实际宽度")]
        public int Width
        {
            set
            {
                // Only the plot width takes up the change. With margins summing to 100, setting
                // 400 stores 300. A result outside 10..10000 is still stored, but RWidth then
                // reads 230, so the Width read back can differ from the value set.
                this.RWidth = value - (this.LeftWidth + this.MiddleWidth + this.RightWidth);
                this.SetSize();
            }
            get { return (this.RWidth + this.LeftWidth + this.MiddleWidth + this.RightWidth); }
        }

        [Category("整体设计"), Browsable(true), DefaultValue(true), Description("获取实际高度")]
        public int Height
        {
            set
            {
                // The plot height becomes the new value minus TopHeight and BottomHeight, and the
                // control is then resized, as for Width.
                this.RHeight = value - (TopHeight + BottomHeight);
                SetSize();
            }
            get { return (this.RHeight + this.TopHeight + this.BottomHeight); }
        }

        /// <summary>
        /// Makes the control one pixel wider and taller than the layout. GetGraphics draws the
        /// outer border with DrawRectangle(0, 0, Width, Height), whose right and bottom edges fall
        /// on pixel column Width and pixel row Height.
        /// </summary>
        protected void SetSize()
        {
            Size size = this.Size;
            size.Width = Width + 1;
            size.Height = Height + 1;
            this.Size = size;
        }

        //模版设置
        protected void SetTemplates()
        {
            // Does nothing when TemplateName is empty or has no entry in TemplateBarCharts.
            if (!string.IsNullOrEmpty(TemplateName) && TemplateBarCharts.ContainsKey(TemplateName))
            {
                Type thisType = this.GetType();
                BarCharts thatBarCharts = TemplateBarCharts[TemplateName];
                Type thatType = thatBarCharts.GetType();
                PropertyInfo[] pps = thisType.GetProperties();
                for (int i = 0; i < pps.Length; i++)
                {
                    PropertyInfo pi = pps[i];
                    if (pi.CanWrite && pi.CanRead)
                    {
                        //只复制图表自己的属性, 不带走父控件、位置、名称和 Control 的尺寸
                        if (pi.Name != "DataSource" && pi.Name != "ID" && typeof(ChartsBase).IsAssignableFrom(pi.DeclaringType))
                        {
                            // The template's value is assigned as is, so a reference such as the
                            // Font held by InfoTextFont becomes the same object in both charts.
                            // Width and Height also pass this filter, and their setters derive
                            // RWidth and RHeight from the margins current at that moment, so the
                            // outcome depends on which properties were copied before them.
                            object obj = thatType.GetProperty(pi.Name).GetValue(thatBarCharts, null);
                            pi.SetValue(this, obj, null);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Gives every setting its default, adds sample data and sizes the control. Assigning the y
        /// and x group values here keeps their throwing getters from failing on the first paint.
        /// </summary>
        public BarCharts()
        {
            //分割线颜色设置为黑色
            this.CutlineBorderColor = Color.Black;

            //分割线样式设置为细线
            this.CutlineBorder = LineStyle.SolidLine;

            //图表边界线设置为粗线
            this.ChartsBorderStyle = LineStyle.BoldLine;

            //图表边界线颜色设置为黑色
            this.ChartsBorderColor = Color.Black;

            //横纵坐标文字提示字体设置为宋体10号
            this.InfoTextFont = new System.Drawing.Font("宋体", 10, FontStyle.Regular);

            //横纵坐标文字提示字体颜色设置为黑色
            this.InfoTextColor = Color.Black;

            //x轴宽度为5
            this.XInitGap = 5;

            //y轴宽度为5
            this.YInitGap = 5;

            //y轴最小初始值为0
            this.YMinValue = 0;

            //y轴分量初始值为10
            this.YGroupValue = 10;

            //y轴单元格个数为11
            this.YGroupCount = 11;

            //y轴分量所对应长度为20
            this.YGroupLength = 20;

            //x轴分量所对应长度为30
            this.XGroupLength = 30;

            //y轴分组样式设置为虚线
            this.YLineStyle = LineStyle.DottedLine;

            //y轴分组样式设置为虚线
            this.YLineStyle = LineStyle.DottedLine;

            //x轴文字显示样式 设置为水平显示
            this.XTextStyle = TextShowStyle.Level;

            //x轴轴分组样式设置为虚线
            this.XLineStyle = LineStyle.DottedLine;

            //显示折线点的提示值 
            this.IsPointInfo = true;

            //分组样式设置为按列分组(与按行分组相对)
            this.GroupStyle = GroupStyles.Column;

            //条形图据刻线的距离设置为3
            this.ScaleLenght = 3;

            //组内部条形图相隔单元个数设置为0
            this.ApartCount = 0;

            //分组相隔单元个数设置为1
            this.ApartGroupCount = 1;
            
            //条形图的边框线条样式设置为细线
            this.BarBorderStyle = LineStyle.SolidLine;

            //条形图的边框线条颜色设置为黑色
            this.BarBorderColor = Color.Black;

            //是否显示y轴的刻度文字设置为显示
            this.IsYText = true;

            //是否显示x轴的刻度文字设置为显示
            this.IsXText = true;

            //x轴线条样式颜色设置为黑色
            this.XLineColor = Color.Black;

            //y轴线条样式颜色设置为黑色
            this.YLineColor = Color.Black;

            //显示刻度设置为显示
            this.IsScale = true;

            //y轴文字分割数默认1
            this.YTextSeparateCount = 1;

            //x轴文字分割数默认1
            this.XTextSeparateCount = 1;

            //绘图区宽度230
            this.RWidth = 230;

            //绘图区高度220
            this.RHeight = 220;

            //根据绘图区设置控件大小
            Size size = this.Size;
            // Width and Height already include the RWidth and RHeight set just above; one extra
            // pixel leaves room for the border, as in SetSize.
            size.Width = Width + 1;
            size.Height = Height + 1;
            this.Size = size;

            //示例数据
            this.Chartslists.Add(new ChartsValue(new ChartsColumn("c0"), new ChartsRow("r0"), 24), true);
            // Together with the line above, the sample data forms two columns (c0, c1) by three
            // rows (r0 to r2), so the default Column grouping draws two groups of three bars.
            this.Chartslists.Add(new ChartsValue(new ChartsColumn("c0"), new ChartsRow("r1"), 13), true);
            this.Chartslists.Add(new ChartsValue(new ChartsColumn("c0"), new ChartsRow("r2"), 46), true);
            this.Chartslists.Add(new ChartsValue(new ChartsColumn("c1"), new ChartsRow("r0"), 56), true);
            this.Chartslists.Add(new ChartsValue(new ChartsColumn("c1"), new ChartsRow("r1"), 86), true);
            this.Chartslists.Add(new ChartsValue(new ChartsColumn("c1"), new ChartsRow("r2"), 43), true);
        }
        /// <summary>
        /// Static, so one registry of named templates is shared by every BarCharts instance.
        /// </summary>
        private static Dictionary<string, BarCharts> templateBarCharts = new Dictionary<string, BarCharts>();

        [Browsable(false)]//不进行编码
        public static Dictionary<string, BarCharts> TemplateBarCharts
        {
            get { return BarCharts.templateBarCharts; }
            set { BarCharts.templateBarCharts = value; }
        }

        /// <summary>
        /// Builds a new chart with the constructor defaults, including the sample data. It then
        /// overwrites that chart with every readable property of the template named s whose
        /// counterpart here is writable. Unlike SetTemplates nothing is excluded, so DataSource, ID
        /// and properties inherited from base types are taken too.
        /// </summary>
        public static BarCharts GetTemplateBarCharts(string s)
        {
            BarCharts thisBarCharts = new BarCharts();
            Type thisType = thisBarCharts.GetType();
            if (templateBarCharts.ContainsKey(s))
            {
                BarCharts thatBarCharts = templateBarCharts[s];
                Type thatType = thatBarCharts.GetType();
                PropertyInfo[] pps = thatType.GetProperties();
                foreach (PropertyInfo pi in pps)
                {
                    if (pi.CanRead && thisType.GetProperty(pi.Name).CanWrite)
                    {
                        object obj = pi.GetValue(thatBarCharts, null);
                        thisType.GetProperty(pi.Name).SetValue(thisBarCharts, obj, null);
                    }
                }
            }
            // When s is not registered, the chart returned has only the defaults and is never
            // null.
            return thisBarCharts;

        }

        /// <summary>
        /// Paints the chart in one pass: background and border, title, plot frame, y gridlines and
        /// labels, then for each group its gridlines, bars, value labels, legend entries and
        /// caption, and last the legend frame and unit captions.
        /// </summary>
        protected override void GetGraphics(Graphics g)
        {
            Pen lapen = new Pen(Color.Black);
            // The finally block disposes g, so the caller cannot use that Graphics after this
            // method returns.
            try
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // A transparent BackGroundColor skips the clear and leaves whatever is already on
                // the surface.
                if (this.BackGroundColor != Color.Transparent) g.Clear(this.BackGroundColor);

                Pen p_Border = new Pen(BorderColor);
                // GetPenStyle receives the pen and the style, and the border is drawn only when it
                // returns true. The same check gates the plot frame, gridlines, bar outlines and
                // legend outlines below.
                bool b_Border = GetPenStyle(p_Border, BorderStyle);
                if (b_Border)
                    g.DrawRectangle(p_Border, 0, 0, Width, Height);

                this.DrawTitle(g, Width);

                // Plot anchors: zeroPointF is the bottom-left origin at (LeftWidth, TopHeight +
                // RHeight), heightPointF is the top of the y axis and widthPointF is the right end
                // of the x axis. With the defaults the plot is 230 by 220 pixels.
                PointF zeroPointF = new PointF(this.LeftWidth, this.TopHeight + this.RHeight);
                PointF heightPointF = new PointF(this.LeftWidth, this.TopHeight);
                PointF widthPointF = new PointF(this.LeftWidth + this.RWidth, this.TopHeight + this.RHeight);

                //初始化整图背景
                if (this.ChartsBackColor != Color.Transparent)
                    g.FillRectangle(new SolidBrush(this.ChartsBackColor), zeroPointF.X, heightPointF.Y, this.RWidth, this.RHeight);

                //设置边界线条样式
                Pen p_ChartsBorder = new Pen(this.ChartsBorderColor);
                try
                {
                    bool b_ChartsBorder = GetPenStyle(p_ChartsBorder, this.ChartsBorderStyle);
                    if (b_ChartsBorder)
                    {
                        g.DrawLine(p_ChartsBorder, heightPointF, zeroPointF);
                        g.DrawLine(p_ChartsBorder, zeroPointF, widthPointF);
                    }
                }
                finally { if (p_ChartsBorder != null) p_ChartsBorder.Dispose(); }

                // Column grouping draws the chart's own list directly. Row grouping draws a
                // converted list with rows and columns swapped, so the groups then come from the
                // original rows.
                ChartsDataLists thatDataLists = new ChartsDataLists();
                //按行分组
                if (this.GroupStyle == GroupStyles.Row)
                {
                    //把数据行列交换
                    thatDataLists = this.ConvertChartsDataListColumnsAndRows(this.Chartslists);
                }
                else
                {
                    thatDataLists = this.Chartslists;
                }



                // The colour list is rebuilt from Colors only when it is empty.
                if (ListColors.Count <= 0)//判断颜色列表是否为空
                {
                    ListColors = GetColors(this.Colors);
                }

                //文字样式
                SolidBrush br_vTexter = new SolidBrush(InfoTextColor);

                //设置折线样式
                bool b_LineStyle = this.GetPenStyle(lapen, this.YLineStyle);
                // The font's em size also serves as a spacing unit. Y labels end half of it left
                // of the axis, and the group captions and unit captions are offset by half of it.
                float infoTextHeight = this.InfoTextFont.Size;
                StringFormat sFormat = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };

                //绘制y轴提示线及提示文字
                lapen.Color = this.yLineColor; //初始化提示线条颜色
                // Gridline i sits YInitGap + i * YGroupLength above the x axis and is labelled
                // YMinValue + i * YGroupValue. With the defaults the 11 lines fall 5, 25 ... 205
                // pixels up and are labelled 0 to 100. Labels are right-aligned, centred on their
                // line, and drawn only for indices divisible by YTextSeparateCount.
                for (int i = 0; i < this.YGroupCount; i++)
                {
                    //绘制每组线
                    if (b_LineStyle)
                        g.DrawLine(lapen, zeroPointF.X, zeroPointF.Y - this.YInitGap - i * (float)this.YGroupLength, widthPointF.X, widthPointF.Y - this.YInitGap - i * (float)this.YGroupLength);

                    //绘制刻度
                    if (this.IsScale)
                        g.DrawLine(new Pen(Color.Black), zeroPointF.X, zeroPointF.Y - this.YInitGap - i * (float)this.YGroupLength, zeroPointF.X + 5.0f, zeroPointF.Y - this.YInitGap - i * (float)this.YGroupLength);

                    //绘制图表内提示文字
                    if (this.IsYText && i % this.YTextSeparateCount == 0)
                        g.DrawString((this.YMinValue + i * this.YGroupValue).ToString(), this.InfoTextFont, br_vTexter, zeroPointF.X - infoTextHeight / 2, widthPointF.Y - this.YInitGap - i * (float)this.YGroupLength, sFormat);

                }

                // Layout cursors for the group loop. width is the current group index and x_Index
                // the bar index inside the group. xInit_Point_Width is the right edge of the last
                // cell placed, xInit_Width the summed bar-cell width of the current group, and
                // x_Title_Index the running offset of horizontal legend entries.
                int width = 0;
                int x_Index = 0;
                int x_Title_Index = 0;
                int xInit_Point_Width = 0;//x轴'x'
                int xInit_Width = 0;
                int yInit_Height = 0;
                int height = 0;
                Color oneColor;

                // The first x gridline stands XInitGap pixels right of the y axis. Each cell
                // placed later moves this position right by XGroupLength.
                xInit_Point_Width = (int)(zeroPointF.X + this.XInitGap);

                //绘制x轴
                b_LineStyle = GetPenStyle(lapen, this.XLineStyle);
                // lapen now uses XLineStyle. This first gridline is skipped when XInitGap is 0,
                // where it would lie on the y axis.
                if (b_LineStyle && this.XInitGap > 0)
                {
                    lapen.Color = xLineColor;
                    g.DrawLine(lapen, xInit_Point_Width, zeroPointF.Y, xInit_Point_Width, heightPointF.Y);
                }
                //绘制x轴刻度
                if (this.IsScale)
                    g.DrawLine(new Pen(Color.Black), xInit_Point_Width, zeroPointF.Y, xInit_Point_Width, zeroPointF.Y - 5.0f);

                //条形图属性设置
                Pen lineBarpen = new Pen(Color.Black);
                // lineBarpen outlines the bars with BarBorderStyle and BarBorderColor, and is
                // restyled later for the legend frame.
                bool b_LineBarpen = this.GetPenStyle(lineBarpen, this.BarBorderStyle);
                lineBarpen.Color = this.BarBorderColor;
                Rectangle rectangle = new Rectangle();
                sFormat = new StringFormat() { Alignment = StringAlignment.Center };

                //定义切割线的初始化参数
                int tx = 0, ty = 0, w = 0, h = 0;
                //绘制示例图线条
                Pen p_Cutline = new Pen(Color.Black);
                // Outline style for the legend swatches; cutLine decides whether each swatch gets
                // an outline.
                bool cutLine = this.GetPenStyle(p_Cutline, this.CutlineBorder);
                // Each column is one group. Its cells run left to right: ApartGroupCount gap cells
                // (not before the first group), then for each row ApartCount gap cells (not before
                // the first bar) and one bar cell. Every cell is XGroupLength wide and ends in a
                // gridline and a tick at its right edge.
                foreach (var cha in thatDataLists.Columns)
                {
                    //绘制分组刻度
                    for (int i = 0; i < this.ApartGroupCount; i++)
                    {
                        if (width != 0)
                        {
                            xInit_Point_Width += (int)this.XGroupLength;
                            //绘制列Line
                            if (b_LineStyle)
                            {
                                lapen.Color = xLineColor;
                                g.DrawLine(lapen, xInit_Point_Width, zeroPointF.Y, xInit_Point_Width, heightPointF.Y);
                            }
                            //绘制刻度
                            if (this.IsScale)
                                g.DrawLine(new Pen(Color.Black), xInit_Point_Width, zeroPointF.Y, xInit_Point_Width, zeroPointF.Y - 5.0f);
                        }
                    }

                    foreach (var v in thatDataLists.Rows)
                    {
                        for (int i = 0; i < ApartCount; i++)
                        {
                            if (x_Index != 0)
                            {
                                xInit_Point_Width += (int)this.XGroupLength;
                                //绘制列Line
                                if (b_LineStyle)
                                {
                                    lapen.Color = xLineColor;
                                    g.DrawLine(lapen, xInit_Point_Width, zeroPointF.Y, xInit_Point_Width, heightPointF.Y);
                                }
                                //绘制刻度
                                if (this.IsScale)
                                    g.DrawLine(new Pen(Color.Black), xInit_Point_Width, zeroPointF.Y, xInit_Point_Width, zeroPointF.Y - 5.0f);
                            }
                        }
                        // data is the value's height above the baseline YMinValue. A value below
                        // YMinValue gives a negative data, which makes the bar shorter than
                        // YInitGap.
                        double data = thatDataLists[cha, v] - this.yMinValue;

                        xInit_Point_Width += (int)this.XGroupLength;
                        // xInit_Width counts only bar cells, not gap cells, and is used to centre
                        // the group caption.
                        xInit_Width += (int)this.XGroupLength;
                        //绘制列Line
                        if (b_LineStyle)
                        {
                            g.DrawLine(lapen, xInit_Point_Width, zeroPointF.Y, xInit_Point_Width, heightPointF.Y);
                        }
                        //绘制刻度
                        if (this.IsScale)
                            g.DrawLine(new Pen(Color.Black), xInit_Point_Width, zeroPointF.Y, xInit_Point_Width, zeroPointF.Y - 5.0f);

                        //计算条形图位置和高度
                        yInit_Height = (int)(this.TopHeight + this.RHeight - (this.YGroupLength * data / (this.YGroupValue / this.YGroupLength)) / this.YGroupLength - this.YInitGap);
                        // With the line above, the bar rises data * YGroupLength / YGroupValue
                        // pixels plus YInitGap, and its top plus its height lands on the x axis.
                        // With the defaults, a value of 46 gives 46 * 20 / 10 = 92, so the top is
                        // TopHeight + 220 - 92 - 5 and the height is 97.
                        height = (int)((this.YGroupLength * data / (this.YGroupValue / this.YGroupLength)) / this.YGroupLength + this.YInitGap);
                        // The colour comes from the bar's position within its group, so a row
                        // keeps the same colour in every group. With two colours, bars 0, 1 and 2
                        // get colours 0, 1 and 0.
                        oneColor = ListColors[x_Index % ListColors.Count];
                        br_vTexter.Color = oneColor;
                        // The bar fills its cell minus ScaleLenght on each side. Its left edge is
                        // the cell's right edge - XGroupLength + ScaleLenght, and its width is
                        // XGroupLength - 2 * ScaleLenght.
                        rectangle = new Rectangle(xInit_Point_Width - (int)this.XGroupLength + this.ScaleLenght, yInit_Height, (int)this.XGroupLength - 2 * this.ScaleLenght, height);
                        g.FillRectangle(br_vTexter, rectangle);
                        if (b_LineBarpen)
                            g.DrawRectangle(lineBarpen, rectangle);

                        //是否显示折线顶点描述文字
                        if (this.IsPointInfo)
                        {
                            var sdFormat = new StringFormat();
                            sdFormat.LineAlignment = StringAlignment.Far;
                            sdFormat.Alignment = StringAlignment.Far;
                            // The label shows the original value rounded to two decimals. Right
                            // and bottom alignment put its bottom-right corner at the bar top, at
                            // rectangle.X + XGroupLength / 2, which is the cell centre moved right
                            // by ScaleLenght.
                            g.DrawString(Math.Round(data + this.yMinValue, 2).ToString(), this.InfoTextFont, new SolidBrush(this.InfoTextColor), (float)(rectangle.X + this.XGroupLength / 2), rectangle.Y, sdFormat);
                        }

                        //绘制示例图
                        if (width == 0)
                        {
                            //默认为水平排列
                            bool isLevel = true;

                            //是否填显示示例图
                            if (this.IsCutlineShow)
                            {
                                // Legend entries are made only while the first group is drawn, one
                                // per row, using the brush that still holds that row's bar colour.
                                // Right alignment stacks the entries downward beside the plot; any
                                // other alignment lays them in a line below the plot, starting at
                                // CutlineLeft.
                                if (this.CutlineValign == LabelValign.Right)
                                {
                                    isLevel = true;
                                    tx = this.LeftWidth + this.RWidth + this.MiddleWidth + this.CutlineLeft;
                                    ty = this.TopHeight + this.CutlineTop;
                                }
                                else
                                {
                                    isLevel = false;
                                    tx = this.CutlineLeft;
                                    ty = this.TopHeight + this.RHeight + this.CutlineTop;
                                }
                            }


                            //设置示例切割线样式
                            if (this.IsCutlineShow)
                            {
                                if (isLevel)
                                {
                                    // Entry k sits k * (CutlineHeight + CutlineGap) below ty. h is
                                    // recomputed from the latest entry, so the frame covers every
                                    // entry drawn so far.
                                    int heightPos = x_Index * (this.CutlineHeight + this.CutlineGap) + ty;
                                    string title = thatDataLists.Rows[x_Index].Title;
                                    rectangle = new Rectangle(tx, heightPos, this.CutlineWidth, this.CutlineHeight);
                                    g.FillRectangle(br_vTexter, rectangle);
                                    if (cutLine)
                                        g.DrawRectangle(p_Cutline, rectangle);

                                    // w ends as the widest entry seen. That is swatch +
                                    // CutlineRight + text width padded by 25, or the swatch width
                                    // alone, and never less than the previous w.
                                    int lastW = w;
                                    w = this.CutlineWidth;
                                    h = heightPos - ty + this.CutlineHeight + 15;

                                    int max1 = this.GetCharacterWidth(title, this.CutlineInfoTextFont.Size) + this.CutlineRight + this.CutlineWidth;
                                    if (max1 > w)
                                        w = max1 + 25;

                                    // The brush changes to the legend text colour here. The next
                                    // bar sets it back to its own colour before filling.
                                    br_vTexter.Color = this.CutlineInfoTextColor;
                                    g.DrawString(title, this.CutlineInfoTextFont, br_vTexter, tx + this.CutlineRight + this.CutlineWidth, heightPos);
                                    w = Math.Max(w, lastW);
                                }
                                else
                                {
                                    // Horizontal entries advance by text width + CutlineWidth + 3
                                    // * CutlineRight. The frame width follows that running total
                                    // plus 15, and its height covers one row.
                                    int nPoint = x_Title_Index + tx;
                                    rectangle = new Rectangle(tx + x_Title_Index, ty, this.CutlineWidth, this.CutlineHeight);
                                    g.FillRectangle(br_vTexter, rectangle);
                                    if (cutLine)
                                        g.DrawRectangle(p_Cutline, rectangle);

                                    br_vTexter.Color = this.CutlineInfoTextColor;

                                    string title = thatDataLists.Rows[x_Index].Title;
                                    g.DrawString(title, this.CutlineInfoTextFont, br_vTexter, nPoint + this.CutlineRight + this.CutlineWidth, ty);

                                    x_Title_Index += this.GetCharacterWidth(title, this.CutlineInfoTextFont.Size) + this.CutlineWidth + this.CutlineRight * 3;

                                    w = x_Title_Index + 15;
                                    h = this.CutlineHeight + 15;
                                }
                            }



                        }


                        // The next row's bar index also selects its colour, its legend entry and
                        // whether ApartCount gaps go before it.
                        x_Index++;
                    }
                    //绘制坐标文字
                    br_vTexter.Color = this.InfoTextColor;
                    // width still holds the index of the group just drawn, so this is that group's
                    // title.
                    string xTitle = thatDataLists.Columns[width].Title;
                    // The caption centre is measured back from the group's right edge. With the
                    // defaults, three 30-pixel bars give xInit_Width 90, so the caption is centred
                    // 45 pixels left of the last gridline. ApartCount gap cells are not counted in
                    // xInit_Width.
                    float xFloat = (xInit_Point_Width - xInit_Width / 2);
                    // The vertical style rewrites sFormat, and later groups reuse the same object,
                    // so the change stays for them.
                    if (this.XTextStyle == TextShowStyle.Vertical)
                    {
                        sFormat.Alignment = StringAlignment.Near;
                        sFormat.LineAlignment = StringAlignment.Center;
                        sFormat.FormatFlags = StringFormatFlags.DirectionVertical;
                    }
                    // The caption sits half the font size below the axis and is drawn only for
                    // group indices divisible by XTextSeparateCount.
                    if (this.IsXText && width % XTextSeparateCount == 0)
                        g.DrawString(xTitle, this.InfoTextFont, br_vTexter, xFloat, zeroPointF.Y + (int)this.InfoTextFont.Size / 2, sFormat);

                    // These resets restart x_Index at 0, which restarts the colour cycle and skips
                    // ApartCount gaps before the next group's first bar.
                    width++;
                    xInit_Width = 0;
                    x_Index = 0;
                }

                //绘制提示切割线
                if (this.IsCutlineShow)
                {
                    // The frame reaches 10 pixels left of and 8 pixels above the legend origin,
                    // sized by the w and h gathered above. lineBarpen is restyled with
                    // CutlineOutBorder here, so this must come after every bar has been outlined.
                    Rectangle rectangle1 = new Rectangle(tx - 10, ty - 8, w, h);
                    if (this.GetPenStyle(lineBarpen, this.CutlineOutBorder))
                    {
                        lineBarpen.Color = this.CutlineBorderOutColor;
                        g.DrawRectangle(lineBarpen, rectangle1);
                    }

                }

                //绘制并初始化x轴的单位信息文字
                if (this.XUnit != string.Empty && !string.IsNullOrEmpty(this.XUnit) && this.XUnit.Trim() != "")
                {
                    var sdFormat = new StringFormat();
                    // The caption is right-aligned to the end of the x axis and starts half the
                    // font size below it.
                    widthPointF.Y = widthPointF.Y + infoTextHeight / 2;
                    sdFormat.LineAlignment = StringAlignment.Near;
                    sdFormat.Alignment = StringAlignment.Far;
                    g.DrawString(this.XUnit, this.InfoTextFont, new SolidBrush(this.InfoTextColor), widthPointF, sdFormat);
                }

                //绘制并初始化y轴的单位信息文字
                if (this.YUnit != string.Empty && !string.IsNullOrEmpty(this.YUnit) && this.YUnit.Trim() != "")
                {
                    var sdFormat = new StringFormat();
                    // The caption ends half the font size left of the y axis, with its top level
                    // with the top of the axis.
                    heightPointF.X = heightPointF.X - infoTextHeight / 2;
                    sdFormat.LineAlignment = StringAlignment.Near;
                    sdFormat.Alignment = StringAlignment.Far;
                    g.DrawString(this.YUnit, this.InfoTextFont, new SolidBrush(this.InfoTextColor), heightPointF, sdFormat);
                }
            }
            finally { if (g != null) g.Dispose(); }
        }

        /// <summary>
        /// Runs the base sizing first, then sets Size again to one pixel more than the layout Width
        /// and Height.
        /// </summary>
        public override void ReinstallSize()
        {
            base.ReinstallSize();
            Size size = this.Size;
            size.Width = Width + 1;
            size.Height = Height + 1;
            this.Size = size;
        }
    }
}
