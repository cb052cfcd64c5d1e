/*
 * Draws depth-indexed text annotations on a well track, either as one line of text above each
 * row's top depth (Point) or as text boxed between a row's top and bottom depth (Segment). Paint
 * hands off to CreateTextTrack, which picks the routine for TextMemoShowStyle. When ContinueDrawed
 * is false, both routines draw from DrawTable, which cuts the TrackData intervals at the breaks
 * that GetBreakPoints finds in BreakData and tags rows with a depth shift (GAP) and a marker
 * offset (FLAG). Otherwise they draw TrackData rows directly within the painted depth window.
 * Depth offsets from TrackBody.TopDepth are scaled by TrackScale and turned into pixels through
 * PublicFunction.MM2Pixel. LoadData fills TrackData from an XML string, and SetPropertyValue
 * assigns properties by name through reflection.
 */
using System;
using System.Drawing;
using System.Text;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Data;
using System.Windows.Forms;
using QUARODEXPublic;

namespace MelmeNo
{
    /// <summary>
    /// Keeps two kinds of break tables: BreakData holds the input rows, and GetBreakPoints and
    /// DrawTable build new tables from it on each call.
    /// </summary>
    public class TextTrack : TrackBase, IBreakDraw
    {
        #region 属性

        /// <summary>
        /// 从程序中拿到的属性
        /// </summary>
        private DataTable _testTable = null;
        /// <summary>
        /// LoadDemoData fills this with a DrawTable result.
        /// </summary>
        public DataTable TestTable
        {
            get 
            {
                return this._testTable;
            }
            set
            {
                this._testTable = value;
            }
        }

        private DataTable _testTable1 = null;
        /// <summary>
        /// LoadDemoData fills this with the GetBreakPoints result.
        /// </summary>
        public DataTable TestTable1
        {
            get
            {
                return this._testTable1;
            }
            set
            {
                this._testTable1 = value;
            }
        }

        private float _MinValue = 0;
        /// <summary>
        /// Setting this also writes the value to TrackHeader.AxisMinValue as a double rounded to
        /// two places, so 12.346 becomes 12.35.
        /// </summary>
        public float MinValue
        {
            get
            {
                return this._MinValue;
            }
            set
            {
                this._MinValue = value;
                //保存坐标轴最小值
                base.TrackHeader.AxisMinValue = Math.Round(Convert.ToDouble(value), 2);
            }
        }

        private float _MaxValue = 100;
        /// <summary>
        /// Defaults to 100; the setter mirrors the value into TrackHeader.AxisMaxValue, rounded to
        /// two places the same way as MinValue.
        /// </summary>
        public float MaxValue
        {
            get
            {
                return this._MaxValue;
            }
            set
            {
                this._MaxValue = value;
                //保存坐标轴最大值
                base.TrackHeader.AxisMaxValue = Math.Round(Convert.ToDouble(value), 2);
            }
        }

        private MemoShowStyle _TextMemoShowStyle;
        /// <summary>
        /// Selects the drawing routine in CreateTextTrack; left unset it is Point, the first enum
        /// member.
        /// </summary>
        public MemoShowStyle TextMemoShowStyle
        {
            get
            {
                return this._TextMemoShowStyle;
            }
            set
            {
                this._TextMemoShowStyle = value;
            }
        }

        private AlignMent _TextHorizontalAlignment = AlignMent.Center;
        /// <summary>
        /// Both drawing routines map this to StringFormat.Alignment: Left to Near, Center to
        /// Center, Right to Far.
        /// </summary>
        public AlignMent TextHorizontalAlignment
        {
            get
            {
                return this._TextHorizontalAlignment;
            }
            set
            {
                this._TextHorizontalAlignment = value;
            }
        }

        private VerticalAlignMent _TextVerticalAlignment = VerticalAlignMent.Center;
        /// <summary>
        /// Mapped to StringFormat.LineAlignment (Top to Near, Center to Center, Bottom to Far),
        /// which places the text inside the rectangle each routine draws into.
        /// </summary>
        public VerticalAlignMent TextVerticalAlignment
        {
            get
            {
                return this._TextVerticalAlignment;
            }
            set
            {
                this._TextVerticalAlignment = value;
            }
        }

        #endregion

        #region 线型相关属性
        /// <summary>
        /// 是否画上边线
        /// </summary>
        private bool _ifDrawTopLine = true;
        /// <summary>
        /// Only CreateSegmentTextTrack reads this, drawing a full-width line at each row's top;
        /// point mode ignores it.
        /// </summary>
        public bool IfDrawTopLine
        {
            get
            {
                return this._ifDrawTopLine;
            }
            set
            {
                this._ifDrawTopLine = value;
            }
        }

        /// <summary>
        /// 是否画下边线
        /// </summary>
        private bool _ifDrawBottomLine = true;
        /// <summary>
        /// Only CreateSegmentTextTrack reads this, drawing a full-width line at each row's bottom.
        /// </summary>
        public bool IfDrawBottomLine
        {
            get
            {
                return this._ifDrawBottomLine;
            }
            set
            {
                this._ifDrawBottomLine = value;
            }
        }
        #endregion
        
        private DataTable _EditData = null; 
        /// <summary>
        /// Both drawing routines set this from TrackData, and HeaderMouceDbClick passes it to the
        /// edit dialog and takes it back; the setter only compares references before assigning.
        /// </summary>
        public DataTable EditData
        {
            get
            {
                return this._EditData;
            }
            set
            {
                if (this._EditData != value)
                    this._EditData = value;
            }
        }

        private DataTable _BreakData = null;
        /// <summary>
        /// Source rows for GetBreakPoints, which reads the DJSD1 and DJSD2 columns of each row;
        /// LoadBreakData sets it.
        /// </summary>
        public DataTable BreakData
        {
            get
            {
                return this._BreakData;
            }
            set
            {
                if (this._BreakData != value)
                    this._BreakData = value;
            }
        }

        private int _TopThreshold = 5;
        /// <summary>
        /// GetBreakPoints ends a break at the next row's DJSD1 minus this value, and also subtracts
        /// it from the GAP the break adds.
        /// </summary>
        public int TopThreshold
        {
            get
            {
                return this._TopThreshold;
            }
            set
            {
                this._TopThreshold = value;
            }
        }

        private int _BottomThreshold = 5;
        /// <summary>
        /// GetBreakPoints starts a break at the current row's DJSD2 plus this value, and also
        /// subtracts it from the break's added GAP.
        /// </summary>
        public int BottomThreshold
        {
            get
            {
                return this._BottomThreshold;
            }
            set
            {
                this._BottomThreshold = value;
            }
        }

        private float _BreakInterval = 1;
        /// <summary>
        /// 文字间断段间隔
        /// </summary>
        public float BreakInterval
        {
            get
            {
                return this._BreakInterval;
            }
            set
            {
                this._BreakInterval = value;
            }
        }

        private int _breakStandard = 15;
        /// <summary>
        /// Minimum spacing from one BreakData row's DJSD2 to the next row's DJSD1 for
        /// GetBreakPoints to record a break; at the default 15, a spacing of 40 counts and one of
        /// 10 does not.
        /// </summary>
        public int BreakStandard
        {
            get
            {
                return this._breakStandard;
            }
            set
            {
                this._breakStandard = value;
            }
        }

        /// <summary>
        /// 显示风格
        /// </summary>
        public enum MemoShowStyle
        {
            /// <summary>
            /// Point draws one line of text just above a row's top depth; Segment fills the box
            /// from top to bottom depth and can draw separator lines.
            /// </summary>
            Point, Segment
        }

        #region 构造函数
        public TextTrack()
        {
        }
        #endregion


        #region 覆盖父类函数
        /// <summary>
        /// Replaces the stored break rows. The old table is cleared first when it is another table.
        /// </summary>
        public override bool LoadBreakData(DataTable breakData)
        {
            // The base call runs first and its result is ignored. A null table returns false and
            // leaves the current BreakData in place, and any exception is swallowed as false.
            base.LoadBreakData(breakData);
            try
            {
                if (breakData != null)
                {
                    // Clear empties the old table's rows for every holder of that reference;
                    // passing the same table again keeps it untouched.
                    if (this.BreakData != null && this.BreakData != breakData)
                        this.BreakData.Clear();
                    this.BreakData = breakData;

                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 初始化道
        /// </summary>
        /// <param name="Parameter"></param>
        /// <returns></returns>
        public override string Initialize(string Parameter)
        {
            // Always returns an empty string, whatever the base call returns.
            base.Initialize(Parameter);
            return string.Empty;
        }

        public void SaveToFile(string FilePathStr, string FileName)
        {
            // Joins folder and file name with Path.Combine and saves through the single-path base
            // overload.
            base.SaveToFile(Path.Combine(FilePathStr, FileName));
        }

        public override void ShowData()
        {
            base.ShowData();
        }

        /// <summary>
        /// 道上的系统错误信息事件
        /// </summary>
        private EventErrorHandle _eventErrorReport;
        /// <summary>
        /// The accessors are synchronized on this instance and combine handlers into the private
        /// delegate that EventError_Report invokes.
        /// </summary>
        public override event EventErrorHandle EventErrorReport
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._eventErrorReport = (EventErrorHandle)Delegate.Combine(this._eventErrorReport, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._eventErrorReport = (EventErrorHandle)Delegate.Remove(this._eventErrorReport, value);
            }
        }

        /// <summary>
        /// 通知系统事件
        /// </summary>
        private EventSystemHandle _systemNotify;
        /// <summary>
        /// 系统通知事件
        /// </summary>
        public override event EventSystemHandle EventSystemNotify
        {
            // Synchronized the same way; the combined delegate is what EventSystem_Notify invokes.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._systemNotify = (EventSystemHandle)Delegate.Combine(this._systemNotify, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._systemNotify = (EventSystemHandle)Delegate.Remove(this._systemNotify, value);
            }
        }

        /// <summary>
        /// 重置类型
        /// </summary>
        /// <param name="ATrackClass"></param>
        /// <returns></returns>
        public override IWellTrack ReCreate(TrackClass ATrackClass)
        {
            //文字类型道
            if (ATrackClass == TrackClass.TextTrackClass)
                return this;
            // Only the text track class returns this same instance; any other class yields null.
            return null;
        }

        /// <summary>
        /// 绘制数据图形
        /// </summary>
        /// <param name="TopDepth"></param>
        /// <param name="BottomDepth"></param>
        /// <param name="PaintRect"></param>
        /// <param name="g"></param>
        public override void Paint(double TopDepth, double BottomDepth, Graphics g, Rectangle PaintRect)
        {
            try
            {
                // Nothing is drawn until Initialized is true. TopDepth and BottomDepth form the
                // window that only the ContinueDrawed branches filter rows by; the break branches
                // draw every DrawTable row.
                if (g != null && this.Initialized)
                {
                    CreateTextTrack(ref g, TopDepth, BottomDepth);
                }
            }
            catch (Exception ecx)
            {
                // Any failure is rethrown as a plain Exception whose message is a fixed prefix
                // followed by the caught message text.
                throw new Exception("文字标注道绘制发生异常！" + ecx.Message.ToString());
            }
            finally
            {
            }
        }
        #endregion

        /// <summary>
        /// 创建文字标注道
        /// </summary>
        /// <param name="g"></param>
        /// <param name="TopDepth"></param>
        /// <param name="bottomDepth"></param>
        public virtual void CreateTextTrack(ref Graphics g, double TopDepth, double bottomDepth)
        {
            // A value outside Point and Segment falls to default and draws nothing.
            switch (TextMemoShowStyle)
            {
                case MemoShowStyle.Point:
                    this.CreatePointTextTrack(ref g, TopDepth, bottomDepth);
                    break;
                case MemoShowStyle.Segment:
                    this.CreateSegmentTextTrack(ref g, TopDepth, bottomDepth);
                    break;
              
                default:
                    break;
            }
        }

        /// <summary>
        /// 创建点式文字标注道
        /// </summary>
        /// <param name="g"></param>
        /// <param name="TopDepth"></param>
        /// <param name="bottomDepth"></param>
        public void CreatePointTextTrack(ref Graphics g, double TopDepth, double bottomDepth)
        {
             // EditData is pointed at TrackData on every paint, so the header dialog edits
             // TrackData itself.
             EditData = this.TrackData;
             int TopDepthPoit = 0;
             int BottomDepthPoint = 0;
             int Topy2 = 0;
             string strText = "";

             // IndexField is split on commas, and both entries are read below, so even point mode
             // needs a top and a bottom depth column name.
             string selectStr = this.IndexField.ToString();
             string[] strDepth = selectStr.Split(',');

             float topDepth;
             float bottomDepth1;
             float tempTopDepth;
             float tempbottomDepth1;
             float tempTopy2;
             Brush brush = this.TrackBrush;
             Font font = this.TrackFont;
             int textHeight=font.Height;           //文字行高（像素）
             StringFormat format = new StringFormat();
             switch (this.TextHorizontalAlignment)
             {
                 case AlignMent.Left:
                     format.Alignment = StringAlignment.Near;
                     break;
                 case AlignMent.Center:
                     format.Alignment = StringAlignment.Center;
                     break;
                 case AlignMent.Right:
                     format.Alignment = StringAlignment.Far;
                     break;
             }

             switch (this.TextVerticalAlignment)
             {
                 case VerticalAlignMent.Top:
                     format.LineAlignment = StringAlignment.Near;
                     break;
                 case VerticalAlignMent.Center:
                     format.LineAlignment = StringAlignment.Center;
                     break;
                 case VerticalAlignMent.Bottom:
                     format.LineAlignment = StringAlignment.Far;
                     break;
             }

             #region 断道处理
             DataTable dt = DrawTable();

             // When ContinueDrawed is false, the break-aware table is drawn; otherwise the else
             // branch draws TrackData unshifted.
             if (!ContinueDrawed)
             {
                 float totalInterval = 0; 
                 foreach (DataRow dr in dt.Rows)
                 {
                     // GAP is DBNull on rows before the first break, which ToString turns into an
                     // empty string and so a zero shift; a non-numeric value makes float.Parse
                     // throw, and Paint rewraps that exception.
                     string outBreak = dr["GAP"].ToString();
                     float gap = 0;
                     if (outBreak != null && outBreak != "")
                     {
                         gap = float.Parse(dr["GAP"].ToString());     
                     }
                     else
                     {
                         gap = 0;
                     }
                     string flag = dr["FLAG"].ToString().Trim();
                     float preInterval = -1;
                    
                     if (flag != null && flag != "")
                     {
                        // FLAG already sums the marker heights above this marker, so it becomes
                        // the Topy2 shift of this row and the rows after it.
                        preInterval = Convert.ToSingle(dr["FLAG"].ToString().Trim());
                        totalInterval = preInterval;
                     }
                     else
                     {
                        // A value of -1 marks an ordinary text row. It enters tempTopDepth and
                        // tempbottomDepth1, but those only position the break curves, which are
                        // drawn only when preInterval is 0 or more.
                        preInterval = -1;
                     }
                     // GAP is subtracted from both depths, pulling rows below a break up by the
                     // total depth that the breaks above them removed.
                     topDepth = float.Parse(dr[strDepth[0].ToString()].ToString()) - gap;
                     bottomDepth1 = float.Parse(dr[strDepth[1].ToString()].ToString()) - gap;
                     tempTopDepth = (float)(topDepth - base.TrackBody.TopDepth+preInterval);
                     tempbottomDepth1 = (float)(bottomDepth1 - base.TrackBody.TopDepth +preInterval);
                     // Only shifted rows also get the marker offset. With TrackBody.TopDepth 990,
                     // a row at 1050 with GAP 30 and latest FLAG 0 lands at 1050 − 30 − 990 + 0 =
                     // 30 m, and an unshifted row at 1000 lands at 10 m.
                     if (gap > 0)
                     {
                         tempTopy2 = (float)(topDepth - base.TrackBody.TopDepth + totalInterval);
                     }
                     else
                     {
                         tempTopy2 = (float)(topDepth - base.TrackBody.TopDepth);
                     }

                     // Depth offsets in metres ×1000 / TrackScale give millimetres on paper, which
                     // MM2Pixel turns into vertical pixels. Example: 2 m at scale 200 gives 10 mm.
                     TopDepthPoit = (int)PublicFunction.MM2Pixel(tempTopDepth * 1000 / base.TrackScale, "V");
                     BottomDepthPoint = (int)PublicFunction.MM2Pixel(tempbottomDepth1 * 1000 / base.TrackScale, "V");
                     Topy2 = (int)PublicFunction.MM2Pixel(tempTopy2 * 1000 / base.TrackScale, "V");
                     // Column index 2 is the first column after the two depth columns, which
                     // LoadData fills with the text. Break marker rows leave it DBNull, so they
                     // draw an empty string.
                     strText = dr[2].ToString();
     #region 绘制文字
                     if (strText != null)
                     {
                         // In point mode the text box sits just above the top depth, one line of
                         // the font high.
                         Rectangle rect = new Rectangle(0, Topy2 - textHeight, base.TrackBody.Width, textHeight);
                         g.DrawString(strText, font, brush, rect, format);  //写文字
                     }
     #endregion 绘制文字  
                     //绘制断线
                     if (preInterval >= 0)
                     {
                         // Each break marker gets two red S-shaped Bezier curves across the track,
                         // one at its bottom and one at its top. Their control points sit 20
                         // pixels below and above the line, at a quarter and at three quarters of
                         // the width.
                         Pen pen = new Pen(Color.Red, base.PenWidth + 1);
                         PointF ps = new PointF(1, BottomDepthPoint);
                         PointF ps1 = new PointF(base.Width / 4, BottomDepthPoint + 20);
                         PointF ps2 = new PointF(base.Width * 3 / 4, BottomDepthPoint - 20);
                         PointF ps3 = new PointF(base.Width - 1, BottomDepthPoint);
                         g.DrawBezier(pen, ps, ps1, ps2, ps3);

                         ps = new PointF(1, TopDepthPoit);
                         ps1 = new PointF(base.Width / 4, TopDepthPoit + 20);
                         ps2 = new PointF(base.Width * 3 / 4, TopDepthPoit - 20);
                         ps3 = new PointF(base.Width - 1, TopDepthPoit);
                         g.DrawBezier(pen, ps, ps1, ps2, ps3);
                         pen.Dispose();
                     }
                 } //end foeach
             }
             #endregion //end else //绘制编辑后的数据表
             else
             {
                 #region 画不断道的情况
                 foreach (DataRow dr1 in this.TrackData.Rows)
                 {
                     // Continuous mode draws only when IndexField contains both DJSD1 and DJSD2 as
                     // substrings, and only rows lying wholly inside the painted window from
                     // TopDepth to bottomDepth; no GAP or FLAG shift applies.
                     if (this.IndexField.Contains("DJSD2") && this.IndexField.Contains("DJSD1"))
                     {
                         topDepth = float.Parse(dr1[strDepth[0].ToString()].ToString());
                         bottomDepth1 = float.Parse(dr1[strDepth[1].ToString()].ToString());
                         if (topDepth >= TopDepth && bottomDepth1 <= bottomDepth)
                         {
                             // Multiplying by 1000 before dividing by TrackScale gives the same
                             // millimetres as the break branch does.
                             tempTopDepth = (float)(Convert.ToDouble(dr1[strDepth[0].ToString()]) - this.TrackBody.TopDepth) * 1000;
                             TopDepthPoit = (int)PublicFunction.MM2Pixel(tempTopDepth / this.TrackScale, "V");
                             Rectangle rect = new Rectangle(0, TopDepthPoit - textHeight, this.TrackBody.Width, textHeight);
                             strText = dr1[2].ToString();
                             g.DrawString(strText, font, brush, rect, format);           //写文字
                         }

                     }
                 }
                 #endregion //end 画不断道的情况

             }
        }

        /// <summary>
        /// Uses the same table, parsing and break-curve logic as CreatePointTextTrack, but each row
        /// fills a rectangle from its top to its bottom depth, with optional separator lines. The
        /// continuous branch here does not check the IndexField names.
        /// </summary>
        public virtual void CreateSegmentTextTrack(ref Graphics g, double TopDepth, double bottomDepth)
        {
            EditData = this.TrackData;
            int TopDepthPoit = 0;
            int BottomDepthPoint = 0;
            int Topy2 = 0;
            int y2 = 0;
            string strText = "";

            string selectStr = this.IndexField.ToString();
            string[] strDepth = selectStr.Split(',');

            float topDepth;
            float bottomDepth1;
            float tempTopDepth;
            float tempbottomDepth1;
            float tempTopy2;
            float tempy2;
            Brush brush = this.TrackBrush;
            // This pen, built from TrackBrush, draws the separator lines and is disposed at the
            // end; the red curves use their own pen.
            Pen pen = new Pen(brush);
            Font font = this.TrackFont;
            StringFormat format = new StringFormat();
            switch (this.TextHorizontalAlignment)
            {
                case AlignMent.Left:
                    format.Alignment = StringAlignment.Near;
                    break;
                case AlignMent.Center:
                    format.Alignment = StringAlignment.Center;
                    break;
                case AlignMent.Right:
                    format.Alignment = StringAlignment.Far;
                    break;
            }

            switch (this.TextVerticalAlignment)
            {
                case VerticalAlignMent.Top:
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case VerticalAlignMent.Center:
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case VerticalAlignMent.Bottom:
                    format.LineAlignment = StringAlignment.Far;
                    break;
            }

            #region 断道处理
            DataTable dt = DrawTable();
            // Declared outside the loop so the latest marker offset carries to the rows after it.
            float totalInterval = 0; 
            if (!ContinueDrawed)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string outBreak = dr["GAP"].ToString();
                    float gap = 0;
                    if (outBreak != null && outBreak != "")
                    {
                        gap = float.Parse(dr["GAP"].ToString());    
                    }
                    else
                    {
                        gap = 0;
                    }
                    string flag = dr["FLAG"].ToString().Trim();
                    float preInterval = -1;
                 
                    if (flag != null && flag != "")
                    {
                        preInterval = Convert.ToSingle(dr["FLAG"].ToString().Trim());
                        totalInterval = preInterval;
                    }
                    else
                    {
                        preInterval = -1;
                    }
                    topDepth = float.Parse(dr[strDepth[0].ToString()].ToString()) - gap;
                    bottomDepth1 = float.Parse(dr[strDepth[1].ToString()].ToString()) - gap;
                    tempTopDepth = (float)(topDepth - base.TrackBody.TopDepth + preInterval);     //真实上深
                    tempbottomDepth1 = (float)(bottomDepth1 - base.TrackBody.TopDepth + preInterval);
                    if (gap > 0)
                    {
                        tempTopy2 = (float)(topDepth - base.TrackBody.TopDepth + totalInterval);
                        // The bottom gets the same GAP and marker shift as the top, so the box
                        // keeps its height. A row 1050–1060 with GAP 30 and totalInterval 1 spans
                        // 31 to 41 m below a TrackBody.TopDepth of 990.
                        tempy2 = (float)(bottomDepth1 - base.TrackBody.TopDepth + totalInterval);
                    }
                    else
                    {
                        tempTopy2 = (float)(topDepth - base.TrackBody.TopDepth);
                        tempy2 = (float)(bottomDepth1 - base.TrackBody.TopDepth);
                    }

                    TopDepthPoit = (int)PublicFunction.MM2Pixel(tempTopDepth * 1000 / base.TrackScale, "V");
                    BottomDepthPoint = (int)PublicFunction.MM2Pixel(tempbottomDepth1 * 1000 / base.TrackScale, "V");
                    Topy2 = (int)PublicFunction.MM2Pixel(tempTopy2 * 1000 / base.TrackScale, "V");
                    y2 = (int)PublicFunction.MM2Pixel(tempy2 * 1000 / base.TrackScale, "V");
                    strText = dr[2].ToString();

                    #region 绘制文字
                    if (strText != null)
                    {
                        if (IfDrawTopLine)
                        {
                            Point pt = new Point(0,Topy2);
                            Point pt1 = new Point(base.TrackBody.Width, Topy2);
                            g.DrawLine(pen, pt, pt1);
                        }
                        if (IfDrawBottomLine)
                        {
                            Point pt = new Point(0, y2);
                            Point pt1 = new Point(base.TrackBody.Width, y2);
                            g.DrawLine(pen, pt, pt1);
                        }

                        // The height is y2 − Topy2, and the StringFormat alignment places the text
                        // inside it. A marker row's empty text draws nothing, but the row still
                        // gets separator lines when they are enabled.
                        Rectangle rect = new Rectangle(0, Topy2, base.TrackBody.Width, y2 - Topy2);
                        g.DrawString(strText, font, brush, rect, format);  //写文字
                    }
                    #endregion 绘制文字  
                    //绘制断线
                    if (preInterval >= 0)
                    {
                        Pen Newpen = new Pen(Color.Red, base.PenWidth + 1);
                        PointF ps = new PointF(1, BottomDepthPoint);
                        PointF ps1 = new PointF(base.Width / 4, BottomDepthPoint + 20);
                        PointF ps2 = new PointF(base.Width * 3 / 4, BottomDepthPoint - 20);
                        PointF ps3 = new PointF(base.Width - 1, BottomDepthPoint);
                        g.DrawBezier(Newpen, ps, ps1, ps2, ps3);

                        ps = new PointF(1, TopDepthPoit);
                        ps1 = new PointF(base.Width / 4, TopDepthPoit + 20);
                        ps2 = new PointF(base.Width * 3 / 4, TopDepthPoit - 20);
                        ps3 = new PointF(base.Width - 1, TopDepthPoit);
                        g.DrawBezier(Newpen, ps, ps1, ps2, ps3);
                        Newpen.Dispose();
                    }
                } //end foeach
            }
            #endregion //end else //绘制编辑后的数据表
            else
            {
                #region 画不断道的情况
                foreach (DataRow dr1 in this.TrackData.Rows)
                {
                    topDepth = float.Parse(dr1[strDepth[0].ToString()].ToString());
                    bottomDepth1 = float.Parse(dr1[strDepth[1].ToString()].ToString());
                    // A row partly outside the painted window, straddling TopDepth or bottomDepth,
                    // is skipped entirely.
                    if (topDepth >= TopDepth && bottomDepth1 <= bottomDepth)
                    {
                        tempTopDepth = (float)(Convert.ToSingle(dr1[strDepth[0].ToString()]) - this.TrackBody.TopDepth);
                        tempbottomDepth1 = (float)(Convert.ToSingle(dr1[strDepth[1].ToString()]) - this.TrackBody.TopDepth);
                        TopDepthPoit = (int)PublicFunction.MM2Pixel(tempTopDepth * 1000 / base.TrackScale, "V");
                        BottomDepthPoint = (int)PublicFunction.MM2Pixel(tempbottomDepth1 * 1000 / base.TrackScale, "V");
                       if (IfDrawTopLine)
                       {
                        Point pt = new Point(0, TopDepthPoit);
                        Point pt1 = new Point(base.TrackBody.Width, TopDepthPoit);
                        g.DrawLine(pen, pt, pt1);
                       }
                       if (IfDrawBottomLine)
                       {
                        Point pt = new Point(0, BottomDepthPoint);
                        Point pt1 = new Point(base.TrackBody.Width, BottomDepthPoint);
                        g.DrawLine(pen, pt, pt1);
                       }
                       Rectangle rect = new Rectangle(0, TopDepthPoit, base.TrackBody.Width, BottomDepthPoint - TopDepthPoit);
                       strText = dr1[2].ToString();           //取出编辑后数值
                       g.DrawString(strText, font, brush, rect, format);           //写文字
                    }

                }
                #endregion //end 画不断道的情况

            }
            pen.Dispose();
        }
        #region 道属性相关函数
        /// <summary>
        /// 刷新轨迹道
        /// </summary>
        public override void Refresh()
        {
            //刷新
            base.Refresh();
        }

        /// <summary>
        /// 删除数据道中的数据
        /// </summary>
        public override void DeleteData()
        {
            // Removes the rows of TrackData but keeps its columns.
            base.TrackData.Clear();
        }

        #endregion  //EndForGetTrackProperty



        #region 函数重写
        /// <summary>
        /// 从字符串中加载数据
        /// </summary>
        /// <param name="DataStr"></param>
        /// <returns></returns>
        public override bool LoadData(string DataStr)
        {
            try
            {
                // Parses an XML string of DataString/DataRecord elements, each with
                // IndexFiledValue (one depth per IndexField name, comma-separated) and
                // ValueFieldValue (the text), into a fresh table of double depth columns and a text
                // column. The existing TrackData is replaced even when parsing later fails.
                if (!(DataStr.Equals(string.Empty) && DataStr != null))
                {
                    //创建字符串解析对象
                    StringReader srd = new StringReader(DataStr);
                    //创建XML解析对象
                    XmlTextReader reader = new XmlTextReader(srd);
                    // With no resolver, external resources named in the XML are not fetched;
                    // dropping whitespace nodes lets the reader land directly on elements.
                    reader.XmlResolver = null;
                    reader.WhitespaceHandling = WhitespaceHandling.None;
                    reader.Read();
                    reader.MoveToContent();
                    //存储数据
                    string strIndexField = base.IndexField.ToString().Trim();
                    // Fields names the single text column, while IndexField may list several depth
                    // columns, each typed Double.
                    string strValueField = base.Fields.ToString().Trim();
                    //初始化数据表
                    base.TrackData = new DataTable("DataString");
                    //动态添加数据表字段
                    string[] strIndexFields = strIndexField.Split(',');
                    foreach (string indexField in strIndexFields)
                    {
                        base.TrackData.Columns.Add(indexField);
                        base.TrackData.Columns[indexField].DataType = System.Type.GetType("System.Double");
                    }
                    base.TrackData.Columns.Add(strValueField);
                    if (reader.NodeType == XmlNodeType.XmlDeclaration)
                        reader.ReadStartElement();
                    // Steps inside the DataString root so the loop starts at the first record.
                    if (reader.Name.ToString() == "DataString")
                        reader.ReadStartElement();

                    while (!reader.EOF)
                    {
                        // Each DataRecord must hold IndexFiledValue and then ValueFieldValue in
                        // that order, because ReadElementString checks element names and throws
                        // otherwise.
                        if ((reader.NodeType == XmlNodeType.Element) && (reader.Name.ToString() == "DataRecord"))
                        {
                            reader.ReadStartElement();

                            string indexValue = reader.ReadElementString("IndexFiledValue");
                            string textValue = reader.ReadElementString("ValueFieldValue");
                            if (reader.NodeType == XmlNodeType.EndElement)
                            {
                                reader.ReadEndElement();
                            }
                            DataRow newRow = base.TrackData.NewRow();
                            newRow.BeginEdit();
                            // IndexFiledValue holds one number per IndexField name, in the same
                            // order. With IndexField 'DJSD1,DJSD2', the value '1000,1010' sets
                            // DJSD1 to 1000 and DJSD2 to 1010; too few values throw an index error
                            // that lands in the catch.
                            string[] indexValues = indexValue.Split(',');
                            for (int k = 0; k < strIndexFields.Length; k++)
                            {
                                newRow[strIndexFields[k]] = Convert.ToDouble(indexValues[k]);
                            }
                            newRow[strValueField] = textValue;

                            newRow.EndEdit();
                            base.TrackData.Rows.Add(newRow);
                        }
                        // The first end tag reached outside a record, normally the DataString
                        // close tag, ends the loop.
                        if (reader.NodeType == XmlNodeType.EndElement)
                        {
                            reader.ReadEndElement();
                            break;
                        }

                    }
                    reader.Close();
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Errors show a message box with the track caption and return false; they are not
                // raised through EventErrorReport.
                System.Windows.Forms.MessageBox.Show(base.Caption.ToString() + "加载文字标注道数据发生异常！" + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// 深度提示信息
        /// </summary>
        /// <param name="Depth"></param>
        /// <returns></returns>
        public override string GetTipFromDepth(double Depth)
        {
            if (this.TrackData == null)
            {
                return string.Empty;
            }
            //用来保存要提示的字段名
            string[] str = new string[] { };
            if (base.ToolTipFields == null || base.ToolTipFields == "")
            {
                // When ToolTipFields is empty, it is set to Fields and stays set, so later calls
                // reuse that list.
                if (base.Fields != "" && base.Fields != null)
                {
                    base.ToolTipFields = base.Fields;
                }
            }
            if (base.ToolTipFields != null && base.ToolTipFields != "")
            {
                str = base.ToolTipFields.Split(',');
            }

            //存储返回提示信息的字符
            StringBuilder strBuilder = new StringBuilder(Caption + ":\n");
            //判断是否有匹配的深度
            bool isFind = false;
            //存储第一个字段的数据
            for (int i = 0; i < this.TrackData.Rows.Count; i++)
            {
                // Columns 0 and 1 are taken as top and bottom depth, parsed as float and then
                // widened to double.
                double sh = float.Parse(this.TrackData.Rows[i][0].ToString());
                double xh = float.Parse(this.TrackData.Rows[i][1].ToString());
                // The first row whose closed interval contains Depth wins. With ToolTipFields
                // 'NAME' and a row 1000–1010 whose NAME is 'sand', a Depth of 1005 gives the
                // caption, a colon, a newline and 'NAME=sand;', and a Depth of 1010 still matches.
                if (Depth >= sh && Depth <= xh)
                {
                    if (base.ToolTipFields == null || base.ToolTipFields == "")
                    {
                        strBuilder.Append("");
                    }
                    else
                    {
                        for (int j = 0; j < str.Length; j++)
                        {
                            strBuilder.Append(str[j].ToString() + "=");
                            // Field names are trimmed for the column lookup but printed as listed;
                            // each pair ends with a semicolon, with a newline between pairs.
                            strBuilder.Append(this.TrackData.Rows[i][str[j].ToString().Trim()]);
                            strBuilder.Append(";");
                            if (j < str.Length - 1)
                            {
                                strBuilder.Append("\n");
                            }
                        }

                    }
                    isFind = true;
                    break;
                }
            }
            if (strBuilder.ToString() == null || strBuilder.ToString() == "")
            {
                return string.Empty;
            }
            // With no matching row, the caption is dropped and an empty string is returned.
            if (isFind)
            {
                return strBuilder.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// 加载测试数据
        /// </summary>
        /// <param name="DataPointCount"></param>
        public override void LoadDemoData(int DataPointCount)
        {
            // Builds the break-processed table and the break list from the current TrackData and
            // BreakData, whatever DataPointCount is.
            this.TestTable = DrawTable();
            this.TestTable1 = GetBreakPoints();
        }

        /// <summary>
        /// 加载数据从Clipboard中
        /// </summary>
        public override void LoadDataFromClipboard()
        {
            // The bool from LoadData is dropped. Clipboard.GetText returns an empty string when
            // the clipboard holds no text, and LoadData rejects that.
            this.LoadData(Clipboard.GetText());
        }

        /// <summary>
        /// 鼠标在道的头部双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void HeaderMouceDbClick(object sender, MouseEventArgs e)
        {
            // The dialog receives EditData only when its IsFristSet flag is true after
            // construction. Its EditData is copied back, followed by Invalidate, only when that
            // flag is false after the dialog closes.
            EditFrom f = new EditFrom();
            if (f.IsFristSet)
            {
                f.EditData = EditData;
            }
            f.ShowDialog();
            if (!f.IsFristSet)
            {
                EditData = f.EditData;
                Invalidate();
            }
            f.Dispose();
        }

        /// <summary>
        /// Invokes the handlers attached through EventErrorReport, if there are any.
        /// </summary>
        public override void EventError_Report(string parErrorType, string parErrorDescription)
        {
            if (_eventErrorReport != null)
                _eventErrorReport(parErrorType, parErrorDescription);
        }

        /// <summary>
        /// Invokes the handlers attached through EventSystemNotify, if there are any.
        /// </summary>
        public override void EventSystem_Notify(string ParName, string CallFunction)
        {
            if (_systemNotify != null)
            {
                _systemNotify(ParName, CallFunction);
            }
        }

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="PropertyName"></param>
        /// <param name="PropertyValue"></param>
        /// <returns></returns>
        public override string SetPropertyValue(string PropertyName, object PropertyValue)
        {
            try
            {
                object o = null;
                Type trackType = this.GetType();
                // GetProperty returns null for an unknown name, and GetValue then throws the
                // NullReferenceException handled below, which shows a message box and returns the
                // failure string.
                PropertyInfo pInfo = trackType.GetProperty(PropertyName);
                object oValue = pInfo.GetValue(this, null);
                // Both are object references, so a boxed value type never equals the incoming
                // value and the setter runs; only the very same reference, or two nulls, skips it.
                if (oValue != PropertyValue)
                {
                    if (PropertyValue != null)
                    {
                        if (pInfo.PropertyType == typeof(Color))
                        {
                            // Color and Brush properties expect an integer ARGB value; -16777216
                            // gives opaque black, and a Brush property gets a new SolidBrush of
                            // that colour.
                            o = Color.FromArgb(Convert.ToInt32(PropertyValue));
                        }
                        else if (pInfo.PropertyType == typeof(Brush))
                        {
                            Color color = Color.FromArgb(Convert.ToInt32(PropertyValue));
                            o = new SolidBrush(color);
                        }
                        else if (PropertyName.ToString() == "TextMemoShowStyle")
                        {
                            // The three enums are parsed case-sensitively, so 'Segment' works
                            // while 'segment' throws an ArgumentException that is not caught here.
                            o = Enum.Parse(typeof(MemoShowStyle), PropertyValue.ToString(), false);
                        }
                        else if (PropertyName.ToString() == "TextHorizontalAlignment")
                        {
                            o = Enum.Parse(typeof(AlignMent), PropertyValue.ToString(), false);
                        }
                        else if (PropertyName.ToString() == "TextVerticalAlignment")
                        {
                            o = Enum.Parse(typeof(VerticalAlignMent), PropertyValue.ToString(), false);
                        }
                        else
                        {
                            // Other properties go to the base implementation first and are then
                            // also set here by reflection after Convert.ChangeType. A value that
                            // cannot convert throws FormatException or InvalidCastException, which
                            // propagates.
                            base.SetPropertyValue(PropertyName, PropertyValue);
                            o = Convert.ChangeType(PropertyValue, pInfo.PropertyType);
                        }
                    }
                    else
                        o = null;
                    pInfo.SetValue(this, o, null);
                }
                return PropertyName + "赋值成功！";
            }
            catch (NullReferenceException ex)
            {
                MessageBox.Show(this.GetType().ToString() + "中不存在属性" + PropertyName + "！" + ex.Message);
                return PropertyName + "赋值失败！";
            }
        }

        #endregion //EndForOverride
        #region  本类中的函数
        /// <summary>
        /// 判断被赋值的参数是否合法
        /// </summary>
        /// <returns></returns>
        private bool JudgeParamLegalization()
        {
            // Returns true only when the number of IndexField names matches the style, one for
            // Point and two for Segment; an empty IndexField gives false.
            bool isLegal = false;
            if (base.IndexField.Trim().Length > 0)
            {
                string[] strDepth = base.IndexField.Trim().Split(',');
                switch (TextMemoShowStyle)
                {
                    case MemoShowStyle.Point:
                        if (strDepth.Length == 1) isLegal=true;
                        break;
                    case MemoShowStyle.Segment:
                        if (strDepth.Length == 2) isLegal=true;
                        break;
                }
            }

            return isLegal;
        }

        /// <summary>
        /// 将处理后的数据作为表中的一部分返回
        /// </summary>
        /// <returns></returns>
        public virtual DataTable DrawTable()
        {
            // Copies the track rows into a new table, splitting intervals at break starts and
            // tagging each copy with GAP (the depth shift to subtract) and FLAG (the break marker
            // offset). IndexField must hold two comma-separated depth column names, or strDepth[1]
            // throws. With no break points the rows are copied with no shift and no marker.
            string strIndexField = this.IndexField.ToString();
            string[] strDepth = strIndexField.Split(',');
            DataTable dt = new DataTable();
            // Copied columns are added without a type, so they become string columns; the depths
            // are stored as text and the drawing routines parse them back.
            for (int i=0; i<this.TrackData.Columns.Count; i++)
            {
                dt.Columns.Add(this.TrackData.Columns[i].ColumnName);
            }

            dt.Columns.Add("GAP", System.Type.GetType("System.Single"));
            dt.Columns.Add("FLAG", System.Type.GetType("System.Single"));

            // Example with TrackBody.TopDepth 990, BreakInterval 1 and one break 1015–1045 with
            // GAP 30. Rows 1000–1010, 1010–1020 and 1050–1060 become 1000–1010 unshifted,
            // 1010–1015 unshifted, a marker 1015–1016 with FLAG 0, and 1050–1060 with GAP 30.
            DataTable breaks = this.GetBreakPoints();
            if (breaks != null && breaks.Rows.Count != 0)
            {
                float interval=0;
                for (int j = 0; j < this.TrackData.Rows.Count; j++)
                {
                    float currentDepth = Convert.ToSingle(this.TrackData.Rows[j][strDepth[0].ToString()]);
                    float DownDepth = Convert.ToSingle(this.TrackData.Rows[j][strDepth[1].ToString()]);
                    // In break mode, rows starting above the track's top depth are dropped
                    // entirely.
                    if (currentDepth >= base.TrackBody.TopDepth)      //记录来源表格的深度大于测道深度时，进行处理
                    {
                        float breakStart = 0, breakEnd = 0, tempGap = 0;
                        string strValue = this.TrackData.Rows[j][this.Fields].ToString();
                        DataRow dr = dt.NewRow();
                        for (int i = 0; i < breaks.Rows.Count; i++)           //循环断点查找法
                        {
                            breakStart = Convert.ToSingle(breaks.Rows[i][0]);
                            breakEnd = Convert.ToSingle(breaks.Rows[i][1]);
                            // Breaks starting above the track's top depth are ignored for this
                            // row.
                            if (breakStart >= base.TrackBody.TopDepth)       // 当断点深度大于测道深度时，进行处理
                            {
                                tempGap = Convert.ToSingle(breaks.Rows[i][2].ToString());     //读取gap值
                                // An interval ending at or above this break is copied whole.
                                // Before the first break it gets no GAP; after an earlier break it
                                // gets that break's GAP, but only if it starts at or below that
                                // break's end.
                                if (DownDepth <= breakStart)           //当前数据点在断点前
                                {
                                    if (i == 0)                             //是第一个断点
                                    {
                                        dr = dt.NewRow();
                                        dr.BeginEdit();
                                        dr[strDepth[0].ToString()] = currentDepth;
                                        dr[strDepth[1].ToString()] = DownDepth;
                                        dr[Fields] = strValue;
                                        dr.EndEdit();
                                        dt.Rows.Add(dr);
                                    }
                                    else
                                    {
                                        float previousEnd = Convert.ToSingle(breaks.Rows[i - 1][1]);
                                        if ((DownDepth <= breakStart) && (currentDepth >= previousEnd))
                                        {
                                            dr = dt.NewRow();
                                            dr.BeginEdit();
                                            dr[strDepth[0].ToString()] = currentDepth;
                                            dr[strDepth[1].ToString()] = DownDepth;
                                            if (i > 0)
                                            {
                                                dr["GAP"] = Convert.ToSingle(breaks.Rows[i - 1][2].ToString());
                                            }
                                            dr[Fields] = strValue;
                                            dr.EndEdit();
                                            dt.Rows.Add(dr);
                                        }
                                    }
                                }
                                else
                                {
                                    // An interval crossing the break start is cut. Its part above
                                    // the start is kept, and a marker row BreakInterval high is
                                    // added at the start, with FLAG set to the marker heights
                                    // already added; the running total then grows by
                                    // BreakInterval.
                                    if (currentDepth <= breakStart && DownDepth >= breakStart)      //当前数据段边界在断点左
                                    {
                                        if (currentDepth != breakStart)
                                        {
                                            dr = dt.NewRow();
                                            dr.BeginEdit();
                                            dr[strDepth[0].ToString()] = currentDepth;
                                            dr[strDepth[1].ToString()] = breakStart;
                                            if (i > 0)
                                            {
                                                dr["GAP"] = Convert.ToSingle(breaks.Rows[i - 1][2].ToString());
                                            }
                                            dr[Fields] = strValue;
                                            dr.EndEdit();
                                            dt.Rows.Add(dr);
                                        }

                                        dr = dt.NewRow();
                                        dr.BeginEdit();
                                        dr[strDepth[0].ToString()] = breakStart;
                                        dr[strDepth[1].ToString()] = breakStart + this.BreakInterval;
                                        if (i > 0)
                                        {
                                            dr["GAP"] = Convert.ToSingle(breaks.Rows[i - 1][2].ToString());
                                        }

                                        dr["FLAG"] = interval.ToString();        //断线标识
                                        dr.EndEdit();
                                        dt.Rows.Add(dr);
                                        interval+=this.BreakInterval;
                                    }
                                    else if (i == breaks.Rows.Count - 1 && currentDepth >= breakEnd)      //当前数据段在最后一个断点后
                                    {
                                        dr = dt.NewRow();
                                        dr.BeginEdit();
                                        dr[strDepth[0].ToString()] = currentDepth;
                                        dr[strDepth[1].ToString()] = DownDepth;
                                        dr["GAP"] = tempGap;
                                        dr[Fields] = strValue;
                                        dr.EndEdit();
                                        dt.Rows.Add(dr);
                                    }
                                }

                            }

                        }
                    }
                }

      #region 解决第一个断线不能显示的问题

                // If the first row already carries a GAP, a marker one BreakInterval high that
                // ends at that row's top is put in front, with both depths truncated to whole
                // numbers and FLAG 1. A first top of 1020.7 with BreakInterval 1 gives 1019 to
                // 1020.
                if (dt.Rows.Count > 0)
                {
                string OutBreak = dt.Rows[0]["GAP"].ToString();
             if (OutBreak != null && OutBreak != "")
             {
                 DataRow newRow = dt.NewRow();
                 newRow.BeginEdit();
                 newRow[strDepth[0].ToString()] = (int)(Convert.ToSingle(dt.Rows[0][strDepth[0].ToString()].ToString())-this.BreakInterval);
                 newRow[strDepth[1].ToString()] = (int)Convert.ToSingle(dt.Rows[0][strDepth[0].ToString()].ToString());
                 newRow["GAP"] = Convert.ToSingle(OutBreak);
                 newRow["FLAG"] =1 ;
                 newRow.EndEdit();
                 dt.Rows.InsertAt(newRow, 0);
             }
                }
      #endregion


            }
            else
            {
                // Without breaks, each row is copied as it is; GAP and FLAG stay empty, so the
                // drawing routines apply no shift and draw no curves.
                foreach (DataRow row in this.TrackData.Rows)
                    dt.Rows.Add(row.ItemArray);
            }

            return dt;
        }

        /// <summary>
        /// 计算出所有的断点
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetBreakPoints()
        {
            DataTable dtPoints = new DataTable();
            dtPoints.Columns.Add("DJSD1");
            dtPoints.Columns["DJSD1"].DataType = System.Type.GetType("System.Single");

            dtPoints.Columns.Add("DJSD2", System.Type.GetType("System.Single"));
            dtPoints.Columns.Add("GAP", System.Type.GetType("System.Single"));
            float distance = 0;                  //下移的距离
            // A null BreakData yields the empty three-column table, which DrawTable treats as
            // having no breaks.
            if (BreakData != null)
            {
                // Each row is paired with the next, so fewer than two rows give no breaks; the
                // spacing runs from a row's DJSD2 to the next row's DJSD1.
                for (int i = 0; i < BreakData.Rows.Count - 1; i++)    //一般来说，第一个和最后一个坐标不用处理
                {
                    float d1 = Convert.ToSingle(BreakData.Rows[i]["DJSD2"].ToString());  //当前深度
                    float d2 = Convert.ToSingle(BreakData.Rows[i + 1]["DJSD1"].ToString());  //下个深度
                    float d = d2 - d1;                                  //间距
                    // With BreakStandard 15 and both thresholds at 5, a row ending at 1010 and a
                    // next row starting at 1050 (d = 40) give a break from 1015 to 1045 that adds
                    // 30 to the running distance, so its GAP is 30.
                    if (d >= this.BreakStandard)       //当达到判别标准时，计算新的坐标
                    {
                        if (d1 >= base.TrackBody.TopDepth)
                        {
                            DataRow dr = dtPoints.NewRow();
                            dr.BeginEdit();
                            dr["DJSD1"] = d1 + BottomThreshold;
                            dr["DJSD2"] = d2 - TopThreshold;
                            // GAP is cumulative: each break's value includes every earlier break's
                            // distance, which is the total shift that rows below it need.
                            distance += d2 - d1 - BottomThreshold - TopThreshold;
                            dr["GAP"] = distance;
                            dr.EndEdit();
                            dtPoints.Rows.Add(dr);
                        }
                        else if (d1 < base.TrackBody.TopDepth && d2 > base.TrackBody.TopDepth)
                        {
                            DataRow dr = dtPoints.NewRow();
                            dr.BeginEdit();
                            dr["DJSD1"] = base.TrackBody.TopDepth;
                            dr["DJSD2"] = d2 - TopThreshold;
                            distance += d2 - Convert.ToSingle(base.TrackBody.TopDepth) - TopThreshold;
                            dr["GAP"] = distance;
                            dr.EndEdit();
                            dtPoints.Rows.Add(dr);
                        }
                    }
                }
            }
            return dtPoints;
        }
        #endregion  //EndForLocalFunction
    }
}
