/*
 * Control bar that subscribes to a RecorderContext for recording state changes once LoadData
 * supplies the context.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using Melvolin.Recorder.Context;
using Melvolin.Recorder.Context.interfaces;

namespace Melvolin.Recorder.ControlBar
{
    /// <summary>
    /// ControlBar.xaml 的交互逻辑
    /// </summary>	
    public partial class ControlBar : UserControl, RecordStateChangeListener
    {
        private RecorderContext recorderContext;

        public ControlBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 配置数据
        /// </summary>
        public void LoadData(RecorderContext recorderContext)
        {
            this.recorderContext = recorderContext;
            // Removing before adding keeps the control registered once even when LoadData is
            // called again with the same context; a different context loaded earlier keeps its
            // registration.
            recorderContext.RemoveRecordStateChangeListener(this);
            recorderContext.AddRecordStateChangeListener(this);
        }

        /// <summary>
        ///  录制状态变化
        /// </summary>
        /// <param name="recordState"></param>
        public void OnRecordStateChange(bool recordState)
        {

        }
    }
}
