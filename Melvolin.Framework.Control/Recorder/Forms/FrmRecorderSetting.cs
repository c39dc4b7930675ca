/*
 * Shows a fixed dialog with one check box per recorder and writes the on/off choices back to the
 * recorder context. The constructor reads the enabled dictionary once to set each box and keeps a
 * map from box to recorder. Pressing OK builds a fresh dictionary from that map and passes it to
 * the context in one call, while Cancel saves nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Recorder.Context;

namespace Melvolin.Recorder.Forms
{
    /// <summary>
    /// 记录器设置：每个记录器一个勾选框，确定后保存为启用记录器字典
    /// </summary>
    public class FrmRecorderSetting : Form
    {
        private Lang TitleTips = new Lang { ZHCN = "记录器设置", EN = "Recorder settings" };
        private Lang OkTips = new Lang { ZHCN = "确定", EN = "OK" };
        private Lang CancelTips = new Lang { ZHCN = "取消", EN = "Cancel" };

        private RecorderContext recorderContext;

        /// <summary>
        /// 勾选框-记录器
        /// </summary>
        private Dictionary<CheckBox, AbsRecorder> recorderBoxes = new Dictionary<CheckBox, AbsRecorder>();

        public FrmRecorderSetting(RecorderContext recorderContext)
        {
            this.recorderContext = recorderContext;
            Text = TitleTips.ToString();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(10) };
            // Read only once, so the boxes show the state at the time the form is built.
            Dictionary<AbsRecorder, bool> enabledDict = recorderContext.GetEnabledRecorderDict();
            foreach (AbsRecorder recorder in recorderContext.GetRecorderList())
            {
                // 字典里没有的记录器按启用显示（与GetEnabledRecorderDict的默认一致）
                CheckBox box = new CheckBox { Text = recorder.GetName(), AutoSize = true, Checked = !enabledDict.TryGetValue(recorder, out bool enabled) || enabled };
                recorderBoxes.Add(box, recorder);
                panel.Controls.Add(box);
            }

            // Because DialogResult is set, the modal dialog closes after the Click handler has
            // saved.
            Button okBtn = new Button { Text = OkTips.ToString(), DialogResult = DialogResult.OK };
            okBtn.Click += OkBtn_Click;
            Button cancelBtn = new Button { Text = CancelTips.ToString(), DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.Add(okBtn);
            buttons.Controls.Add(cancelBtn);
            panel.Controls.Add(buttons);
            Controls.Add(panel);
            // Enter presses OK and Escape presses Cancel.
            AcceptButton = okBtn;
            CancelButton = cancelBtn;
        }

        /// <summary>
        /// 保存启用记录器字典
        /// </summary>
        private void OkBtn_Click(object sender, EventArgs e)
        {
            Dictionary<AbsRecorder, bool> recorderDict = new Dictionary<AbsRecorder, bool>();
            foreach (KeyValuePair<CheckBox, AbsRecorder> item in recorderBoxes)
            {
                // This uses the indexer rather than Add, so a recorder listed under two boxes
                // takes the later box's state instead of throwing.
                recorderDict[item.Value] = item.Key.Checked;
            }
            // Every listed recorder gets an entry, checked or not.
            recorderContext.SetEnabledRecorderDict(recorderDict);
        }
    }
}
