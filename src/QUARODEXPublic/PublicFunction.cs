using System;
using System.Drawing;

namespace QUARODEXPublic
{
    /// <summary>
    /// 公共函数
    /// </summary>
    public static class PublicFunction
    {
        /// <summary>
        /// 毫米转换为屏幕像素，"V"为垂直方向，否则为水平方向
        /// </summary>
        public static double MM2Pixel(double MM, string Direction)
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                float dpi = (Direction == "V") ? g.DpiY : g.DpiX;
                return MM * dpi / 25.4;
            }
        }
    }
}
