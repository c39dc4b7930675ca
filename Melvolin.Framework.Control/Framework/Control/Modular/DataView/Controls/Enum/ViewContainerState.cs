using System;

namespace Melvolin.Framework.Control.Modular.DataView.Controls.Enum
{
    /// <summary>
    /// 容器状态
    /// </summary>
    public enum ViewContainerState
    {
        /// <summary>
        /// 正常工作
        /// </summary>
        Work,

        /// <summary>
        /// 容器正在建设
        /// </summary>
        Building = 2,
    }
}
