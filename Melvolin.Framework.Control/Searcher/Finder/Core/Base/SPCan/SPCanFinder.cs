/*
 * Lets CAN finders built on the serial-port finder remember a working CAN baud for each product
 * and build the ordered list of bauds to try. Bauds are stored and read back through HotUtils,
 * keyed by option.Product.
 */
using System.Collections.Generic;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Interface;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Connector.Role;
using Melvolin.Framework.Core.Modular.Sensor.Utils;
using Melvolin.Searcher.Finder.Core.Base.SPCan.Entity;
using Melvolin.Searcher.Finder.Modular.SerialPort.Interfaces;
using Melvolin.Searcher.Finder.Utils;

/*
 *  Can协议的抽象基类,对查找实现基本的功能
 */
namespace Melvolin.Searcher.Finder.Core.Base.SPCan
{
    public abstract class SPCanFinder<P> : SPortFinder<P> where P : SPCanFino, new()
    {
        #region --- 设计要实现该功能的时候应该实现的接口 ---
        /// <summary>
        /// 用户搜索成功的时候会调用该函数,开发者可以将搜索成功的波特率保存下来,下次优先使用
        /// </summary>
        /// <param name="canBaud"></param>
        public void PutCanBaud(int canBaud)
        {
            HotUtils.PutCanBaud(option.Product, canBaud);
        }

        /// <summary>
        /// 用户实现,因为在同一个类型里面,波特率还是有可能变化的,因此开发者返回的波特率应该是有序排列的列表
        /// </summary>
        public List<int> GetCanBaudList()
        {
            List<int> canBaudList = new List<int>();

            // Saved bauds come first, then the default, then the recommended list; repeats are not
            // removed.
            canBaudList.AddRange(option.CanBauds);
            canBaudList.Insert(0, option.DefaultCanBaud);
            // This is inserted at index 0 after the default, so stored bauds land ahead of it. For
            // example, stored [125000], default 500000 and option bauds [250000, 500000] give
            // [125000, 500000, 250000, 500000].
            canBaudList.InsertRange(0, HotUtils.GetBaudList(option.Product));

            return canBaudList;
        }
        #endregion
    }
}
