using Melvolin.Framework.Core.Modular.Language.Entity;

namespace Melvolin.Controls.Modular.DataView.Modular.Unity3DModelView.Entity
{
    /// <summary>
    /// 3D姿态视图的配置信息
    /// </summary>
    public class Unity3DModelViewOption
    {
        /// <summary>
        /// 标题名称
        /// </summary>
        public string Title { get; } = new Lang() { ZHCN = "3D姿态", EN = "3D pose" }.ToString();

        /// <summary>
        /// 初始化
        /// </summary>
        public Unity3DModelViewOption()
        {
        }
    }
}
