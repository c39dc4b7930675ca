/*
 * Kinds of configurator control elements; Undefined is 0, the default for an unset value.
 */
namespace Melvolin.Framework.Control.Modular.Configurator.Modular.General_Configurator.Entity
{
    public enum ControlType
    {
        Undefined,
        Button,
        Input,
        ComboBox,
        Label,
        Radio,
        BackContent,
    }
}
