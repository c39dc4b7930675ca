/*
 * Shows a modal input dialog with a title and a prompt, then copies the entered text into value.
 * It returns true once the dialog closes; if an exception occurs, it sets value to an empty string
 * and returns false.
 */
using Melvolin.Framework.Control.Modular.Dialog;

namespace TestSensorTool.Utils
{
    public static class InputDialogHelper
    {
        public static bool InputDialog(ref string value, string title, string desc = "请输入数字：")
        {
            try
            {
                InputDialogViewModel model = new InputDialogViewModel();
                model.Title = title;
                model.Text = desc;
                model.Value = "";
                var InputDialog = new InputDialog(model);
                InputDialog.ShowDialog();
                value = model.Value;
            }
            catch
            {
                value = "";
                return false;
            }
            return true;
        }
    }
}
