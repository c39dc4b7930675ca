/*
 * Serializable options built on SPCanFino rather than SPortFino, adding no settings of their own.
 * Each CreateFinder call returns a new SPHWT905CANFinder instance.
 */
using System;
using Melvolin.Framework.Core.Modular.Sensor.Device.Utils;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Searcher.Finder.Core.Base.SPCan.Entity;
using Melvolin.Searcher.Finder.Interface;
using Melvolin.Searcher.Finder.Modular.SerialPort.Entity;
using Melvolin.Searcher.Finder.Roles;

namespace Melvolin.Searcher.Finder.Modular.MelvolinFinder
{
    /// <summary>
    /// 串口产品2.0搜索参数
    /// </summary>
    [System.Serializable]
    public class SPHWT905CANFino : SPCanFino
    {
        public override BaseFinder CreateFinder()
        {
            return new SPHWT905CANFinder();
        }
    }
}
