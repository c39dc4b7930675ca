using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device;

namespace Melvolin.Framework.Core.Modular.Sensor.Modular.DataView.Interface
{
    /// <summary>
    /// 数据视图接口
    /// </summary>
    public interface IDataView
    {
        string GetTitle();
        /// <summary>
        /// 是否保持创建实例（慎用）
        /// </summary>
        bool GetBackgrounder();


        /// <summary>
        /// LoadData receives the full device list in one call, whereas OnRealUpdate receives a
        /// single device per call.
        /// </summary>
        void LoadData(List<DeviceModel> deviceModelList);

        /// <summary>
        /// 自动更新数据方法
        /// </summary>
        void OnAutoUpdate();

        /// <summary>
        /// 实时设备过来的数据
        /// </summary>
        /// <param name="deviceModel"></param>
        void OnRealUpdate(DeviceModel deviceModel);

        /// <summary>
        /// 当释放页面的时候调用
        /// </summary>
        void OnDispose();
    }
}
