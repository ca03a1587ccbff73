/*
 * Draws a pie chart with inner and outer slice labels, an optional legend and a unit caption onto
 * a Graphics handed to the GetGraphics override. The control's size is tied to the pie: Width and
 * Height are derived from Diameter plus the base class's margins, and setting either one
 * recomputes Diameter and then the control Size. Drawing walks Chartslists once. It accumulates
 * each slice's start angle and, in the same pass, the legend's running width and height, which
 * size the frame drawn around the legend at the end. A static registry of template charts lets
 * SetTemplates copy chart-level property values onto an instance by reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElroMex
{
    /// <summary>
    /// Pie chart control that appears in the designer toolbox; its constructor seeds four sample
    /// values so the chart has something to draw at design time.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(PieCharts), "Resources.pieimg.bmp")]
    [Description("该控件用于绘 饼形图.")]
    [ToolboxItem(true)]
    public class PieCharts : ChartsBase
    {
        public PieCharts()
        {
            CutlineBorderColor = Color.Black;
            CutlineBorder = LineStyle.SolidLine;
            CutlineTextStyle = ShowInfoStyle.Title_Value;

            // Diameter is set before Width and Height because both of their setters recompute
            // Diameter from the margins.
            Diameter = 200;

            UnitTop = 10;
            UnitRight = 10;
            UnitColor = Color.Black;
            UnitFont = new Font("宋体",10,FontStyle.Regular);

            ChartsBorderStyle = LineStyle.SolidLine;
            ChartsBorderColor = Color.Black;

            InTextStyle = ShowInfoStyle.None;
            OutTextStyle = ShowInfoStyle.Perent;

            InTextColor = Color.Black;
            OutTextColor1 = Color.Black;

            InTextFont = new Font("宋体", 10, FontStyle.Regular);
            OutTextFont = new Font("宋体", 10, FontStyle.Regular);



            // Height is assigned after Width, so the Diameter that Height = 290 derives wins; the
            // Size line then adds one pixel so the outline drawn at (0,0,Width,Height) fits.
            Width = 400;
            Height = 290;
            this.Size = new Size(Width + 1,Height + 1);





            // Four sample slices in one row (52, 35, 68, 80, summing to 235); GetGraphics draws
            // them in this order, clockwise from twelve o'clock.
            Chartslists.Add(new ChartsValue(new ChartsColumn("c0"), new ChartsRow("r0"), 52.00), true);

            Chartslists.Add(new ChartsValue(new ChartsColumn("c1"), new ChartsRow("r0"), 35.00), true);

            Chartslists.Add(new ChartsValue(new ChartsColumn("c2"), new ChartsRow("r0"), 68.00), true);

            Chartslists.Add(new ChartsValue(new ChartsColumn("c3"), new ChartsRow("r0"), 80.00), true);



        }

        #region 属性


        private int diameter;
        /// <summary>
        /// 直径,默认为200
        /// 最小5,最大5000
        /// </summary>
        [Category("图表设计")]
        [Description("直径,默认为200\n最小5,最大5000")]
        [DefaultValue(200)]
        [Browsable(true)]
        public int Diameter
        {
            // A stored value outside 5..5000 reads as 200, including the field's initial 0; for
            // example, setting 3 reads back 200 while 5000 reads back 5000.
            get { return diameter <= 5000 && diameter >= 5 ? diameter : 200; }
            set { diameter = value; }
        }

        /// <summary>
        /// A null or whitespace-only Unit suppresses the unit caption in GetGraphics.
        /// </summary>
        private string unit;
        /// <summary>
        /// 数据单位
        /// </summary>
        [Browsable(true)]
        [Category("图表设计")]
        [Description("数据单位(为空不显示)")]
        public string Unit
        {
            get { return DisposeString(unit); }
            set { unit = value; }
        }


        private int unitTop;
        /// <summary>
        /// 单位距顶部距离
        /// 默认10
        /// 最小5,最大200
        /// </summary>
        [Browsable(true)]
        [Category("图表设计")]
        [Description("单位距上面距离\n默认10,最小5,最大200")]
        [DefaultValue(10)]
        public int UnitTop
        {
            // Out-of-range or unset values (the field starts at 0) read as 10; the value offsets
            // the unit caption down from TopHeight.
            get { return unitTop <= 200 && unitTop >= 5 ? unitTop : 10; }
            set { unitTop = value; }
        }

        private int unitRight;
        /// <summary>
        /// 单位距右侧距离
        ///  默认10
        /// 最小5,最大200
        /// </summary>
        [Browsable(true)]
        [Category("图表设计")]
        [Description("单位距右面距离\n默认10,最小5,最大200")]
        [DefaultValue(10)]
        public int UnitRight
        {
            // Same clamp as UnitTop; the value is the gap between the unit caption's right edge
            // and Width.
            get { return unitRight <= 200 && unitRight >= 5 ? unitRight : 10; }
            set { unitRight = value; }
        }

        private Font unitFont;
        /// <summary>
        /// 单位字体
        ///  默认宋体
        /// </summary>
        [Category("图表设计")]
        [Description("单位字体\n默认宋体")]
        [DefaultValue(typeof(Font), "宋体,10pt")]
        [Browsable(true)]
        public Font UnitFont
        {
            get { return unitFont; }
            set { unitFont = value; }
        }

        private Color unitColor;
        /// <summary>
        /// 单位字体颜色
        ///  默认黑色
        /// </summary>
        [Browsable(true)]
        [Category("图表设计")]
        [Description("单位字体颜色\n默认黑色")]
        [DefaultValue(typeof(Color), "Black")]
        public Color UnitColor
        {
            get { return unitColor; }
            set { unitColor = value; }
        }


        /// <summary>
        /// 饼形图边框样式
        /// 默认为细线
        /// </summary>
        private LineStyle chartsBorderStyle;
        /// <summary>
        /// 饼形图边框样式
        /// 默认细线
        /// </summary>
        [Category("图表设计")]
        [Description("图表边框样式\n默认细线")]
        [DefaultValue(typeof(LineStyle), "SolidLine")]
        [Browsable(true)]
        public LineStyle ChartsBorderStyle
        {
            get { return chartsBorderStyle; }
            set { chartsBorderStyle = value; }
        }

        private Color chartsBorderColor;
        /// <summary>
        /// 饼形图边框颜色
        /// 黑色
        /// </summary>
        [Category("图表设计")]
        [Description("图表边框颜色\n默认黑色")]
        [DefaultValue(typeof(Color), "Black")]
        [Browsable(true)]
        public Color ChartsBorderColor
        {
            get { return chartsBorderColor; }
            set { chartsBorderColor = value; }
        }

        /// <summary>
        /// Selects the label drawn one fifth of the diameter out from the centre; a style that
        /// yields an empty or blank string draws nothing.
        /// </summary>
        private ShowInfoStyle inTextStyle;
        /// <summary>
        /// 饼图里面文字样式
        /// 默认不显示
        /// </summary>
        [Browsable(true)]
        [Category("图表设计")]
        [Description("图表里面文字样式\n默认不显示")]
        [DefaultValue(typeof(ShowInfoStyle), "None")]
        public ShowInfoStyle InTextStyle
        {
            get { return inTextStyle; }
            set { inTextStyle = value; }
        }

        /// <summary>
        /// Selects the label placed on the rim, with alignment chosen by GetTextPosition so the
        /// text extends away from the pie.
        /// </summary>
        private ShowInfoStyle outTextStyle;

        /// <summary>
        /// 饼图外面文字样式
        /// 默认百分比
        /// </summary>
        [Category("图表设计")]
        [Description("图表外面文字样式\n默认百分比")]
        [DefaultValue(typeof(ShowInfoStyle), "Perent")]
        [Browsable(true)]
        public ShowInfoStyle OutTextStyle
        {
            get { return outTextStyle; }
            set { outTextStyle = value; }
        }

        private Color inTextColor;
        /// <summary>
        /// 饼图里面文字颜色
        /// 默认黑色
        /// </summary>
        [Browsable(true)]
        [Category("图表设计")]
        [Description("图表里面文字颜色\n默认黑色")]
        [DefaultValue(typeof(Color), "Black")]
        public Color InTextColor
        {
            get { return inTextColor; }
            set { inTextColor = value; }
        }

        private Color outTextColor;
        /// <summary>
        /// 饼图外面文字颜色
        /// 默认黑色
        /// </summary>
        [Browsable(true)]
        [Category("图表设计")]
        [Description("图表外面文字颜色\n默认黑色")]
        [DefaultValue(typeof(Color), "Black")]
        public Color OutTextColor1
        {
            get { return outTextColor; }
            set { outTextColor = value; }
        }

        private Font inTextFont;
        /// <summary>
        /// 饼图里面文字字体
        /// 默认宋体
        /// </summary>
        [Browsable(true)]
        [Category("图表设计")]
        [Description("图表里面文字字体\n默认宋体")]
        [DefaultValue(typeof(Font), "宋体,10pt")]
        public Font InTextFont
        {
            get { return inTextFont; }
            set { inTextFont = value; }
        }

        private Font outTextFont;
        /// <summary>
        /// 饼图外面文字字体
        /// 默认宋体
        /// </summary>
        [Browsable(true)]
        [Category("图表设计")]
        [Description("图表外面文字颜色\n默认宋体")]
        [DefaultValue(typeof(Font), "宋体,10pt")]
        public Font OutTextFont
        {
            get { return outTextFont; }
            set { outTextFont = value; }
        }

        /// <summary>
        /// Passed to GetStringInfo for every legend entry; an empty or blank result skips the
        /// entry's text but still draws its colour swatch.
        /// </summary>
        private ShowInfoStyle cutlineTextStyle;
        /// <summary>
        /// 示例图说明文字
        /// 默认为显示
        /// </summary>
        [Category("示例图设计")]
        [Description("图例表说明文字显示样式\n默认为显示")]
        [DefaultValue(typeof(ShowInfoStyle), "Title_Value")]
        [Browsable(true)]
        public ShowInfoStyle CutlineTextStyle
        {
            get { return cutlineTextStyle; }
            set { cutlineTextStyle = value; }
        }

        /// <summary>
        /// Styles the border of each legend swatch; the frame around the whole legend uses
        /// CutlineOutBorder and CutlineBorderOutColor instead.
        /// </summary>
        private LineStyle cutlineBorder;

        /// <summary>
        /// 示例图边框样式
        /// (只针对饼形图和条形图)
        /// 默认细边框
        /// </summary>
        [Category("示例图设计")]
        [Description("示例图边框样式(只针对饼形图和条形图)\n默认细边框")]
        [DefaultValue(typeof(LineStyle), "SolidLine")]
        [Browsable(true)]
        public LineStyle CutlineBorder
        {
            get { return cutlineBorder; }
            set { cutlineBorder = value; }
        }
        private Color cutlineBorderColor;
        /// <summary>
        /// 示例图边框颜色
        /// (只针对饼形图和条形图)
        /// 默认黑色
        /// </summary>
        [Browsable(true)]
        [Category("示例图设计")]
        [Description("示例图边框颜色(只针对饼形图和条形图)\n默认黑色")]
        [DefaultValue(typeof(Color), "Black")]
        public Color CutlineBorderColor
        {
            get { return cutlineBorderColor; }
            set { cutlineBorderColor = value; }
        }




        /// <summary>
        /// 获取实际宽度
        /// </summary>
        [DefaultValue(true)]
        [Description("获取实际宽度")]
        [Browsable(true)]
        [Category("整体设计")]
        public new int Width
        {

            get
            {
                // The inverse of the setter's formula: if LeftWidth+MiddleWidth+RightWidth is 150
                // and Diameter is 251, Width reads 400. It only round-trips while the derived
                // Diameter stays within 5..5000, because the Diameter getter substitutes 200
                // otherwise.
                return Diameter + LeftWidth + MiddleWidth + RightWidth - 1;
            }
            set
            {
                // The pie takes whatever horizontal space the three margins leave, plus one pixel
                // to match the getter's minus one.
                Diameter = (value - (LeftWidth + MiddleWidth + RightWidth)) + 1;
                if (Height != Diameter + TopHeight + BottomHeight - 1)
                {
                    Height = Diameter + TopHeight + BottomHeight;
                }
                // Pushes the new logical size onto the control's Size, one pixel larger in each
                // direction.
                SetSize();
            }

        }

        /// <summary>
        /// 获取实际高度
        /// </summary>
        [Category("整体设计")]
        [DefaultValue(true)]
        [Description("获取实际高度")]
        [Browsable(true)]
        public new int Height
        {

            get
            {
                // The pie is a circle, so height is the same Diameter plus the vertical margins,
                // minus one.
                return Diameter + TopHeight + BottomHeight - 1;
            }
            set
            {
                // Setting Height also redefines Diameter, so Width changes with it; whichever of
                // Width or Height is set last determines the pie size.
                Diameter = (value - (TopHeight + BottomHeight)) + 1;

                if (Width != Diameter + LeftWidth + MiddleWidth + RightWidth - 1)
                {
                    Width = Diameter + LeftWidth + MiddleWidth + RightWidth;
                }
                SetSize();
            }

        }

        /// <summary>
        /// The extra pixel leaves room for the right and bottom edges of the outline drawn at
        /// (0,0,Width,Height).
        /// </summary>
        protected void SetSize() {
            this.Size = new Size(Width + 1, Height + 1);
        }

        public override void ReinstallSize()
        {
            // The base resizing runs first, then Size is reapplied from this class's
            // Diameter-based Width and Height.
            base.ReinstallSize();
            this.Size = new Size(Width + 1, Height + 1);
        }


        #endregion
        #region 方法区

        /// <summary>
        /// Paints the whole chart in one pass: background, outline, title, then slices, labels and
        /// legend entries per value, and finally the unit caption and legend frame.
        /// </summary>
        protected override void GetGraphics(Graphics g)
        {
            // The using block disposes the Graphics that was passed in, so callers must not use g
            // after this returns.
            using (g)
            {
            Pen p = new Pen(Color.Black), pen;
            bool SetBorder;

            g.SmoothingMode = SmoothingMode.AntiAlias;

            //图表背景色
            if (BackGroundColor != Color.Transparent)
                g.Clear(BackGroundColor);

            pen = new Pen(BorderColor);
            // GetPenStyle applies the line style to the pen, and its return value decides whether
            // the outline is drawn at all.
            SetBorder = this.GetPenStyle(pen, this.BorderStyle);
            if (SetBorder)
            {
                g.DrawRectangle(pen, 0, 0, Width, Height);
            }


            // Fills only the pie's bounding square, not the whole control.
            if (ChartsBackColor != Color.Transparent)
                g.FillRectangle(new SolidBrush(ChartsBackColor), LeftWidth, TopHeight, Diameter, Diameter);//图表内部地色

            DrawTitle(g, this.Width);
            // The palette is built from Colors only while ListColors is empty, so later paints
            // reuse the existing list.
            if (ListColors.Count <= 0)
            {
                ListColors = GetColors(Colors);
            }
            double sum = Chartslists.GetSum();

            // d converts a value to degrees of sweep and percent converts it to a share of 100.
            // With the sample data the sum is 235, so 52 sweeps about 79.66° and shows 22.13%. A
            // zero sum gives every slice a zero sweep and 0%.
            double d = sum != 0 ? 360.00 / sum : 0;
            double percent = sum != 0 ? 100.00 / sum : 0;
        

            double startAngle = 0.00;
            int i = 0;

            Color col = new Color();

            // Bounding square of the pie; the centre uses integer division, so an odd Diameter
            // rounds the centre down.
            Rectangle rec = new Rectangle(LeftWidth, TopHeight, Diameter, Diameter);
            Point cp = new Point(LeftWidth + Diameter / 2, TopHeight + Diameter / 2);
            SolidBrush sb = new SolidBrush(Color.White);
            p.Color = Color.Black;
            // p draws the slice borders and is later restyled by GetPenStyle for the legend frame.
            bool SetChartsBorder = this.GetPenStyle(p, this.ChartsBorderStyle);

            Rectangle rec2 = new Rectangle();
            Pen cutlinePen = new Pen(Color.Black);
            bool SetCutlineBorder = this.GetPenStyle(cutlinePen, this.CutlineBorder);
            cutlinePen.Color = this.CutlineBorderColor;

            int X = 0, Y = 0, W = 0, H = 0;
            bool isLevel = true;

            // A right-aligned legend stacks entries vertically beside the pie (isLevel true); any
            // other alignment lays them out in a row under the pie.
            if (IsCutlineShow)
            {
                if (CutlineValign == LabelValign.Right)
                {
                    isLevel = true;
                    X = LeftWidth + Diameter + MiddleWidth + CutlineLeft;
                    Y = TopHeight + CutlineTop;
                }
                else
                {
                    isLevel = false;
                    X = CutlineLeft;
                    Y = TopHeight + Diameter + CutlineTop;
                }
            }
            int W_ = 0;
            StringFormat sf = new StringFormat();
            foreach (ChartsValue cv in Chartslists)
            {
                // Colours cycle through ListColors, which must be non-empty here, because a
                // modulus of zero throws.
                int j = i % (ListColors.Count);

                col = ListColors[j];
                sb.Color = col;

                // GDI+ measures angles clockwise from three o'clock, so subtracting 90 makes
                // startAngle count clockwise from twelve o'clock, matching GetTextPosition.
                g.FillPie(sb, rec, (float)(startAngle - 90), (float)(cv.Value * d));
                if (SetChartsBorder)
                {
                    p.Color = ChartsBorderColor;
                    g.DrawPie(p, rec, (float)(startAngle - 90), (float)(cv.Value * d));
                }
                string inString = GetStringInfo(cv.Column.Title, Math.Round(cv.Value,2).ToString(), Math.Round(cv.Value * percent,2).ToString() + "%", InTextStyle);
                string outString = GetStringInfo(cv.Column.Title, Math.Round(cv.Value, 2).ToString(), Math.Round(cv.Value * percent, 2).ToString() + "%", OutTextStyle);
                if (!string.IsNullOrEmpty(inString) && inString.Trim() != "")
                {
                    // The label sits on the bisector of the slice: its start angle plus half its
                    // sweep, 39.83° for the first sample slice.
                    double angle1 = startAngle + cv.Value / 2 * d;
                    // Integer division happens before the conversion to double, so Diameter 203
                    // gives a radius of 40.
                    double radius1 = Diameter / 5;
                    PointF pf1 = GetTextPosition(sf, angle1, radius1, cp);
                    g.DrawString(inString, InTextFont, new SolidBrush(InTextColor), pf1, sf);
                }

                if (!string.IsNullOrEmpty(outString) && outString.Trim() != "")
                {
                    double angle1 = startAngle + cv.Value / 2 * d;
                    // Radius equals the pie's half-width, putting the anchor on the rim; the
                    // alignment then pushes the text outward.
                    double radius1 = Diameter / 2;
                    PointF pf1 = GetTextPosition(sf, angle1, radius1, cp);
                    g.DrawString(outString, OutTextFont, new SolidBrush(OutTextColor1), pf1, sf);
                }

                if (IsCutlineShow)
                {
                    if (isLevel)
                    {
                        // Each entry sits one CutlineHeight+CutlineGap lower than the previous
                        // one, measured from Y plus CutlineTop.
                        int cutlineY = i * (CutlineHeight + CutlineGap) + CutlineTop + Y;

                        rec2 = new Rectangle(X, cutlineY, CutlineWidth, CutlineHeight);
                        g.FillRectangle(sb, rec2);
                        if (SetCutlineBorder)
                        {
                            g.DrawRectangle(cutlinePen, rec2);
                        }
                        // W is recomputed for this entry and then merged with the previous
                        // maximum, so after the loop it holds the widest entry plus padding, and H
                        // holds the height of the stack.
                        int lastW = W;
                        W = CutlineWidth;
                        H = cutlineY - Y + CutlineHeight + 15;
                        string infotext = GetStringInfo(cv.Column.Title, Math.Round(cv.Value, 2).ToString(), Math.Round(cv.Value * percent, 2).ToString() + "%", CutlineTextStyle);
                        if (!string.IsNullOrEmpty(infotext) && infotext.Trim() != "")
                        {
                            // The entry's width is its text width plus the swatch and the gap
                            // before the text; the extra 15 is padding inside the frame.
                            int w2 = GetCharacterWidth(infotext, CutlineInfoTextFont.Size) + CutlineRight + CutlineWidth;
                            if (w2 > W)
                            {
                                W = w2 + 15;
                            }
                            g.DrawString(infotext, CutlineInfoTextFont, new SolidBrush(CutlineInfoTextColor), X + CutlineRight + CutlineWidth, cutlineY);
                        }
                        W = Math.Max(W, lastW);
                    }
                    else
                    {

                        // W_ is the running x offset of the row; each entry advances it by its
                        // text width, swatch width and three CutlineRight gaps.
                        int cutlineX = W_ + X;
                        rec2 = new Rectangle(cutlineX, Y, CutlineWidth, CutlineHeight);
                        g.FillRectangle(sb, rec2);
                        if (SetCutlineBorder)
                        {
                            g.DrawRectangle(cutlinePen, rec2);
                        }

                        string infotext = GetStringInfo(cv.Column.Title, Math.Round(cv.Value, 2).ToString(), Math.Round(cv.Value * percent, 2).ToString() + "%", CutlineTextStyle);
                        if (!string.IsNullOrEmpty(infotext) && infotext.Trim() != "")
                        {
                            g.DrawString(infotext, CutlineInfoTextFont, new SolidBrush(CutlineInfoTextColor), cutlineX + CutlineRight + CutlineWidth, Y);
                        }
                        W_ = W_ + GetCharacterWidth(infotext, (int)CutlineInfoTextFont.Size) + CutlineWidth + CutlineRight * 3;
                        W = W_ + 15;
                        H = CutlineHeight + 10;
                    }
                }

                // The next slice starts where this one ended, so the sweeps tile the full 360°
                // when the sum is positive.
                startAngle = startAngle + cv.Value * d;
                i++;


            }
            if (!string.IsNullOrEmpty(Unit) && Unit.Trim() != "")
            {
                // Far alignment makes Width - UnitRight the caption's right edge, so the text
                // grows leftward.
                StringFormat sf2 = new StringFormat();
                sf2.Alignment = StringAlignment.Far;
                g.DrawString(Unit, this.UnitFont, new SolidBrush(this.UnitColor), Width - UnitRight, TopHeight + UnitTop, sf2);
            }

            if (IsCutlineShow)
            {
                // The frame encloses the legend using the W and H accumulated in the loop, offset
                // 10 pixels up and left of the first entry.
                rec2 = new Rectangle(X - 10, Y + CutlineTop - 10, W + 10, H - CutlineTop + 5);
                if (GetPenStyle(p, CutlineOutBorder))
                {
                    p.Color = CutlineBorderOutColor;
                    g.DrawRectangle(p, rec2);
                }
            }
            }
        }

        /*
         * 重置文本渲染位置
         * 输入：方向，半径，参考值
         * */
        private PointF GetTextPosition(StringFormat sf, double c, double r, PointF cp)
        {
            // c is in degrees clockwise from twelve o'clock, so sin gives the x offset and cos the
            // upward offset, which is subtracted because screen y grows downward. For c = 39.83
            // and r = 100, the point is about 64 right of and 77 above the centre.
            double a = c * Math.PI / 180;
            double x = Math.Sin(a) * r;
            double y = Math.Cos(a) * r;
            PointF pf = new PointF(cp.X + (float)x, cp.Y - (float)y);
            // Each quadrant anchors the text on the corner nearest the pie, so it extends away
            // from it. An angle outside 0..360 leaves sf as the previous label set it, since one
            // StringFormat is shared by every label.
            if (c >= 0.00 && c < 90.00)
            {
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Far;
            }
            else if (c >= 90.00 && c < 180.00)
            {
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Near;
            }
            else if (c >= 180.00 && c < 270.00)
            {
                sf.Alignment = StringAlignment.Far;
                sf.LineAlignment = StringAlignment.Near;

            }
            else if (c >= 270.00 && c < 360.00)
            {
                sf.Alignment = StringAlignment.Far;
                sf.LineAlignment = StringAlignment.Far;
            }
            return pf;
        }

        /// <summary>
        /// 设置模板
        /// </summary>
        protected void SetTemplates()
        {
            // Does nothing unless TemplateName names an entry in the static registry. Otherwise it
            // copies every public readable and writable property declared by ChartsBase or a
            // subclass, except DataSource and ID, from the template onto this chart.
            if (!string.IsNullOrEmpty(this.TemplateName) && TemplatePieCharts.ContainsKey(this.TemplateName))
            {
                Type type1 = this.GetType();
                PieCharts p_template = TemplatePieCharts[this.TemplateName];
                Type type2 = p_template.GetType();
                System.Reflection.PropertyInfo[] propertis = type1.GetProperties();
                for (int i = 0; i < propertis.Length; i++)
                {
                    System.Reflection.PropertyInfo pi = propertis[i];
                    if (pi.CanWrite && pi.CanRead)
                    {
                        //只复制图表自己的属性, 不带走父控件、位置、名称和 Control 的尺寸
                        if (pi.Name != "DataSource" && pi.Name != "ID" && typeof(ChartsBase).IsAssignableFrom(pi.DeclaringType))
                        {
                            // The value is read by name from the template's own type, then
                            // assigned through this instance's property setter.
                            object obj = type2.GetProperty(pi.Name).GetValue(p_template, null);
                            pi.SetValue(this, obj, null);
                        }
                    }
                }
            }
        }


        #endregion

        #region 模板
        /// <summary>
        /// Static, so the registry is shared by every PieCharts instance; the setter can replace
        /// the whole dictionary at once.
        /// </summary>
        private static Dictionary<string, PieCharts> templatePieCharts = new Dictionary<string, PieCharts>();
        [Browsable(false)]
        public static Dictionary<string, PieCharts> TemplatePieCharts
        {
            get { return templatePieCharts; }
            set { templatePieCharts = value; }
        }
        #endregion
    }
}
