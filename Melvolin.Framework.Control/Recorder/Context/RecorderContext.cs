/*
 * Coordinates a recording session. LoadData stores the directories, file prefix, recorder list and
 * Mat option, and Start and Stop then drive every enabled recorder plus the MatRecorder. Which
 * recorders run comes from EnabledRecorderDict, which is built on first use from GetRecorderList
 * with every recorder set to true and can be replaced through SetEnabledRecorderDict. Start and
 * Stop each notify the listeners inherited from RecorderEvents with the new value of Recording.
 * LoadData needs to run before Start, since Start reads RecordDir, FilePrefix, ConfigDir and
 * MatRecorderOption.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Melvolin.Recorder.Context.interfaces;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.DeviceManager;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Roles;
using Melvolin.Framework.Core.Recorder.Entity;
using Melvolin.Framework.Core.Utils;
using Melvolin.IxtaNex.Modular.Recorder.MatRecorder;

namespace Melvolin.Recorder.Context
{
    /// <summary>
    ///  上下文环境
    /// </summary>
    public class RecorderContext : RecorderEvents
    {

        /// <summary>
        ///   语言
        /// </summary>
        private Lang DataRecordTips = new Lang
        {
            ZHCN = "数据记录完成,数据记录在上位机Record文件夹下,请问是否打开Record文件夹",
            EN = "Data Record, data recorded in PC Record folder, excuse me whether to open the Record folder",
        };
        /// <summary>
        /// Caption of the dialog shown by Stop; DataRecordTips above supplies its message.
        /// </summary>
        private Lang RecordTips = new Lang
        {
            ZHCN = "记录完成提示",
            EN = "Record complete prompt",
        };

        /// <summary>
        /// 当前是否正在记录数据
        /// </summary>
        public bool Recording;

        /// <summary>
        /// Directory handed to MatRecorder.Init together with RecordDir; it is set only by
        /// LoadData.
        /// </summary>
        public string ConfigDir { get; private set; }

        /// <summary>
        /// 录制数据目录
        /// </summary>
        public string RecordDir { get; private set; }

        /// <summary>
        /// 录制数据文件前缀
        /// </summary>
        public string FilePrefix { get; private set; }

        /// <summary>
        /// 录制器列表
        /// </summary>
        public List<AbsRecorder> RecorderList { get; private set; }

        /// <summary>
        /// 启用录制器 键-录制器,值-是否启用
        /// </summary>
        public Dictionary<AbsRecorder, bool> EnabledRecorderDict { get; private set; } = new Dictionary<AbsRecorder, bool>();

        /// <summary>
        /// 设备管理
        /// </summary>
        private DeviceManager DeviceManager = DeviceManager.GetInstance();

        /// <summary>
        /// Mat记录器
        /// </summary>
        public MatRecorder MatRecorder = new MatRecorder();

        /// <summary>
        /// mat记录选项
        /// </summary>
        public MatRecorderOption MatRecorderOption { get; private set; }

        /// <summary>
        ///  加载数据
        /// </summary>
        /// <param name="ConfigDir"></param>
        /// <param name="RecordDir"></param>
        /// <param name="FilePrefix"></param>
        /// <param name="RecorderList"></param>
        /// <param name="MatRecorderOption"></param>
        public void LoadData(
            string ConfigDir,
            string RecordDir, 
            string FilePrefix,
            List<AbsRecorder> RecorderList,
            MatRecorderOption MatRecorderOption)
        {
            this.ConfigDir = ConfigDir;
            this.RecordDir = RecordDir;
            this.FilePrefix = FilePrefix;
            this.RecorderList = RecorderList;
            this.MatRecorderOption = MatRecorderOption;
        }

        /// <summary>
        /// 切换录制状态
        /// </summary>
        public void Toggle()
        {
            // Chooses by the Recording flag alone, so calling Toggle twice starts and then stops a
            // session.
            if (Recording)
            {
                Stop();
            }
            else
            {
                Start();
            }
        }

        /// <summary>
        /// 开始文件记录
        /// </summary>
        public void Start()
        {
            Recording = true;
            List<AbsRecorder> enabledRecorderList = GetEnabledRecorderList();
            // One timestamp is taken per session and passed to every enabled recorder, so their
            // outputs from the same run share it.
            string TimeStamp = DateTimeUtils.GetTimeStamp().ToString();
            for (int i = 0; i < enabledRecorderList.Count; i++)
            {
                AbsRecorder recorder = enabledRecorderList[i];
                // Each recorder is re-initialized on every Start with the current RecordDir,
                // FilePrefix and the device models from the DeviceManager singleton.
                recorder.Init(RecordDir, FilePrefix, DeviceManager.DeviceModels);
                recorder.StartRecord(TimeStamp);
            }
            // The MatRecorder runs regardless of EnabledRecorderDict and is started after the
            // other recorders.
            MatRecorder.Init(ConfigDir, RecordDir, MatRecorderOption, DeviceManager.DeviceModels);
            MatRecorder.Start();
            // Listeners receive true only after all recorders and the MatRecorder have started.
            InvokeRecordStateChangeListener(Recording);
        }

        /// <summary>
        /// 停止记录
        /// </summary>
        public void Stop()
        {
            // The enabled set is read again here, so changing EnabledRecorderDict during a session
            // changes which recorders get StopRecord.
            List<AbsRecorder> enabledRecorderList = GetEnabledRecorderList();
            for (int i = 0; i < enabledRecorderList.Count; i++)
            {
                AbsRecorder recorder = enabledRecorderList[i];
                recorder.StopRecord();
            }
            MatRecorder.Stop();
            // Shown after all recorders have stopped; the modal box blocks Stop until the user
            // answers.
            MessageBoxResult result = HandyControl.Controls.MessageBox.Show(new HandyControl.Data.MessageBoxInfo
            {
                Message = DataRecordTips.ToString(),
                Caption = RecordTips.ToString(),
                Button = MessageBoxButton.YesNo,
                IconBrushKey = "AccentBrush",
                IconKey = "AskGeometry"
            });

            if (result == MessageBoxResult.Yes)
            {
                // On Yes, RecordDir is passed to Process.Start to open the record folder.
                Process.Start(RecordDir);
            }

            // Recording is cleared and listeners are notified with false only after the dialog
            // closes.
            Recording = false;
            InvokeRecordStateChangeListener(Recording);
        }

        /// <summary>
        /// 显示设置页面
        /// </summary>
        public void ShowSetting()
        {
            // The form receives this context and is shown modally, so ShowSetting returns only
            // when the form closes.
            Forms.FrmRecorderSetting frmRecorderSetting = new Forms.FrmRecorderSetting(this);
            frmRecorderSetting.ShowDialog();
        }

        /// <summary>
        /// 获取可用记录器字典
        /// </summary>
        /// <returns></returns>
        public Dictionary<AbsRecorder, bool> GetEnabledRecorderDict()
        {
            // A null or empty dictionary is rebuilt with every recorder from GetRecorderList set
            // to true, so passing an empty dictionary to SetEnabledRecorderDict re-enables all
            // recorders on the next call.
            if (EnabledRecorderDict == null || EnabledRecorderDict.Count==0)
            {
                EnabledRecorderDict = new Dictionary<AbsRecorder, bool>();
                List<AbsRecorder> recorderList = GetRecorderList();
                for (int i = 0; i < recorderList.Count; i++)
                {
                    AbsRecorder recorder = recorderList[i];
                    EnabledRecorderDict.Add(recorder, true);
                }
            }
            return EnabledRecorderDict;
        }
        /// <summary>
        /// 设置可用记录器字典
        /// </summary>
        /// <param name="RecorderDict"></param>
        public void SetEnabledRecorderDict(Dictionary<AbsRecorder, bool> RecorderDict)
        {
            // Stores the reference as given; Start and Stop run only the keys whose value is true.
            EnabledRecorderDict = RecorderDict;
        }

        /// <summary>
        /// 获取记录器列表
        /// </summary>
        /// <returns></returns>
        public List<AbsRecorder> GetRecorderList()
        {
            // When RecorderList is set, the default recorders below are added to that same list,
            // so the list passed to LoadData grows; when it is null, a fresh list is built on each
            // call.
            List<AbsRecorder> recorderList = RecorderList;
            if (recorderList == null)
            {
                recorderList = new List<AbsRecorder>();
            }
            PlayBackRecorder playBackRecorder = new PlayBackRecorder()
            {
                RecordConfig = new RecordConfig()
            };
            // A default recorder is added only if no recorder in the list has the same GetName
            // value, so repeated calls add each one at most once to a shared list.
            if (!recorderList.Any(n => n.GetName() == playBackRecorder.GetName())) { recorderList.Add(playBackRecorder); };
            RawDataRecorder dataRecorder = new RawDataRecorder()
            {
                RecordConfig = new RecordConfig()
            };
            if (!recorderList.Any(n => n.GetName() == dataRecorder.GetName())) { recorderList.Add(dataRecorder); };
            return recorderList;
        }

        /// <summary>
        /// 获取可用记录器列表
        /// </summary>
        /// <returns></returns>
        List<AbsRecorder> GetEnabledRecorderList()
        {
            List<AbsRecorder> enabledRecorderList = GetRecorderList();
            if (GetEnabledRecorderDict() != null)
            {
                enabledRecorderList = new List<AbsRecorder>();
                for (int i = 0; i < EnabledRecorderDict.Count; i++)
                {
                    KeyValuePair<AbsRecorder, bool> item = EnabledRecorderDict.ElementAt(i);
                    // Keys whose value is true are collected in the dictionary's enumeration
                    // order; for example, {A: true, B: false, C: true} gives [A, C].
                    if (item.Value)
                    {
                        enabledRecorderList.Add(item.Key);
                    }
                }
            }
            return enabledRecorderList;
        }
    }
}
