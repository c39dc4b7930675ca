/*
 * Bridges device updates to the scatter view. OnUpdate reads the values stored under keys "55_0",
 * "55_1" and "55_2" from a DeviceModel and passes them to the owning view's SendPosition, which
 * sends them over UDP. Init, Destroy and Dispose do nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Melvolin.Framework.Core.Modular.Sensor.Device;

namespace Melvolin.Framework.DataView.Modular.ControlViews.FOGView.Controls
{
    public class Unity3DScatterViewModel 
    {
        Unity3DScatterView view;
   
        public Unity3DScatterViewModel(Unity3DScatterView view)
        {
         
           this.view = view;
        }

        public void SendPosition(object x, object y, object z)
        {
            if (view != null)
            {
                view.SendPosition( x,  y, z);
            }
        }

        public void Destroy()
        {
           
        }

        public void OnUpdate(DeviceModel deviceModel)
        {
            if (deviceModel != null)
            {
                String angleX = deviceModel.GetDeviceData("55_0");
                String angleY = deviceModel.GetDeviceData("55_1");
                String angleZ = deviceModel.GetDeviceData("55_2");

                // Only the first value is checked, so an empty second or third value is still
                // sent; for example "1.2", "" and "" go out as "1.2,,".
                if (!string.IsNullOrEmpty(angleX))
                {
                    //3D
                    SendPosition(angleX, angleY, angleZ);
                }
            }
        }

        public void Init(List<DeviceModel> baseDeviceModels)
        {

        
        }

        public void Dispose()
        {
            
        }
    }
}
