using Melvolin.Searcher.Wpf.Manager;
using Melvolin.Framework.Core.Modular.Sensor.Device;

namespace Melvolin.Searcher.Wpf.Finder.FinderManager.Search.Interfaces;

/// <summary>
/// 链接组
/// </summary>
internal interface LinkGroup
{

    /// <summary>
    /// Called once before any search call, to give the group its owning FinderControl.
    /// </summary>
    void LoadData(FinderControl finderControl, Manager.Entity.FinderControlOption finderControlOption);

    void Dispose();

    /// <summary>
    /// 开始搜索设备
    /// </summary>
    void FinderStart();

    /// <summary>
    /// 无设备搜索
    /// </summary>
    void NoDeviceFinderStart();

    /// <summary>
    /// 停止搜索设备
    /// </summary>
    void FinderStop();


    /// <summary>
    /// 设备过滤
    /// </summary>
    bool FilterDevice(DeviceModel deviceModel);

    /// <summary>
    /// 移除设备
    /// </summary>
    void OnRemoveDevice(DeviceModel deviceModel);

    /// <summary>
    /// 添加设备
    /// </summary>
    /// <param name="deviceModel"></param>
    void OnAppendDevice(DeviceModel deviceModel);
}



/// <summary>
/// 链接项
/// </summary>
public interface LinkItem
{

    /// <summary>
    /// 删除
    /// </summary>
    void Dispose();

    /// <summary>
    /// 开始搜索设备
    /// </summary>
    void FinderStart();

    /// <summary>
    /// 无设备搜索
    /// </summary>
    void NoDeviceFinderStart();

    /// <summary>
    /// 停止搜索设备
    /// </summary>
    void FinderStop();

    /// <summary>
    /// 发现新的设备
    /// </summary>
    void OnFindDevice(DeviceModel deviceModel);
    /// <summary>
    /// 移除设备
    /// </summary>
    void OnRemoveDevice(DeviceModel deviceModel);

    /// <summary>
    /// 清除设备
    /// </summary>
    void ClearDevices();



}
