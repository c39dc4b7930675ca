/*
 * Base for serial-port finders. OnStart builds one SPConnector per configured port and hands them
 * to an SPFinderAdapter, with the subclass's OnSearch attached to the adapter's SearchDevice
 * event. OnStop and IsOpen delegate to the adapter. GetBaudList and PutBaud link the probe order
 * to a per-product baud cache kept in HotUtils.
 */
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Searcher.Finder.Interface;
using Melvolin.Searcher.Finder.Modular.SerialPort.Entity;
using Melvolin.Searcher.Finder.Utils;

namespace Melvolin.Searcher.Finder.Modular.SerialPort.Interfaces
{
    public abstract class SPortFinder<P> : AbsFinder<P> where P : SPortFino, new()
    {
        /// <summary>
        /// 串口搜索适配器
        /// </summary>
        SPFinderAdapter sfa { get; set; } = new SPFinderAdapter();
        /// <summary>
        /// Probes one connector; the subclass decides how bauds are tried and when a device is
        /// reported.
        /// </summary>
        public abstract void OnSearch(SPConnector connect);
        /// <summary>
        /// 加载参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        protected override void OnLoad(P param)
        {
            option = param;
        }
        /// <summary>
        /// 开始搜索
        /// </summary>
        protected override void OnStart()
        {
            // If either list is null or empty, the search ends before any connector is built.
            if (option.PortNames == null || option.PortNames.Count == 0) return;
            if (option.Bauds == null || option.Bauds.Count == 0) return;

            List<SPConnector> lstConnector = new List<SPConnector>();
            for (int p = 0; option.PortNames != null && p < option.PortNames.Count; p++)
            {
                SerialPortConfig config = new SerialPortConfig();
                config.PortName = option.PortNames[p];
                SPConnector conn = new SPConnector(config);
                lstConnector.Add(conn);
            }

            // OnSearch is attached only around the Start call and detached once it returns, so
            // repeated searches do not stack handlers.
            sfa.SetConnectors(lstConnector);
            sfa.SearchDevice += OnSearch;
            sfa.Start();
            sfa.SearchDevice -= OnSearch;
        }

        /// <summary>
        /// 停止搜索
        /// </summary>
        public override void OnStop()
        {
            sfa.Stop();
        }

        public override bool IsOpen()
        {
            return sfa.GetRuning();
        }

        /// <summary>
        /// 推送波特率
        /// </summary>
        public void PutBaud(int baud)
        {
            HotUtils.PutBaud(option.Product, baud);
        }
        /// <summary>
        /// 获取缓存波特率
        /// </summary>
        public List<int> GetBaudList()
        {
            // The order is cached bauds for the product, then DefaultBaudrate, then Bauds, with
            // duplicates kept. E.g. cache [115200], default 9600 and Bauds [9600, 4800] give
            // [115200, 9600, 9600, 4800].
            List<int> bauds = new List<int>();
            bauds.AddRange(option.Bauds);
            bauds.Insert(0, option.DefaultBaudrate);

            bauds.InsertRange(0, HotUtils.GetBaudList(option.Product));
            return bauds;
        }
    }
}
