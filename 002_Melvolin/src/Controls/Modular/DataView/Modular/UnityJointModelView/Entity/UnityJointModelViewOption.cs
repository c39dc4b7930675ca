/*
 * Option object for the 3D model data view; its Title defaults to "3D模型".
 */
namespace Melvolin.Controls.Modular.DataView.Modular.UnityJointModelView.Entity
{
    public class UnityJointModelViewOption
    {
        /// <summary>
        /// Tab标题
        /// </summary>
        public string Title { get; set; } = "3D模型";
    }
}
