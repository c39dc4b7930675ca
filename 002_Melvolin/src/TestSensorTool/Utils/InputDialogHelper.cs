/*
 * Shows a modal input dialog and hands the entered text back through a ref parameter.
 */
using Melvolin.Controls.Modular.Dialog;

namespace TestSensorTool.Utils
{
    public static class InputDialogHelper
    {
        /// <summary>
        /// Returns true whenever the dialog opens and closes without an exception, whatever the
        /// user did, so callers must check value. Any exception yields an empty value and false.
        /// </summary>
        public static bool InputDialog(ref string value, string title, string desc = "请输入数字：")
        {
            try
            {

                InputDialogViewModel inputDialogViewModel = new InputDialogViewModel();
                inputDialogViewModel.Title = title;
                inputDialogViewModel.Text = desc;
                inputDialogViewModel.Value = "";

                InputDialog inputDialog = new InputDialog(inputDialogViewModel);
                inputDialog.ShowDialog();

                value = inputDialogViewModel.Value;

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
