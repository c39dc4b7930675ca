// Stand-in for metergroup.PitchAndBank (an attitude-indicator WinForms control) that no registry serves: the
// program only creates it and sets Visible, so it is a plain, blank WinForms control.
namespace metergroup
{
    public class PitchAndBank : System.Windows.Forms.UserControl { }
}
