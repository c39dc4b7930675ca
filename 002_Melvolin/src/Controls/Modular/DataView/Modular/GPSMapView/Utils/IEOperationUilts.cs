/*
 * Static helpers for the WPF WebBrowser control, which hosts Internet Explorer. SetSilent reaches
 * the control's underlying IWebBrowser2 through the COM service provider of its document and sets
 * its Silent property by late binding. SetWebBrowserFeatures writes per-executable feature-control
 * values under the current user's registry hive, taking the emulation value from
 * GeoEmulationModee.
 */
namespace Melvolin.Controls.Modular.DataView.Modular.GPSMapView.Utils
{
    using Microsoft.Win32;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Controls;

    public class IEOperationUilts
    {
        /// <summary>
        /// Does nothing when no document is loaded yet, because Document is then null and the cast
        /// yields null; call it after a navigation has produced a document.
        /// </summary>
        public static void SetSilent(WebBrowser browser, bool silent)
        {
            if (browser == null)
                throw new ArgumentNullException("browser");
            IOleServiceProvider sp = browser.Document as IOleServiceProvider;
            if (sp != null)
            {
                Guid IID_IWebBrowserApp = new Guid("0002DF05-0000-0000-C000-000000000046");
                Guid IID_IWebBrowser2 = new Guid("D30C1661-CDAF-11d0-8A3E-00C04FC9E26E");

                object webBrowser;
                // IWebBrowserApp is the service identifier and IWebBrowser2 the interface
                // requested. The returned HRESULT is not read; only a null result stops the call
                // below.
                sp.QueryService(ref IID_IWebBrowserApp, ref IID_IWebBrowser2, out webBrowser);
                if (webBrowser != null)
                {
                    // PutDispProperty sets the property through IDispatch, so no interop type for
                    // IWebBrowser2 is needed.
                    webBrowser.GetType().InvokeMember("Silent", BindingFlags.Instance | BindingFlags.Public | BindingFlags.PutDispProperty, null, webBrowser, new object[] { silent });
                }
            }
        }


        [ComImport, Guid("6D5140C1-7436-11CE-8034-00AA006009FA"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IOleServiceProvider
        {
            /// <summary>
            /// PreserveSig returns the HRESULT instead of turning a failure into an exception.
            /// </summary>
            [PreserveSig]
            int QueryService([In] ref Guid guidService, [In] ref Guid riid, [MarshalAs(UnmanagedType.IDispatch)] out object ppvObject);
        }

        
        /// <summary>
        /// Skips the registry writes at design time, when LicenseManager reports a non-runtime
        /// mode.
        /// </summary>
        public static void SetWebBrowserFeatures(int ieVersion)
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Runtime)
                return;

            // The values are named after the running executable's file name, such as "App.exe",
            // because feature-control settings apply per process name.
            var appName = System.IO.Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);

            var featureControlRegKey = @"HKEY_CURRENT_USER\Software\Microsoft\Internet Explorer\Main\FeatureControl\";

            // Registry.SetValue creates the key if it is missing.
            Registry.SetValue(featureControlRegKey + "FEATURE_BROWSER_EMULATION",
                appName, GeoEmulationModee(ieVersion),
                RegistryValueKind.DWord);

            // enable the features which are "On" for the full Internet Explorer browser

            Registry.SetValue(featureControlRegKey + "FEATURE_ENABLE_CLIPCHILDREN_OPTIMIZATION",
                appName, 1,
                RegistryValueKind.DWord);

        }

        /// <summary>
        /// Any version other than 7 to 11 falls back to 11000; for example 9 gives 9000 and 6 gives
        /// 11000.
        /// </summary>
        public static UInt32 GeoEmulationModee(int browserVersion)
        {
            UInt32 mode = 11000; // Internet Explorer 11. Webpages containing standards-based !DOCTYPE directives are displayed in IE11 Standards mode. 
            switch (browserVersion)
            {
                case 7:
                    mode = 7000; // Webpages containing standards-based !DOCTYPE directives are displayed in IE7 Standards mode. 
                    break;
                case 8:
                    mode = 8000; // Webpages containing standards-based !DOCTYPE directives are displayed in IE8 mode. 
                    break;
                case 9:
                    mode = 9000; // Internet Explorer 9. Webpages containing standards-based !DOCTYPE directives are displayed in IE9 mode.                    
                    break;
                case 10:
                    mode = 10000; // Internet Explorer 10.
                    break;
                case 11:
                    mode = 11000; // Internet Explorer 11
                    break;
            }
            return mode;
        }
    }
}
