/*
 * Keeps an ordered list of RecordStateChangeListener objects and calls each one with the new
 * recording state when InvokeRecordStateChangeListener runs.
 */
using System.Collections.Generic;
using Melvolin.Recorder.Context.interfaces;

namespace Melvolin.Recorder.Context
{
    /// <summary>
    ///  处理事件
    /// </summary>
    public class RecorderEvents
    {
        /// <summary>
        /// 录制状态变化通知
        /// </summary>
        private List<RecordStateChangeListener> recordStateChangeListeners = new List<RecordStateChangeListener>();

        /// <summary>
        /// 添加录制状态变化通知
        /// </summary>
        /// <param name="listener"></param>
        public void AddRecordStateChangeListener(RecordStateChangeListener listener)
        {
            // There is no duplicate check: a listener added twice is called twice per state
            // change, which is why ControlBar removes itself before adding.
            recordStateChangeListeners.Add(listener);
        }

        /// <summary>
        /// 移除录制状态变化通知
        /// </summary>
        /// <param name="listener"></param>
        public void RemoveRecordStateChangeListener(RecordStateChangeListener listener)
        {
            recordStateChangeListeners.Remove(listener);
        }

        /// <summary>
        /// 调用录制状态变化通知
        /// </summary>
        /// <param name="recordState"></param>
        public void InvokeRecordStateChangeListener(bool recordState)
        {
            for (int i = 0; i < recordStateChangeListeners.Count; i++)
            {
                // Each call is wrapped separately, so an exception from one listener is written to
                // the debug output and the remaining listeners are still called.
                try
                {
                    RecordStateChangeListener listener = recordStateChangeListeners[i];
                    listener.OnRecordStateChange(recordState);
                }
                catch (System.Exception ex)
                {

                    System.Diagnostics.Debug.WriteLine(ex);
                }
            }
        }
    }
}
