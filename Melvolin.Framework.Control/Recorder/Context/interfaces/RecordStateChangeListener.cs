namespace Melvolin.Recorder.Context.interfaces
{
    /// <summary>
    /// 录制状态变化回调
    /// </summary>
    public interface RecordStateChangeListener
    {
        /// <summary>
        /// 录制状态变化回调
        /// </summary>
        /// <param name="recordState"></param>
        void OnRecordStateChange(bool recordState);
    }
}
