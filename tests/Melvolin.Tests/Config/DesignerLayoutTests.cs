/*
 * Gathers, by reflection, every non-abstract WinformConfigurator in the program's assembly that
 * has compiled designer resources, adds the AccCal, FrmWait and Alarm forms, and checks each one
 * twice. First it compares caption keys in the type's resources, then it shows the control and
 * checks the laid-out bounds of its visible children. Faults from all forms go into one list, so a
 * single failing run reports every problem at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melvolin.Framework.Control.Modular.AccCal.Controls;
using Melvolin.Framework.Control.Modular.AccCal.Entity;
using Melvolin.Framework.Control.Modular.Alarm.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device;
using Melvolin.Framework.Core.Modular.Sensor.Modular.Configurator.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Enum;
using Melvolin.Framework.Core.Modular.Sensor.Modular.ProtocolResolver.Roles;
using Melvolin.IxtaNex.Modular.JY901.Controls;
using static Melvolin.Tests.Fakes.Wait;
using Xunit;

namespace Melvolin.Tests.Config
{
    /// <summary>
    /// The designers lay their controls out from the .resx: every WinForms configurator, opened as SensorConfigWindow
    /// opens it, and the tool forms they open show each control with a caption, a size, inside its parent and apart
    /// from its siblings. (FrmGyroAutoCalPerms and the HWT9073 advanced forms draw DataVisualization charts, which Mono cannot build.)
    /// </summary>
    public class DesignerLayoutTests
    {
        [Fact]
        public void EveryDesignerFormShowsItsControlsLabelledInsideTheirParentAndApart()
        {
            // This device is never opened; the forms and Init only need an instance to bind to.
            var device = new DeviceModel("layout", "layout", new MelvolinProtocolResolver(), null, "");
            Assembly program = typeof(JY901Configurator).Assembly;
            Type[] types;
            // If some types cannot load, the test keeps the ones that did instead of failing
            // outright.
            try { types = program.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            var forms = new List<Func<Control>>();
            var designed = new HashSet<string>(program.GetManifestResourceNames());
            // A type counts as designed when the assembly holds "<full type name>.resources", the
            // compiled .resx of its designer.
            foreach (var type in types.Where(t => designed.Contains(t.FullName + ".resources") && IsWinformConfigurator(t)))
                forms.Add(() => (Control)Activator.CreateInstance(type));
            forms.Add(() => new AccCal(new AccCalOption { DeviceModel = device, Protocol = ZalneTecProtocol.Normal }));
            forms.Add(() => new FrmWait());
            forms.Add(() => new Alarm(new AlarmOption { DeviceModel = device, Protocol = ZalneTecProtocol.Normal }));
            // 41 is the number of designed configurators found plus the three forms added by hand;
            // it changes whenever a designer configurator is added or removed.
            Assert.Equal(41, forms.Count);

            var faults = new List<string>();
            foreach (var make in forms)
            {
                Control control = make();
                Captions(control, new ComponentResourceManager(control.GetType()), control.GetType().Name, faults);
                (control as WinformConfigurator)?.Init(device, false);
                // A plain control gets a host form whose client area equals the control's own
                // size, so it can be shown the way a window would show it.
                Form host = control as Form ?? new Form { ClientSize = control.Size };
                if (host != control) host.Controls.Add(control);
                host.Show();
                // Pumping lets the handle creation, Load handlers and layout run before any bounds
                // are read.
                Pump(50);
                Layout(control, control.GetType().Name, faults);
                host.Close();
                host.Dispose();
            }
            Assert.True(faults.Count == 0, string.Join("\n", faults));
        }

        /// <summary>WPF types can't load on Mono: asking of one whether it is a WinForms configurator throws.</summary>
        private static bool IsWinformConfigurator(Type type)
        {
            try { return typeof(WinformConfigurator).IsAssignableFrom(type) && !type.IsAbstract; }
            catch (TypeLoadException) { return false; }
        }

        /// <summary>Each control that shows text has a caption in the resources (the form's own code may clear some).</summary>
        private static void Captions(Control parent, ComponentResourceManager resources, string path, List<string> faults)
        {
            foreach (Control c in parent.Controls)
            {
                // ToolStrip items are checked by their own names; labels, button-like controls
                // (buttons, check boxes, radio buttons) and group boxes by the control name; any
                // other control adds no key.
                var names = c is ToolStrip strip ? strip.Items.Cast<ToolStripItem>().Select(i => i.Name)
                    : c is Label || c is ButtonBase || c is GroupBox ? new[] { c.Name } : new string[0];
                faults.AddRange(names.Where(n => string.IsNullOrEmpty(resources.GetString(n + ".Text"))).Select(n => path + "/" + n + " has no caption"));
                if (c is GroupBox || c is Panel) Captions(c, resources, path + "/" + c.Name, faults);
            }
        }

        private static void Layout(Control parent, string path, List<string> faults)
        {
            var shown = parent.Controls.Cast<Control>().Where(c => c.Visible).ToList();
            for (int i = 0; i < shown.Count; i++)
            {
                Control c = shown[i];
                string name = path + "/" + c.Name;
                // Labels with empty text are exempt from the size and containment checks, and also
                // from the overlap check on either side of a pair.
                bool empty = c is Label && c.Text.Length == 0;
                if (!empty && (c.Width <= 0 || c.Height <= 0)) faults.Add(name + " has no size");
                if (!empty && !parent.ClientRectangle.Contains(c.Bounds)) faults.Add(name + " " + c.Bounds + " lies outside " + parent.ClientRectangle);
                // Skip(i + 1) tests each pair of siblings once; bounds are in parent coordinates
                // and are compared with the parent's client rectangle.
                foreach (Control d in shown.Skip(i + 1).Where(d => c.Bounds.IntersectsWith(d.Bounds) && !(empty || d is Label && d.Text.Length == 0)))
                    faults.Add(name + " overlaps " + d.Name);
                if (c is GroupBox || c is Panel) Layout(c, name, faults);
            }
        }
    }
}
