using System;
using System.Collections.Generic;
using System.IO.Ports;
using Melvolin.Framework.Control.Modular.DataView.Entity;
using Melvolin.Framework.Control.Modular.IapUpdate.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Recorder.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Config;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Searcher.Interface;
using Melvolin.Framework.Core.Modular.WPF;
using Melvolin.Framework.DataView.Modular.ControlViews.RTKPositionMapView;
using Melvolin.IxtaNex.Core.Modular.Menu.Entity;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Windows;

namespace Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity
{
    /// <summary>
    /// Everything one sensor model declares about itself: how it connects, how it is searched for,
    /// recorded, viewed, upgraded and configured. ZalneTecUtils keys these by Model, so Model must
    /// be unique across all models.
    /// </summary>
    public class ZalneTecOption : BaseViewModel
    {
        /// <summary>
        /// 型号
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// 数据源配置
        /// </summary>
        public DeviceOption DeviceOption { get; set; }

        /// <summary>
        /// 设备协议类型
        /// </summary>
        public ZalneTecProtocol ProtocolType { get; set; }

        /// <summary>
        /// Connector 配置
        /// </summary>
        public ConnectionOption ConnectionOption { get; set; }

        /// <summary>
        /// Searcher 配置
        /// </summary>
        public SearcherOption SearcherOption { get; set; }

        /// <summary>
        /// Searcher 实例
        /// </summary>
        public AbsSearcher Searcher { get; set; }

        /// <summary>
        /// Recorder 实例，不建议
        /// </summary>
        public AbsRecorder AbsRecorder { get; set; }

        /// <summary>
        /// A list of recorders, so a model can attach several instead of the single AbsRecorder
        /// above.
        /// </summary>
        public List<AbsRecorder> RecorderList { get; set; }
        /// <summary>
        /// 配置 DataView
        /// </summary>
        public ViewContainerOption ViewContainerConfig { get; set; } = new ViewContainerOption();

        /// <summary>
        /// Defaults to a MenuOption with every entry visible, so a model that never sets it shows
        /// all menu entries.
        /// </summary>
        public MenuOption MenuOption { get; set; } = new MenuOption();

        /// <summary>
        /// 升级选项
        /// </summary>
        public SensorUpgradeWindowOption IapUpgradeOption { get; set; } = new SensorUpgradeWindowOption();
        /// <summary>
        /// 配置窗口的类型
        /// </summary>
        public Type ConfiguratorType { get; set; }
        /// <summary>
        /// 读取命令的集合
        /// </summary>
        public List<CmdBean> ReadCmdList { get; set; } = new List<CmdBean>();
      

    }
}
