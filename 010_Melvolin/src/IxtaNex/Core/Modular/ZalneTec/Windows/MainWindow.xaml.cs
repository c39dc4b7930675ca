using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using HandyControl.Data;
using Melvolin.Framework.Control;
using Melvolin.Framework.Core.Modular.IxtaNex.Config.constant;
using Melvolin.Framework.Core.Modular.Language;
using Melvolin.Framework.Core.Modular.Language.Emuns;
using Melvolin.Framework.Core.Modular.MelvolinConfig;
using Melvolin.Framework.SensorOption;

namespace Melvolin.IxtaNex.Core.Modular.ZalneTec.Windows
{
    /// <summary>
    /// 主窗口：把搜索、数据视图、记录、配置、升级、语言和皮肤连在一起
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            // 语言必须在任何 Lang 被读取之前初始化
            int lang = MelvolinConfigHelper.ReadToInt(IxtaNexConfigConstant.LangugeType);
            string langDir = AppDomain.CurrentDomain.BaseDirectory + "Config/languges/";
            Directory.CreateDirectory(langDir);
            LanguageHelper.Init(langDir, (LanguageType)lang);

            InitializeComponent();

            int skin = MelvolinConfigHelper.ReadToInt(IxtaNexConfigConstant.SkinType);
            ((App)Application.Current).UpdateSkin((SkinType)skin);

            LangCombo.SelectedIndex = lang;
            SkinCombo.ItemsSource = Enum.GetValues(typeof(SkinType));
            SkinCombo.SelectedItem = (SkinType)skin;

            Title = MelvolinConfigHelper.ReadToString(IxtaNexConfigConstant.SoftName) + " " + Program.Version;
        }

        /// <summary>
        /// 选项文字在创建时就已固定，所以切换语言后保存并重启程序
        /// </summary>
        private void LangCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!IsLoaded || LangCombo.SelectedIndex == (int)LanguageHelper.LanguageType)
            {
                return;
            }

            MelvolinConfigHelper.WriteInt(IxtaNexConfigConstant.LangugeType, LangCombo.SelectedIndex);
            Process.Start(Process.GetCurrentProcess().MainModule.FileName);
            Application.Current.Shutdown();
        }

        private void SkinCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!IsLoaded || SkinCombo.SelectedItem == null)
            {
                return;
            }

            SkinType skin = (SkinType)SkinCombo.SelectedItem;
            MelvolinConfigHelper.WriteInt(IxtaNexConfigConstant.SkinType, (int)skin);
            ((App)Application.Current).UpdateSkin(skin);
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
        }
    }
}
