namespace Melvolin.Framework.Configurator.Modular.General_Configurator.Controls
{
    /// <summary>
    /// 设置编辑模式
    /// </summary>
    public enum SetEditMode
    {
        /// <summary>
        /// 普通模式，可精简界面，隐藏某些控制元素
        /// </summary>
        Normal = 0,

        /// <summary>
        /// 编辑模式，在此模式下，可以对任意控制元素进行编辑
        /// </summary>
        Eidt = 1,

    }
}
