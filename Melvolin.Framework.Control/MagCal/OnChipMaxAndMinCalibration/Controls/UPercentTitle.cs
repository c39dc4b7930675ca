/*
 * User control showing a percentage label above a title label; the write-only sPercent and sTitle
 * set their texts.
 */
using System.Windows.Forms;

namespace Melvolin.MagCal.OnChipMaxAndMinCalibration.Controls
{
    public partial class UPercentTitle : UserControl
    {
        public UPercentTitle()
        {
            InitializeComponent();
        }

        public string sPercent { set => lblPercent.Text = value; }
        public string sTitle { set => lblName.Text = value; }
    }
}
