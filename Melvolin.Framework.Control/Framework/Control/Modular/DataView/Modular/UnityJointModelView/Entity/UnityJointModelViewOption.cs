/*
 * Holds the joint model view's title, a Chinese default that callers may replace.
 */
using Melvolin.Framework.Core.Modular.Language.Entity;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.UnityJointModelView.Entity
{
    public class UnityJointModelViewOption
    {
        public string Title { get; set; } = "3D模型";
    }
}
