/*
 * Supplies the 3D pose view title from a bilingual Lang, computed once, since the property has
 * only a getter.
 */
using Melvolin.Framework.Core.Modular.Language.Entity;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.Unity3DModelView.Entity
{
    public class Unity3DModelViewOption
    {
        public string Title { get; } =new Lang {ZHCN="3D姿态", EN="3D pose" }.ToString();
    }
}
