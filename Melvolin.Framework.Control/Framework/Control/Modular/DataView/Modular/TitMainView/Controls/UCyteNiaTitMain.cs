/*
 * Shows an angle, a depth and a machine number on a WinForms panel that has a slider for length,
 * and reports slider changes made by the user. setValue refreshes the readouts and, unless a drag
 * is in progress, moves the slider. Releasing the mouse after pressing on the slider raises
 * ChangeLengthEvent with the slider's value.
 */
using System;
using System.Windows.Forms;
using Melvolin.Framework.Core.Modular.Language.Entity;

namespace Melvolin.Framework.Control.Modular.DataView.Modular.TitMainView.Controls
{
    public partial class UCyteNiaTitMain : UserControl
    {
        public UCyteNiaTitMain()
        {
            InitializeComponent();

        }

        public delegate void ChangeLengthEventHanddler(double length);

        public event ChangeLengthEventHanddler ChangeLengthEvent;

        public void setValue(double Angle, double Length, double Depth,string sMacNo)
        {

            textBoxAngle.Text = Angle.ToString();

            // While a drag is in progress, incoming readings do not move the thumb away from the
            // user's position.
            if (bolScroll == false)
            {
                // Length is truncated to int and must lie within the slider's range of 0 to 300,
                // or TrackBar throws ArgumentOutOfRangeException.
                trackBar3.Value = (int)Length;

                // Setting Value in code does not raise Scroll, so the handler is called directly
                // to refresh the length label.
                trackBar3_Scroll(null, null);
            }
            
            textBoxHeight.Text = Depth.ToString();
            lblMacNo.Text = MachineNoTips + (sMacNo == null ? "" : sMacNo);
        }

        bool  bolScroll=false;
        private void trackBar3_MouseDown(object sender, MouseEventArgs e)
        {
            bolScroll = true;
        }

        private void trackBar3_Scroll(object sender, EventArgs e)
        {
            label3.Text = "L (" + trackBar3.Value.ToString() + "cm)";
        }

        private void trackBar3_MouseUp(object sender, MouseEventArgs e)
        {
            if (bolScroll == true)
            {
                if (ChangeLengthEvent != null)
                {
                    ChangeLengthEvent(trackBar3.Value);
                }
            }
            bolScroll = false;
        }


        Lang MachineNoTips = new Lang() { ZHCN = "机具号:", EN = "Machine no. :" };
    }
}
