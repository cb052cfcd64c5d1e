using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace QUARODEXPublic
{
    /// <summary>
    /// 道的基类：上部为道头，其余为道体
    /// </summary>
    public abstract class TrackBase : UserControl, IWellTrack
    {
        #region 属性

        private TrackHeader _trackHeader = null;
        public TrackHeader TrackHeader
        {
            get
            {
                return this._trackHeader;
            }
        }

        private TrackBody _trackBody = null;
        public TrackBody TrackBody
        {
            get
            {
                return this._trackBody;
            }
        }

        private DataTable _trackData = new DataTable("TrackData");
        public DataTable TrackData
        {
            get
            {
                return this._trackData;
            }
            set
            {
                this._trackData = value;
            }
        }

        private string _indexField = string.Empty;
        public string IndexField
        {
            get
            {
                return this._indexField;
            }
            set
            {
                this._indexField = value;
            }
        }

        private string _fields = string.Empty;
        public string Fields
        {
            get
            {
                return this._fields;
            }
            set
            {
                this._fields = value;
            }
        }

        private string _toolTipFields = string.Empty;
        public string ToolTipFields
        {
            get
            {
                return this._toolTipFields;
            }
            set
            {
                this._toolTipFields = value;
            }
        }

        /// <summary>
        /// 道名称，显示在道头
        /// </summary>
        private string _caption = string.Empty;
        public string Caption
        {
            get
            {
                return this._caption;
            }
            set
            {
                this._caption = value;
                this._trackHeader.Invalidate();
            }
        }

        private Brush _trackBrush = Brushes.Black;
        public Brush TrackBrush
        {
            get
            {
                return this._trackBrush;
            }
            set
            {
                this._trackBrush = value;
            }
        }

        private Font _trackFont = null;
        public Font TrackFont
        {
            get
            {
                return this._trackFont;
            }
            set
            {
                this._trackFont = value;
            }
        }

        /// <summary>
        /// 是否连续绘制（不压缩间断段）
        /// </summary>
        private bool _continueDrawed = true;
        public bool ContinueDrawed
        {
            get
            {
                return this._continueDrawed;
            }
            set
            {
                this._continueDrawed = value;
            }
        }

        private bool _initialized = false;
        public bool Initialized
        {
            get
            {
                return this._initialized;
            }
            set
            {
                this._initialized = value;
            }
        }

        /// <summary>
        /// 深度比例尺分母，200即1:200
        /// </summary>
        private int _trackScale = 200;
        public int TrackScale
        {
            get
            {
                return this._trackScale;
            }
            set
            {
                this._trackScale = value;
            }
        }

        private int _penWidth = 1;
        public int PenWidth
        {
            get
            {
                return this._penWidth;
            }
            set
            {
                this._penWidth = value;
            }
        }

        #endregion

        #region 构造函数
        public TrackBase()
        {
            this._trackBody = new TrackBody(this);
            this._trackBody.Dock = DockStyle.Fill;
            this._trackHeader = new TrackHeader(this);
            this._trackHeader.Dock = DockStyle.Top;
            this._trackHeader.MouseDoubleClick += new MouseEventHandler(this.HeaderMouceDbClick);
            this.Controls.Add(this._trackBody);
            this.Controls.Add(this._trackHeader);
            this._trackFont = this.Font;
        }
        #endregion

        #region 虚函数
        /// <summary>
        /// 初始化道，此后道才绘制
        /// </summary>
        public virtual string Initialize(string Parameter)
        {
            this.Initialized = true;
            this.ShowData();
            return string.Empty;
        }

        public virtual bool LoadBreakData(DataTable breakData)
        {
            return breakData != null;
        }

        /// <summary>
        /// 重绘道体
        /// </summary>
        public virtual void ShowData()
        {
            this._trackBody.Invalidate();
        }

        public virtual string GetTipFromDepth(double Depth)
        {
            return string.Empty;
        }

        /// <summary>
        /// 按名称设置属性值
        /// </summary>
        public virtual string SetPropertyValue(string PropertyName, object PropertyValue)
        {
            PropertyInfo pInfo = this.GetType().GetProperty(PropertyName);
            pInfo.SetValue(this, Convert.ChangeType(PropertyValue, pInfo.PropertyType), null);
            return PropertyName + "赋值成功！";
        }

        /// <summary>
        /// 将道数据连同结构保存为XML文件
        /// </summary>
        public virtual void SaveToFile(string FileName)
        {
            this.TrackData.WriteXml(FileName, XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// 道重绘时道体一并重绘
        /// </summary>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            this._trackBody.Invalidate();
        }
        #endregion

        #region 抽象成员
        public abstract event EventErrorHandle EventErrorReport;

        public abstract event EventSystemHandle EventSystemNotify;

        public abstract IWellTrack ReCreate(TrackClass ATrackClass);

        public new abstract void Paint(double TopDepth, double BottomDepth, Graphics g, Rectangle PaintRect);

        public abstract void DeleteData();

        public abstract bool LoadData(string DataStr);

        public abstract void LoadDemoData(int DataPointCount);

        public abstract void LoadDataFromClipboard();

        public abstract void HeaderMouceDbClick(object sender, MouseEventArgs e);

        public abstract void EventError_Report(string parErrorType, string parErrorDescription);

        public abstract void EventSystem_Notify(string ParName, string CallFunction);
        #endregion
    }
}
