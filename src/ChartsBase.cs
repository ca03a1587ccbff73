/*
 * A base Windows Forms control for charts that draws no chart itself. It holds the layout margins,
 * title, legend ("cutline") and data-source settings, turns a data source into a ChartsDataLists,
 * and offers drawing helpers to subclasses. Subclasses draw by overriding GetGraphics. GetImage
 * and SaveImage render into a fresh bitmap, while OnPaint calls GetGraphics directly only when
 * IsOnPaint is true. When IsOnPaint is false, the BackgroundImage getter renders once and caches
 * the bitmap, and OnHandleCreated passes it to the base class. Every read of Chartslists re-runs
 * SetData on DataSource. All instances share one static palette of RGB byte triples.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

namespace ElroMex
{
    /// <summary>
    /// 该控件是以下控件的基类,没有绘图功能.
    /// </summary>
    [ToolboxBitmap(typeof(ChartsBase), "Resources.baseimg.bmp")]
    [ToolboxItem(false)]
    [Description("该控件是以下控件的基类,没有绘图功能.")]
    public class ChartsBase : System.Windows.Forms.Control
    {
        #region 枚举

        /// <summary>
        /// 折线是否圆滑
        /// </summary>
        public enum LineShowStyles
        {
            /// <summary>
            /// 折线
            /// </summary>
            Broken,
            /// <summary>
            /// 圆滑折线
            /// </summary>
            SmoothBorken
        };


        /// <summary>
        /// 线条样式
        /// </summary>
        public enum LineStyle
        {
            /// <summary>
            /// 不画
            /// </summary>
            None,
            /// <summary>
            /// 实线
            /// </summary>
            SolidLine,
            /// <summary>
            /// 粗线
            /// </summary>
            BoldLine,
            /// <summary>
            /// 虚线
            /// </summary>
            DottedLine,
            /// <summary>
            /// 点虚线
            /// </summary>
            StubLine
        };

        /// <summary>
        /// 文字位置样式设置
        /// </summary>
        public enum TextValign
        {
            /// <summary>
            /// 居左
            /// </summary>
            Left,
            /// <summary>
            /// 居右
            /// </summary>
            Right,
            /// <summary>
            /// 居中
            /// </summary>
            Center
        }

        /// <summary>
        /// 排列方式
        /// </summary>
        public enum TextShowStyle
        {
            /// <summary>
            /// 横排文字
            /// </summary>
            Level,
            /// <summary>
            /// 竖排文字
            /// </summary>
            Vertical
        }

        /// <summary>
        /// 设置图例与整个图表的位置
        /// </summary>
        public enum LabelValign
        {
            /// <summary>
            /// 右图例
            /// </summary>
            Right,
            /// <summary>
            /// 底部图例
            /// </summary>
            Bottom
        }

        /// <summary>
        /// 图形上显示信息样式
        /// </summary>
        public enum ShowInfoStyle
        {
            /// <summary>
            /// 不显示
            /// </summary>
            None,
            /// <summary>
            /// 以"标题 : 值"形式显示
            /// </summary>
            Title_Value,
            /// <summary>
            /// 以"值 : 标题"形式显示,
            /// </summary>
            Value_Title,
            /// <summary>
            /// 以标题形式显示
            /// </summary>
            Title,
            /// <summary>
            /// 以值的形式显示
            /// </summary>
            Value,
            /// <summary>
            /// 以"标题 : 值 : 百分比"形式显示
            /// </summary>
            Title_Value_Percent,
            /// <summary>
            /// 以"标题 : 百分比 : 值"形式显示
            /// </summary>
            Title_Percent_Value,
            /// <summary>
            /// 以"标题 : 百分比"形式显示
            /// </summary>
            Title_Perent,
            /// <summary>
            /// 以"值 : 百分比"形式显示
            /// </summary>
            Value_Perent,
            /// <summary>
            /// 以"百分比 : 标题"形式显示
            /// </summary>
            Perent_Title,
            /// <summary>
            /// 以"百分比 : 值"形式显示
            /// </summary>
            Perent_Value,
            /// <summary>
            /// 以百分比形式显示
            /// </summary>
            Perent
        };

        #endregion

        #region 变量

        /// <summary>
        /// 1.38倍的字符宽度
        /// </summary>
        private const double STRINGWIDTH = 1.38;

        /// <summary>
        /// 是否显示标题(默认显示)
        /// </summary>
        private bool isTitle;
        /// <summary>
        /// 开启重绘
        /// </summary>
        private bool isOnPaint = false;
        /// <summary>
        /// 是否开启附加信息
        /// </summary>
        private bool isAppendInfo;

        /// <summary>
        /// 距离右边的宽度
        /// </summary>
        private int rightWidth;
        /// <summary>
        /// 距离底部的宽度
        /// </summary>
        private int bottomHeith;
        /// <summary>
        /// 距离顶部的宽度
        /// </summary>
        private int topHeith;
        /// <summary>
        /// 距离左边的宽度
        /// </summary>
        private int leftWidth;
        /// <summary>
        /// 图表和右边之间的宽度(间隙)
        /// </summary>
        private int middleWidth;
        /// <summary>
        /// 背景色
        /// </summary>
        private Color backGroundColor;
        /// <summary>
        /// 图表绘图区域背景色
        /// </summary>
        private Color chartsBackColor;
        /// <summary>
        /// 画框颜色
        /// </summary>
        private Color borderColor;
        /// <summary>
        /// 画框样式
        /// </summary>
        private LineStyle borderStyle;
        /// <summary>
        /// 设计模板的名称
        /// </summary>
        private string templateName;

        /// <summary>
        /// 标题显示位置
        /// </summary>
        private TextValign titleValign;
        /// <summary>
        /// 附加信息显示位置
        /// </summary>
        private TextValign appendInfoValign;
        /// <summary>
        /// 标题文字颜色
        /// </summary>
        private Color titleColor;
        /// <summary>
        /// 附加信息文字颜色
        /// </summary>
        private Color appendInfoColor;
        /// <summary>
        /// 标题字体
        /// </summary>
        private Font titleFont;
        /// <summary>
        /// 附加信息字体
        /// </summary>
        private Font appendInfoFont;
        /// <summary>
        /// 距上面距离
        /// </summary>
        private int titleTop;
        /// <summary>
        /// 距离左边距离
        /// </summary>
        private int titleLeft;
        /// <summary>
        /// 距离右边距离
        /// </summary>
        private int titleRight;
        /// <summary>
        /// 附加信息距离上面距离
        /// </summary>
        private int appendInfoTop;
        /// <summary>
        /// 附加信息距离左边距离
        /// </summary>
        private int appendInfoLeft;
        /// <summary>
        /// 附加信息距离右边距离
        /// </summary>
        private int appendInfoRight;
        /// <summary>
        /// 标题信息
        /// </summary>
        private string title;
        /// <summary>
        /// 附加信息
        /// </summary>
        private string appendInfo;
        /// <summary>
        /// 文字说明分隔符
        /// </summary>
        private char separator;

        /// <summary>
        /// 示例图宽
        /// </summary>
        private int cutlineWidth;
        /// <summary>
        /// 示例图高
        /// </summary>
        private int cutlineHeight;
        /// <summary>
        /// 示例图距离上面距离
        /// </summary>
        private int cutlineTop;
        /// <summary>
        /// 示例图距离左边距离
        /// </summary>
        private int cutlineLeft;
        /// <summary>
        /// 示例图距离右边距离
        /// </summary>
        private int cutlineRight;
        /// <summary>
        /// 示例图之间的距离
        /// </summary>
        private int cutlineGap;
        /// <summary>
        /// 示例图对应的文字信息颜色
        /// </summary>
        private Color cutlineInfoTextColor;
        /// <summary>
        /// 示例图对应的文字信息字体
        /// </summary>
        private Font cutlineInfoTextFont;
        /// <summary>
        /// 示例图位置
        /// </summary>
        private LabelValign cutlineValign;
        /// <summary>
        /// 示例图是否显示
        /// </summary>
        private bool iscutlineShow;
        /// <summary>
        /// 示例图外围边框样式
        /// </summary>
        private LineStyle cutlineOutBorder;
        /// <summary>
        /// 示例图外围边框颜色
        /// </summary>
        private Color cutlineBorderOutColor;

        /// <summary>
        /// 图片
        /// </summary>
        private Image img;
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数,设置默认值
        /// </summary>
        public ChartsBase()
        {
            // Defaults are set through the public setters. Each value here lies inside its
            // getter's accepted range, so nothing is replaced by a fallback. For example,
            // TopHeight 50 lies in 5..500 and CutlineHeight 10 lies in 5..200.
            TopHeight = 50;
            LeftWidth = 50;
            RightWidth = 100;
            BottomHeight = 20;
            MiddleWidth = 20;
            // The BackGroundColor setter also overwrites chartsBackColor. ChartsBackColor must
            // therefore be assigned after it, as it is a few lines below. If the order were
            // swapped, the plot area would always take the overall background colour.
            BackGroundColor = Color.White;
            Separator = ' ';
            BorderStyle = LineStyle.SolidLine;
            BorderColor = Color.Black;
            IsAppendInfo = true;
            IsTitle = true;
            TemplateName = "";
            ChartsBackColor = Color.White;
            // With IsOnPaint false, the chart is shown through the cached BackgroundImage and is
            // not redrawn in OnPaint.
            IsOnPaint = false;
            TitleValign = TextValign.Center;
            AppendInfoValign = TextValign.Right;
            TitleColor = Color.Black;
            AppendInfoColor = Color.Black;
            // The DefaultValue attributes only tell the designer which values to leave out of
            // generated code. The actual fonts come from these constructor calls, and each
            // instance creates its own Font objects.
            TitleFont = new Font("宋体", 12f, FontStyle.Regular);
            AppendInfoFont = new Font("宋体", 10f, FontStyle.Regular);
            TitleTop = 10;
            AppendInfoTop = 30;
            TitleLeft = 20;
            AppendInfoLeft = 20;
            TitleRight = 20;
            AppendInfoRight = 20;
            CutlineHeight = 10;
            CutlineWidth = 30;
            CutlineTop = 5;
            CutlineLeft = 5;
            CutlineGap = 2;
            CutlineRight = 5;
            CutlineInfoTextColor = Color.Black;
            CutlineInfoTextFont = new Font("宋体", 9f, FontStyle.Regular);
            CutlineValign = LabelValign.Right;
            IsCutlineShow = true;
            CutlineBorderOutColor = Color.Black;
            CutlineOutBorder = LineStyle.SolidLine;
            // The list starts empty, so Chartslists has something to return when DataSource is
            // null or of a type SetData does not handle.
            chartslists = new ChartsDataLists();
            Title = "模拟初始化数据";
            // The appended text is the construction time, formatted once. It does not advance
            // afterwards unless AppendInfo is assigned again.
            AppendInfo = DateTime.Now.ToString("yyyy年MM月dd日 HH:mm");
        }
        #endregion

        #region 属性

        #region 整体设计

        /// <summary>
        /// 是否显示标题(默认显示)
        /// </summary>
        [Description("是否显示标题,默认显示")]
        [DefaultValue(true)]
        [Category("整体设计")]
        [Browsable(true)]
        public bool IsTitle
        {
            // DrawTitle checks this flag together with a Title that is non-blank after cleaning.
            // Turning the flag off hides the title without clearing its text.
            get { return isTitle; }
            set { isTitle = value; }
        }

        /// <summary>
        /// 开启重绘(默认不开启)
        /// </summary>
        [Description("开启重绘,建议不开启,默认不开启")]
        [DefaultValue(false)]
        [Category("整体设计")]
        [Browsable(true)]
        public bool IsOnPaint
        {
            // Chooses how the chart reaches the screen. True makes OnPaint call GetGraphics on
            // every paint and makes BackgroundImage return the base image. False renders once into
            // a cached bitmap.
            get { return isOnPaint; }
            set { isOnPaint = value; }
        }

        /// <summary>
        /// 是否显示附加信息
        /// </summary>
        [Description("是否显示附加信息,默认显示")]
        [DefaultValue(true)]
        [Category("整体设计")]
        [Browsable(true)]
        public bool IsAppendInfo
        {
            // DrawTitle checks this flag separately from IsTitle, so the appended line can be
            // shown without the title and the other way round.
            get { return isAppendInfo; }
            set { isAppendInfo = value; }
        }
        #region 图表距离四边的距离
        /// <summary>
        /// 距离右边的宽度,默认距右边为100,最大不超过1000
        /// </summary>
        [Description("图表距右边的距离,默认100,最大1000,最小5")]
        [DefaultValue(100)]
        [Category("整体设计")]
        [Browsable(true)]
        public int RightWidth
        {
            // The stored value is kept as set, but anything below 5 or above 1000 reads back as
            // 100. For example, after setting 2000 the getter returns 100, and 5 is returned
            // unchanged.
            get { return rightWidth > 1000 || rightWidth < 5 ? 100 : rightWidth; }
            set { rightWidth = value; }
        }

        /// <summary>
        /// 距离底部的宽度,默认距底部为20,最大不超过500
        /// </summary>
        [Description("图表距底部的距离,默认20,最大500,最小20")]
        [DefaultValue(20)]
        [Category("整体设计")]
        [Browsable(true)]
        public int BottomHeight
        {
            // Values below 5 or above 500 read back as 20. Setting 3 yields 20, while 5 or 500 are
            // kept.
            get { return bottomHeith > 500 || bottomHeith < 5 ? 20 : bottomHeith; }
            set { bottomHeith = value; }
        }

        /// <summary>
        /// 距离顶部的宽度,默认距顶部为50,最大不超过500
        /// </summary>
        [Description("图表距顶部的距离,默认50,最大500,最小5")]
        [DefaultValue(50)]
        [Category("整体设计")]
        [Browsable(true)]
        public int TopHeight
        {
            // Values outside 5..500 read back as 50, so a negative setting falls back to 50 rather
            // than reaching drawing code.
            get { return topHeith > 500 || topHeith < 5 ? 50 : topHeith; }
            set { topHeith = value; }
        }

        /// <summary>
        /// 距离左边的宽度,默认距左边为50,最大不超过500
        /// </summary>
        [Description("图表距左边的距离,默认50,最大500,最小5")]
        [DefaultValue(50)]
        [Category("整体设计")]
        [Browsable(true)]
        public int LeftWidth
        {
            // Values outside 5..500 read back as 50.
            get { return leftWidth > 500 || leftWidth < 5 ? 50 : leftWidth; }
            set { leftWidth = value; }
        }

        /// <summary>
        /// 图表和右边之间的宽度(间隙),默认距右边的距离为20,最大不超过500
        /// </summary>
        [Description("图表和右边之间的距离(间隙),默认20,最大500,最小5")]
        [DefaultValue(20)]
        [Category("整体设计")]
        [Browsable(true)]
        public int MiddleWidth
        {
            // Values outside 5..500 read back as 20.
            get { return middleWidth > 500 || middleWidth < 5 ? 20 : middleWidth; }
            set { middleWidth = value; }
        }
        #endregion
        #region 背景颜色，样式

        /// <summary>
        /// 背景色
        /// </summary>
        [Description("整个图表背景色,默认白色")]
        [Category("整体设计")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        public Color BackGroundColor
        {
            get { return backGroundColor; }
            // Setting the overall background also overwrites the plot-area colour. To have the two
            // differ, set ChartsBackColor afterwards.
            set { chartsBackColor = value; backGroundColor = value; }
        }

        /// <summary>
        /// 图表绘图区域背景色
        /// </summary>
        [Description("图表区域背景色,默认白色")]
        [Category("整体设计")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        public Color ChartsBackColor
        {
            get { return chartsBackColor; }
            set { chartsBackColor = value; }
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        [Description("边框颜色,默认黑色")]
        [Category("整体设计")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        /// <summary>
        /// 画框样式
        /// </summary>
        [Description("边框样式,默认细边框")]
        [Category("整体设计")]
        [Browsable(true)]
        [DefaultValue(typeof(LineStyle), "SolidLine")]
        public LineStyle BorderStyle
        {
            // GetPenStyle maps these values onto a Pen. None makes it return false, so no line
            // should be drawn.
            get { return borderStyle; }
            set { borderStyle = value; }
        }
        #endregion

        /// <summary>
        /// 设计模板的名称
        /// </summary>
        [Description("设计模板的名称,默认为空")]
        [DefaultValue("")]
        [Category("整体设计")]
        [Browsable(true)]
        public string TemplateName
        {
            get { return templateName; }
            set { templateName = value; }
        }
        #endregion

        #region 标题设计

        /// <summary>
        /// 标题显示位置
        /// </summary>
        [Description("标题显示位置,默认居中")]
        [DefaultValue(typeof(TextValign), "Center")]
        [Category("标题设计")]
        [Browsable(true)]
        public TextValign TitleValign
        {
            // DrawTitle uses this to pick both the x anchor and the StringFormat alignment of the
            // title.
            get { return titleValign; }
            set { titleValign = value; }
        }


        /// <summary>
        /// 附加信息显示位置
        /// </summary>
        [Description("附加信息显示位置,默认居右")]
        [DefaultValue(typeof(TextValign), "Right")]
        [Category("标题设计")]
        [Browsable(true)]
        public TextValign AppendInfoValign
        {
            // DrawTitle uses this like TitleValign, but with the AppendInfo offsets.
            get { return appendInfoValign; }
            set { appendInfoValign = value; }
        }

        /// <summary>
        /// 标题颜色
        /// </summary>
        [Description("标题字体颜色,默认黑色")]
        [DefaultValue(typeof(Color), "Black")]
        [Category("标题设计")]
        [Browsable(true)]
        public Color TitleColor
        {
            get { return titleColor; }
            set { titleColor = value; }
        }
        /// <summary>
        /// 附加信息颜色
        /// </summary>
        [Description("附加信息字体颜色,默认黑色")]
        [DefaultValue(typeof(Color), "Black")]
        [Category("标题设计")]
        [Browsable(true)]
        public Color AppendInfoColor
        {
            get { return appendInfoColor; }
            set { appendInfoColor = value; }
        }

        /// <summary>
        /// 标题字体
        /// </summary>
        [Description("标题字体,默认宋体")]
        [DefaultValue(typeof(Font), "宋体,12pt")]
        [Category("标题设计")]
        [Browsable(true)]
        public Font TitleFont
        {
            get { return titleFont; }
            set { titleFont = value; }
        }
        /// <summary>
        /// 附加信息字体
        /// </summary>
        [Description("附加信息字体,默认宋体")]
        [DefaultValue(typeof(Font), "宋体,10pt")]
        [Category("标题设计")]
        [Browsable(true)]
        public Font AppendInfoFont
        {
            get { return appendInfoFont; }
            set { appendInfoFont = value; }
        }
        #region 标题距离各边距离

        /// <summary>
        /// 标题距离上面距离
        /// </summary>
        [Description("标题距顶部距离,默认10,最小0,最大200")]
        [DefaultValue(10)]
        [Category("标题设计")]
        [Browsable(true)]
        public int TitleTop
        {
            // Accepts 0..200 inclusive. Negative or larger values read back as 10. The value is
            // used directly as the y coordinate of the title.
            get { return titleTop <= 200 && titleTop >= 0 ? titleTop : 10; }
            set { titleTop = value; }
        }
        /// <summary>
        /// 标题距离左边距离
        /// </summary>
        [Description("标题距左边距离(居左有效),默认20,最小0,最大200")]
        [DefaultValue(20)]
        [Category("标题设计")]
        [Browsable(true)]
        public int TitleLeft
        {
            // Used only when TitleValign is Left, as the x of the text's left edge. Values outside
            // 0..200 read back as 20.
            get { return titleLeft <= 200 && titleLeft >= 0 ? titleLeft : 20; }
            set { titleLeft = value; }
        }

        /// <summary>
        /// 标题距离右边距离
        /// </summary>
        [Description("标题距右边距离(居左有效),默认20,最小0,最大200")]
        [DefaultValue(20)]
        [Category("标题设计")]
        [Browsable(true)]
        public int TitleRight
        {
            // Used only when TitleValign is Right: the text's right edge is placed at allwidth
            // minus this value. Values outside 0..200 read back as 20.
            get { return titleRight <= 200 && titleRight >= 0 ? titleRight : 20; }
            set { titleRight = value; }
        }


        /// <summary>
        /// 附加信息距离上面距离
        /// </summary>
        [Description("附加信息距顶部距离,默认30,最小0,最大200")]
        [DefaultValue(30)]
        [Category("标题设计")]
        [Browsable(true)]
        public int AppendInfoTop
        {
            // The y coordinate of the appended line. Values outside 0..200 read back as 30, which
            // keeps it below a title at the default TitleTop of 10.
            get { return appendInfoTop <= 200 && appendInfoTop >= 0 ? appendInfoTop : 30; }
            set { appendInfoTop = value; }
        }
        /// <summary>
        /// 附加信息距离左边距离(居左有效)
        /// </summary>
        [Description("附加信息距左边距离(居左有效),默认20,最小0,最大200")]
        [DefaultValue(20)]
        [Category("标题设计")]
        [Browsable(true)]
        public int AppendInfoLeft
        {
            // Used only with Left alignment, as the x of the left edge. Values outside 0..200 read
            // back as 20.
            get { return appendInfoLeft <= 200 && appendInfoLeft >= 0 ? appendInfoLeft : 20; }
            set { appendInfoLeft = value; }
        }

        /// <summary>
        /// 附加信息距离右边距离(居右有效)
        /// </summary>
        [Description("附加信息距右边距离(居左有效),默认20,最小0,最大200")]
        [DefaultValue(20)]
        [Category("标题设计")]
        [Browsable(true)]
        public int AppendInfoRight
        {
            // Used only with Right alignment and subtracted from allwidth. Values outside 0..200
            // read back as 20.
            get { return appendInfoRight <= 200 && appendInfoRight >= 0 ? appendInfoRight : 20; }
            set { appendInfoRight = value; }
        }
        #endregion
        #region 标题文字

        /// <summary>
        /// 标题文字,为空则不显示
        /// </summary>
        [Description("标题文字,为空则不显示")]
        [Category("标题设计")]
        [Browsable(true)]
        public string Title
        {
            // Each read passes the text through DisposeString. The field keeps exactly what was
            // assigned, while callers see control characters, apostrophes and backslashes as
            // spaces.
            get { return DisposeString(title); }
            set { title = value; }
        }

        /// <summary>
        /// 附加信息文字,为空则不显示
        /// </summary>
        [Description("附加信息文字,为空则不显示")]
        [Category("标题设计")]
        [Browsable(true)]
        public string AppendInfo
        {
            // Cleaned the same way as Title on every read, so DrawTitle's repeated reads each
            // repeat the replacement.
            get { return DisposeString(appendInfo); }
            set { appendInfo = value; }
        }
        #endregion

        #endregion

        #region 示例图设计

        /// <summary>
        /// 文字说明分隔符,默认为(空格)
        /// </summary>
        [Description("文字说明分隔符,默认为一个空格")]
        [DefaultValue(" ")]
        [Category("示例图设计")]
        [Browsable(true)]
        public char Separator
        {
            // GetStringInfo inserts this single character between every pair of parts it joins.
            get { return separator; }
            set { separator = value; }
        }
        #region 示例图各边距离
        /// <summary>
        /// 示例图宽度,默认30
        /// </summary>
        [Description("示例图宽度,默认30,最小5,最大200")]
        [DefaultValue(30)]
        [Category("示例图设计")]
        [Browsable(true)]
        public int CutlineWidth
        {
            // Values outside 5..200 read back as 30.
            get { return cutlineWidth <= 200 && cutlineWidth >= 5 ? cutlineWidth : 30; }
            set { cutlineWidth = value; }
        }

        /// <summary>
        /// 示例图高度,默认10
        /// </summary>
        [Description("示例图高度,默认10,最小5,最大200")]
        [DefaultValue(10)]
        [Category("示例图设计")]
        [Browsable(true)]
        public int CutlineHeight
        {
            // Values outside 5..200 read back as 10.
            get { return cutlineHeight <= 200 && cutlineHeight >= 5 ? cutlineHeight : 10; }
            set { cutlineHeight = value; }
        }
        /// <summary>
        /// 示例图距离上面距离
        /// </summary>
        [Description("示例图距上面距离,默认5,最小0,最大500")]
        [DefaultValue(5)]
        [Category("示例图设计")]
        [Browsable(true)]
        public int CutlineTop
        {
            // This and the following legend offsets accept 0..500 and otherwise read back their
            // default.
            get { return cutlineTop <= 500 && cutlineTop >= 0 ? cutlineTop : 5; }
            set { cutlineTop = value; }
        }
        /// <summary>
        /// 示例图距离左边距离
        /// </summary>
        [Description("示例图距左边距离,默认5,最小0,最大500")]
        [DefaultValue(5)]
        [Category("示例图设计")]
        [Browsable(true)]
        public int CutlineLeft
        {
            get { return cutlineLeft <= 500 && cutlineLeft >= 0 ? cutlineLeft : 5; }
            set { cutlineLeft = value; }
        }

        /// <summary>
        /// 示例图距离右边距离(间隙)
        /// </summary>
        [Description("示例图和文字之间的距离(间隙),默认5,最小0,最大500")]
        [DefaultValue(5)]
        [Category("示例图设计")]
        [Browsable(true)]
        public int CutlineRight
        {
            get { return cutlineRight <= 500 && cutlineRight >= 0 ? cutlineRight : 5; }
            set { cutlineRight = value; }
        }

        /// <summary>
        /// 示例图之间的距离(间隙)
        /// </summary>
        [Description("示例图之间距离(间隙),默认2,最小0,最大500")]
        [DefaultValue(2)]
        [Category("示例图设计")]
        [Browsable(true)]
        public int CutlineGap
        {
            // Values outside 0..500 read back as 2.
            get { return cutlineGap <= 500 && cutlineGap >= 0 ? cutlineGap : 2; }
            set { cutlineGap = value; }
        }

        /// <summary>
        /// 示例图说明文字的颜色
        /// </summary>
        [Description("示例图说明文字颜色,默认黑色")]
        [DefaultValue(typeof(Color), "Black")]
        [Category("示例图设计")]
        [Browsable(true)]
        public Color CutlineInfoTextColor
        {
            get { return cutlineInfoTextColor; }
            set { cutlineInfoTextColor = value; }
        }

        /// <summary>
        /// 示例图说明文字的字体
        /// </summary>
        [Description("示例图说明文字字体,默认宋体")]
        [DefaultValue(typeof(Font), "宋体,9pt")]
        [Category("示例图设计")]
        [Browsable(true)]
        public Font CutlineInfoTextFont
        {
            get { return cutlineInfoTextFont; }
            set { cutlineInfoTextFont = value; }
        }
        #endregion
        /// <summary>
        /// 示例图位置
        /// </summary>
        [Description("示例图位置,默认右边")]
        [DefaultValue(typeof(LabelValign), "Right")]
        [Category("示例图设计")]
        [Browsable(true)]
        public LabelValign CutlineValign
        {
            get { return cutlineValign; }
            set { cutlineValign = value; }
        }

        /// <summary>
        /// 是否显示示例图
        /// </summary>
        [Description("示例图是否显示,默认显示")]
        [DefaultValue(true)]
        [Category("示例图设计")]
        [Browsable(true)]
        public bool IsCutlineShow
        {
            get { return iscutlineShow; }
            set { iscutlineShow = value; }
        }

        /// <summary>
        /// 示例图外围边框样式
        /// </summary>
        [Description("示例图外围边框样式(只针对饼形图和条形图),默认细边框")]
        [DefaultValue(typeof(LineStyle), "SolidLine")]
        [Category("示例图设计")]
        [Browsable(true)]
        public LineStyle CutlineOutBorder
        {
            get { return cutlineOutBorder; }
            set { cutlineOutBorder = value; }
        }

        /// <summary>
        /// 示例图外围边框颜色
        /// </summary>
        [Description("示例图外围边框颜色(只针对饼形图和条形图),默认黑色")]
        [DefaultValue(typeof(Color), "Black")]
        [Category("示例图设计")]
        [Browsable(true)]
        public Color CutlineBorderOutColor
        {
            get { return cutlineBorderOutColor; }
            set { cutlineBorderOutColor = value; }
        }
        #endregion

        #region 基本参数

        /// <summary>
        /// 图片是否已生成
        /// </summary>
        private bool isimg = false;
        /// <summary>
        /// 获取图片
        /// </summary>
        public override Image BackgroundImage
        {
            // With repainting enabled, the base class image is returned untouched. Otherwise the
            // chart is rendered into a bitmap on the first read.
            get
            {
                if (IsOnPaint)
                {
                    return base.BackgroundImage;
                }
                // isOnPaint is already false at this point, so the test reduces to !isimg. The
                // bitmap is built on the first read, and later reads return the same object even
                // if the size or data have changed since.
                if (!(isimg && !isOnPaint))
                {
                    // GetImage uses the current Width and Height. For a control of zero width or
                    // height, the Bitmap constructor throws ArgumentException.
                    img = GetImage();
                    isimg = true;
                }
                return img;
            }
            // The setter writes only to the base class. While IsOnPaint is false, the getter
            // ignores that value and returns the cached render instead.
            set { base.BackgroundImage = value; }
        }

        /// <summary>
        /// 句柄创建后把图片交给基类,只认基类图片的平台(如Mono)才会绘出背景图
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Reading BackgroundImage here triggers the first render when IsOnPaint is false and
            // stores the bitmap in the base property, where the base class paints it from. With
            // IsOnPaint true, this just assigns the base image to itself.
            base.BackgroundImage = BackgroundImage;
        }

        #region Charts绘图数据

        /// <summary>
        /// Charts绘图数据
        /// </summary>
        ChartsDataLists chartslists;
        /// <summary>
        /// Charts绘图数据
        /// </summary>
        [Browsable(false)]
        protected ChartsDataLists Chartslists
        {
            get
            {
                // The list is rebuilt from DataSource on every read. A value given to the setter
                // survives only while DataSource is null or of a type SetData ignores.
                SetData(dataSource);
                return chartslists;
            }
            set
            {
                chartslists = value;
            }

        }
        #endregion

        #region 行列数据字段
        /// <summary>
        /// 显示Row成员的字段名
        /// </summary>
        string rowsText;
        /// <summary>
        /// 显示Column成员的字段名
        /// </summary>
        string columnsText;
        /// <summary>
        /// 显示值的字段名
        /// </summary>
        string valuesText;

        /// <summary>
        /// 显示Row成员的字段名
        /// </summary>
        [Browsable(false)]
        public string RowsText
        {
            // Read only by SetData, for list items that are plain objects. It names the public
            // property whose value becomes the row title.
            get { return rowsText; }
            set { rowsText = value; }
        }
        /// <summary>
        /// 显示Column成员的字段名
        /// </summary>
        [Browsable(false)]
        public string ColumnsText
        {
            // Read only by SetData for plain objects. It names the public property whose value
            // becomes the column title; otherwise "column" plus the item's index is used.
            get { return columnsText; }
            set { columnsText = value; }
        }
        /// <summary>
        /// 显示值的字段名
        /// </summary>
        [Browsable(false)]
        public string ValuesText
        {
            // Read only by SetData for plain objects. It names the public property holding the
            // number. When it is empty, or the object lacks that property, the object is skipped.
            get { return valuesText; }
            set { valuesText = value; }
        }
        #endregion

        #region 数据源DataSource
        //数据源
        object dataSource;

        /// <summary>
        /// 图表的数据源，要求：
        /// 1类型为 ChartsDataLists，将直接显示;
        /// 2类型为 DataTable,显示为二维数据的图表;
        /// 3类型为 IDictionary,显示为二维图像
        /// 4类型为 IList,显示为一维数据图表
        /// </summary>
        [Browsable(false)]
        public object DataSource
        {
            // Setting the source only stores the reference. Conversion happens in SetData on the
            // next Chartslists read, and nothing here triggers a repaint.
            get { return dataSource; }
            set { dataSource = value; }
        }
        #endregion


        #region 价值颜色

        /// <summary>
        /// Static, so the static constructor builds the palette once and every chart instance
        /// shares the same list.
        /// </summary>
        private static List<byte[]> colors = new List<byte[]>();
        /// <summary>
        /// 颜色
        /// </summary>
        protected List<byte[]> Colors
        {
            // Returns the shared list itself, not a copy, so a change made through one control is
            // seen by all others.
            get { return colors; }
        }
        /// <summary>
        /// 定义颜色
        /// </summary>
        IList<Color> listColors=new List<Color>();
        /// <summary>
        /// 定义颜色
        /// </summary>
        [Browsable(false)]
        public IList<Color> ListColors
        {
            // Starts as an empty list for each instance. GetColors produces lists of this type
            // from byte triples.
            get { return listColors; }
            set { listColors = value; }
        }
        /// <summary>
        /// Builds the palette: three levels per channel give 27 triples, which are trimmed to 16
        /// and then reordered.
        /// </summary>
        static ChartsBase()
        {
            for(int i=0;i<3;i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        // Each level is index times 136, capped at 255, so the indices 0, 1 and 2
                        // give 0, 136 and 255 (272 is capped). A triple's initial position is i*9
                        // + j*3 + k.
                        colors.Add(new byte[] { (byte)(i * 136 > 255 ? 255 : i * 136), (byte)(j * 136 > 255 ? 255 : j * 136), (byte)(k * 136 > 255 ? 255 : k * 136) });
                    }
                }
            }
            // Each removal shifts the later items, so every index refers to the list as already
            // shortened. Traced through, the eleven calls remove every triple whose third byte is
            // 136, plus the (0,0,0) and (255,255,255) triples. That leaves 16 triples whose third
            // byte is 0 or 255.
            colors.RemoveAt(0);
            colors.RemoveAt(3);
            colors.RemoveAt(5);
            colors.RemoveAt(7);
            colors.RemoveAt(9);
            colors.RemoveAt(11);
            colors.RemoveAt(13);
            colors.RemoveAt(15);
            colors.RemoveAt(17);
            colors.RemoveAt(17);
            colors.RemoveAt(0);
            // Count is 16 here, so i runs from 0 to 7. Positions 1, 2, 4, 5 and 7 swap with 14,
            // 13, 11, 10 and 8, while positions 0, 3 and 6 stay where they are.
            for (int i = 0; i < colors.Count / 2; i++)
            {
                if (i % 3 != 0)
                {
                    //第i个和倒数第i个之间相互变换
                    byte[] temp = colors[i];
                    colors[i] = colors[colors.Count - 1 - i];
                    colors[colors.Count - 1 - i] = temp;
                }
            }
        }
        #endregion       
        #endregion
        #endregion

        #region 函数

        #region 重设大小

        /// <summary>
        /// 重设控件大小 
        /// </summary>
        public virtual void ReinstallSize()
        {
            // Setting Size raises the usual resize handling. Each call adds one pixel in each
            // direction, so repeated calls keep enlarging the control.
            Size s = this.Size;
            s.Width = this.Width + 1;
            s.Height = this.Height + 1;
            this.Size = s;
        }
        #endregion

        /// <summary>
        /// 获取字符总占字母(字符)的长度
        /// </summary>
        /// <param name="s">字符串</param>
        /// <param name="fontwidth">字体的宽度</param>
        /// <returns>返回得到的宽度</returns>
        protected int GetCharacterWidth(string s, float fontwidth)
        {
            // Counts narrow characters, meaning every char up to '~', which covers the ASCII
            // range. All other characters are treated as double width.
            int num = 0;
            foreach (char str in s)
            {
                if (str <= '~')
                    num++;
            }
            // Works in half units: each narrow character counts 1 and each other character 2,
            // scaled by fontwidth and 1.38, then halved and truncated. For example, "ab中" with
            // fontwidth 10 gives (6-2)*10*1.38/2 = 27.6, returned as 27.
            return (int)((s.Length * 2 - num) * fontwidth * STRINGWIDTH / 2);
        }

        /// <summary>
        /// 绘制标题
        /// </summary>
        /// <param name="g"></param>
        /// <param name="allwidth"></param>
        protected void DrawTitle(Graphics g, int allwidth)
        {
            // Title is read through DisposeString, so a title made only of tabs or newlines
            // becomes spaces, fails the Trim check and draws nothing.
            if (IsTitle && !string.IsNullOrEmpty(Title) && Title.Trim() != "")
            {
                StringFormat sf = new StringFormat();
                int titleWidth = 0;
                int titleHeight = 0;
                // The x value is the anchor the StringFormat alignment measures from: Near puts
                // the left edge there, Far the right edge and Center the middle. For allwidth 400,
                // a centred title is anchored at x 200 and a right-aligned one at 400 minus
                // TitleRight.
                switch (TitleValign)
                {
                    case TextValign.Left:
                        titleWidth = TitleLeft;
                        titleHeight = TitleTop;
                        sf.Alignment = StringAlignment.Near;
                        break;
                    case TextValign.Right:
                        titleWidth = allwidth - TitleRight;
                        sf.Alignment = StringAlignment.Far;
                        titleHeight = TitleTop;
                        break;
                    case TextValign.Center:
                        titleWidth = allwidth / 2;
                        titleHeight = TitleTop;
                        sf.Alignment = StringAlignment.Center;
                        break;
                }
                // Drawn at a point, not in a rectangle, so long text is not wrapped or clipped to
                // allwidth.
                g.DrawString(Title, TitleFont, new SolidBrush(TitleColor), titleWidth, titleHeight, sf);
            }
            // Handled independently of the title, with its own switch on AppendInfoValign and its
            // own offsets, so either line can be shown alone.
            if (IsAppendInfo && !string.IsNullOrEmpty(AppendInfo) && AppendInfo.Trim() != "")
            {
                StringFormat sf = new StringFormat();
                int titleWidth = 0;
                int titleHeight = 0;
                switch (AppendInfoValign)
                {
                    case TextValign.Left:
                        titleWidth = AppendInfoLeft;
                        sf.Alignment = StringAlignment.Near;
                        titleHeight = AppendInfoTop;
                        break;
                    case TextValign.Right:
                        titleWidth = allwidth - AppendInfoRight;
                        sf.Alignment = StringAlignment.Far;
                        titleHeight = AppendInfoTop;
                        break;
                    case TextValign.Center:
                        titleWidth = allwidth / 2;
                        sf.Alignment = StringAlignment.Center;
                        titleHeight = AppendInfoTop;
                        break;
                }
                g.DrawString(AppendInfo, AppendInfoFont, new SolidBrush(AppendInfoColor), titleWidth, titleHeight, sf);
            }
        }

        /// <summary>
        /// 设置画笔的style
        /// </summary>
        /// <param name="p">要设置的画笔</param>
        /// <param name="lineStyle">画笔样式</param>
        /// <returns>是否设置成功</returns>
        protected bool GetPenStyle(Pen p, LineStyle lineStyle)
        {
            // The pen is changed in place. The return value tells the caller whether to draw at
            // all.
            switch (lineStyle)
            {
                // None leaves the pen unchanged and returns false.
                case LineStyle.None:
                    return false;
                case LineStyle.SolidLine:
                    p.Width = 1;
                    break;
                case LineStyle.BoldLine:
                    p.Width = 2;
                    break;
                // GDI+ dash lengths are multiples of the pen width. On a 1-pixel pen, {1,3} gives
                // a 1-pixel dash and a 3-pixel gap. The dashed styles keep whatever width the pen
                // already had.
                case LineStyle.DottedLine:
                    p.DashPattern = new float[] { 1, 3 };
                    break;
                case LineStyle.StubLine:
                    p.DashPattern = new float[] { 5, 3 };
                    break;
            }
            // Any value not listed also returns true with the pen unchanged.
            return true;
        }

        /// <summary>
        /// 得到要显示的信息
        /// </summary>
        /// <param name="titles"></param>
        /// <param name="values"></param>
        /// <param name="precents"></param>
        /// <param name="sinfostyle"></param>
        /// <returns></returns>
        protected string GetStringInfo(string titles, string values, string precents, ShowInfoStyle sinfostyle)
        {
            // Parts are joined with the single Separator character. For example,
            // Title_Value_Percent with "A", "12" and "30%" and the default space gives "A 12 30%".
            // The strings are used as given, so the caller supplies any percent sign or number
            // formatting.
            string ss = "";
            switch (sinfostyle)
            {
                // None yields an empty string. A value outside the enum falls through every case
                // and also returns the initial empty string.
                case ShowInfoStyle.None:
                    ss = string.Empty;
                    break;
                case ShowInfoStyle.Title_Value:
                    ss = titles + Separator + values;
                    break;
                case ShowInfoStyle.Value_Title:
                    ss = values + Separator + titles;
                    break;
                case ShowInfoStyle.Title:
                    ss = titles;
                    break;
                case ShowInfoStyle.Value:
                    ss = values;
                    break;
                case ShowInfoStyle.Title_Value_Percent:
                    ss = titles + Separator + values + Separator + precents;
                    break;
                case ShowInfoStyle.Title_Percent_Value:
                    ss = titles + Separator + precents + Separator + values;
                    break;
                case ShowInfoStyle.Title_Perent:
                    ss = titles + Separator + precents;
                    break;
                case ShowInfoStyle.Value_Perent:
                    ss = values + Separator + precents;
                    break;
                case ShowInfoStyle.Perent_Title:
                    ss = precents + Separator + titles;
                    break;
                case ShowInfoStyle.Perent_Value:
                    ss = precents + Separator + values;
                    break;
                case ShowInfoStyle.Perent:
                    ss = precents;
                    break;
            }
            return ss;
        }

        /// <summary>
        /// 组织行，列交换
        /// </summary>
        /// <param name="cdlists"></param>
        /// <returns></returns>
        protected ChartsDataLists ConvertChartsDataListColumnsAndRows(ChartsDataLists cdlists)
        {
            // Builds a new list, so the result shares no row, column or value objects with the
            // input.
            ChartsDataLists chartslist = new ChartsDataLists();
            // If the input or any of its Columns, Rows or Values is null, the empty list is
            // returned.
            if (cdlists != null && cdlists.Columns != null && cdlists.Rows != null && cdlists.Values != null)
            {
                foreach (ChartsValue cv in cdlists.Values)
                {
                    // Titles swap roles: a value at column "A", row "r1" comes back at row "A",
                    // column "r1", with the same number. Only titles and numbers are carried over.
                    ChartsRow r = new ChartsRow(cv.Column.Title);
                    ChartsColumn c = new ChartsColumn(cv.Row.Title);
                    ChartsValue cv1 = new ChartsValue(r, c, cv.Value);
                    chartslist.Add(cv1, true);
                }
            }
            return chartslist;
        }
        /// <summary>
        /// 把字符串中的控制字符、单引号和反斜杠替换为空格
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        protected string DisposeString(string str)
        {
            // Null and empty strings are returned unchanged.
            if (!string.IsNullOrEmpty(str))
            {
                // Each listed character is replaced one for one by a space, so the length is kept.
                // For example, a backslash between "a" and "b" gives "a b".
                str = str.Replace('\n', ' ');
                str = str.Replace('\u0007', ' ');
                str = str.Replace('\u0008', ' ');
                str = str.Replace('\'', ' ');
                str = str.Replace('\\', ' ');
                str = str.Replace('\r', ' ');
                str = str.Replace('\t', ' ');
                str = str.Replace('\v', ' ');
                str = str.Replace('\f', ' ');
            }
            return str;

        }

        #region SetData
        /// <summary>
        /// A linear search by exact, case-sensitive property name over the array that
        /// Type.GetProperties returns.
        /// </summary>
        bool HasProperty(PropertyInfo[] tab, string s)
        {
            foreach (PropertyInfo t in tab)
            {
                if (t.Name == s) { return true; }
            }
            return false;
        }
        /// <summary>
        /// 获取值列表
        /// </summary>
        /// <param name="o"></param>
        void SetData(Object o)
        {

            // Types are tested in this order, so an object implementing both IList and IDictionary
            // takes the IList branch. Any other input, including null, leaves chartslists as it
            // was.
            if (o is ChartsDataLists)
            {
                // A ChartsDataLists source is used as the same reference, so later changes to it
                // show on the next read.
                chartslists = o as ChartsDataLists;
            }
            else if (o is IList)
            {
                ChartsDataLists cdlists = new ChartsDataLists();
                IList datalist = o as IList;
                int i = 0;

                // i counts every item, including skipped ones, so column names follow the item's
                // position. A skipped item leaves a gap, as in column0 then column2.
                foreach (Object ob in datalist)
                {
                    // Each scalar becomes one value in column "column"+i and the shared row "row".
                    // Text is parsed with double.TryParse under the current culture, and a failed
                    // parse leaves 0, so "abc" is plotted as 0.
                    if (ob is string || ob is double || ob is int || ob is float || ob is decimal)
                    {
                        //数字类型，直接添加
                        double d1 = 0;
                        double.TryParse(ob.ToString(), out d1);
                        ChartsColumn c = new ChartsColumn("column" + i.ToString());
                        ChartsRow r = new ChartsRow("row");
                        ChartsValue v1 = new ChartsValue(c, r, d1);
                        cdlists.Add(v1, true);
                    }
                    else if (ob is IList)
                    {
                        //列表
                        IList list = ob as IList;
                        // j also counts skipped elements, so a nested list {3, null, 5} yields
                        // row0 = 3 and row2 = 5 with no row1. All elements of one nested list
                        // share column "column"+i.
                        int j = 0;
                        ChartsColumn c = new ChartsColumn("column" + i.ToString());
                        foreach (Object o1 in list)
                        {
                            if (o1 is string || o1 is double || o1 is int || o1 is float || o1 is decimal)
                            {
                                //数字类型，直接添加
                                double d1 = 0;
                                double.TryParse(o1.ToString(), out d1);
                                ChartsRow r = new ChartsRow("row" + j.ToString());
                                ChartsValue v1 = new ChartsValue(c, r, d1);
                                cdlists.Add(v1, true);
                            }
                            j++;
                        }
                    }
                    else 
                    {
                        //如果为对象
                        if (!string.IsNullOrEmpty(ValuesText))
                        {
                            //valuetext 使用
                            Type t = ob.GetType();
                            // Other objects are read by reflection. ValuesText must name one of
                            // their public properties; otherwise the item adds nothing.
                            if (HasProperty(t.GetProperties(), ValuesText))
                            {
                                ChartsColumn c = new ChartsColumn("column" + i.ToString());
                                ChartsRow r = new ChartsRow("row");
                                // Titles come from the named properties when they exist; otherwise
                                // the defaults "row" and "column"+i are kept. A null property
                                // value becomes an empty title through Convert.ToString.
                                if (!string.IsNullOrEmpty(RowsText) && HasProperty(t.GetProperties(), RowsText))
                                {
                                    r = new ChartsRow(Convert.ToString(t.GetProperty(RowsText).GetValue(ob, null)));
                                }
                                if (!string.IsNullOrEmpty(ColumnsText) && HasProperty(t.GetProperties(), ColumnsText))
                                {
                                    c = new ChartsColumn(Convert.ToString(t.GetProperty(ColumnsText).GetValue(ob, null)));
                                }
                                double vv = 0;
                                // A value that fails to parse, including a null property value,
                                // becomes 0.
                                double.TryParse(Convert.ToString(t.GetProperty(ValuesText).GetValue(ob, null)), out vv);
                                ChartsValue cv = new ChartsValue(c, r, vv);
                                cdlists.Add(cv, true);
                            }
                        }
                    }
                    i++;
                }
                // The new list replaces the old one only after the whole source has been
                // converted.
                chartslists = cdlists;
            }
            else if(o is IDictionary)
            {
                ChartsDataLists cdlists = new ChartsDataLists();
                IDictionary d = o as IDictionary;
                int i = 0;
                ChartsRow r = new ChartsRow("row");
                ChartsColumn c = new ChartsColumn("column");
                foreach(DictionaryEntry de in d)
                {
                    // The titles are reset for each entry, so one entry's titles never carry over
                    // to the next.
                    c = new ChartsColumn("column" + i.ToString());
                    r = new ChartsRow("row");
                    // A list key gives the column title from element 0 and the row title from
                    // element 1; further elements are ignored. A key {"Q1","North"} with value 7
                    // gives column Q1, row North, value 7. A plain key "Q1" gives column Q1 and
                    // row "row".
                    if (de.Key is IList)
                    {
                        IList rl = de.Key as IList;
                        if (rl.Count >= 1)
                        {
                            //[0]为column,[1]为row
                            c = new ChartsColumn(Convert.ToString(rl[0]));
                        }
                        if (rl.Count >= 2)
                        {
                            //[0]为column,[1]为row
                            r = new ChartsRow(Convert.ToString(rl[1]));
                        }
                    }
                    else
                    {
                        c = new ChartsColumn(de.Key.ToString());
                    }
                    double d1 = 0;
                    // The value is turned into text with Convert.ToString and then parsed, so
                    // non-numeric or null values become 0.
                    double.TryParse(Convert.ToString(de.Value), out d1);
                    ChartsValue v1 = new ChartsValue(c, r, d1);
                    cdlists.Add(v1, true);
                    i++;
                }
                chartslists = cdlists;
            }
            else if (o is DataTable)
            {
                ChartsDataLists cdlists = new ChartsDataLists();
                DataTable d = o as DataTable;
                ChartsRow r = new ChartsRow("row");
                ChartsColumn c = new ChartsColumn("column");
                int i = 0;
                // Every cell becomes a value, with row "row"+index and the column title taken from
                // the column name. A 2-row, 3-column table yields 6 values, and DBNull cells parse
                // from an empty string to 0.
                foreach(DataRow dr in d.Rows)
                {
                    r = new ChartsRow("row" + i.ToString());
                    foreach(DataColumn dc in d.Columns)
                    {
                        c = new ChartsColumn(dc.ColumnName);
                        double d1 = 0;
                        double.TryParse(dr[dc].ToString(), out d1);
                        ChartsValue v1 = new ChartsValue(c, r, d1);
                        cdlists.Add(v1, true);
                    }
                    i++;
                }
                chartslists = cdlists;
            }
        }
        #endregion

        #region 画图

        /// <summary>
        /// 保存为图片
        /// </summary>
        /// <param name="path"></param>
        public void SaveImage(string path)
        {
            // Renders a fresh bitmap at the current size instead of reusing the cached
            // BackgroundImage. It always writes PNG data, whatever extension the path has.
            Bitmap img = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(img);
            GetGraphics(g);
            g.Dispose();
            img.Save(path, ImageFormat.Png);
            img.Dispose();
        }

        /// <summary>
        /// 获取图像
        /// </summary>
        /// <returns></returns>
        public Bitmap GetImage()
        {
            // The caller owns the returned bitmap. The BackgroundImage getter keeps it in img for
            // reuse.
            Bitmap img = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(img);
            GetGraphics(g);
            g.Dispose();
            return img;
        }

        /// <summary>
        /// 画图方法
        /// </summary>
        protected virtual void GetGraphics(Graphics g)
        {

        }

        /// <summary>
        /// 画图
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Only with IsOnPaint true does painting draw the chart directly. Otherwise nothing is
            // drawn here, and the chart appears through the background image.
            if (IsOnPaint)
            {
                GetGraphics(e.Graphics);
                e.Graphics.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// byte[] 转color
        /// </summary>
        /// <param name="lb"></param>
        /// <returns></returns>
        protected IList<Color> GetColors(IList<byte[]> lb)
        {
            IList<Color> li = new List<Color>();
            // The loop condition stops at the first entry with fewer than three bytes, so every
            // entry after it is dropped too. Bytes past the third are ignored, and the 16-entry
            // palette gives 16 colours.
            for (int i = 0; i < lb.Count && lb[i].Length > 2; i++)
            {
                // The three-argument FromArgb gives a fully opaque colour.
                li.Add(Color.FromArgb(lb[i][0], lb[i][1], lb[i][2]));
            }
            return li;
        }

        #endregion

        /// <summary>
        /// The two grouping choices: by row or by column.
        /// </summary>
        public enum GroupStyles
        {
            Row,
            Column
        };
    }
}
