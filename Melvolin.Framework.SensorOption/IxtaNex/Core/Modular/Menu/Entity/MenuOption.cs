/*
 * Visibility flags for the I2C upgrade, serial upgrade and Hex playback menu buttons, each true by
 * default. Every ZalneTecOption creates its own instance.
 */
using Melvolin.Framework.Core.Modular.WPF;
using Melvolin.Framework.DataView.Modular.ControlViews.RTKPositionMapView;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Entity;
using Melvolin.IxtaNex.Core.Modular.ZalneTec.Windows;

namespace Melvolin.IxtaNex.Core.Modular.Menu.Entity
{
    public class MenuOption
    {
        /// <summary>
        /// I2C升级按钮 显示状态
        /// </summary>
        public bool IapUpdateVisble { get; set; } = true;

        /// <summary>
        /// 串口升级按钮 显示状态
        /// </summary>
        public bool IspUpdateVisble { get; set; } = true;

        /// <summary>
        /// Hex回放按钮 显示状态
        /// </summary>
        public bool MelvolinHexPlayBackVisble { get; set; } = true;

    }
}
