/*
 * Carries one calibration progress message as three strings, and the delegate type a handler
 * implements to receive it.
 */
namespace Melvolin.MagCal.Entiy
{
    /// <summary>
    /// 校准进度消息：sType 是发出方（"水平"/"垂直"），Message 是状态，Data 是附带的数值（如当前转速）
    /// </summary>
    public class NoticeMesaageInfo
    {
        public string sType { get; set; }
        public string Message { get; set; }
        public string Data { get; set; }
    }

    public delegate void NoticeMessageHanddler(NoticeMesaageInfo noticeMesaageInfo);
}
