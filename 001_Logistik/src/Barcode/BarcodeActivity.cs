using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using CipherLab;
using IntermecHoneywellLib;
using ZXing.Mobile;

namespace Logistik.Barcode
{
    /// <summary>
    /// Base of the scanning screens. It finds the device's scanner from the manufacturer: the
    /// CipherLab RS30 reader, the Intermec/Honeywell reader (CN51 and others), or on other
    /// devices the camera, started from a scan button. The screen in front has the hardware
    /// reader enabled (in OnResume, disabled in OnPause), and each read is raised as OnBarcode on
    /// the UI thread.
    /// </summary>
    public class BarcodeActivity : FragmentActivity
    {
        public delegate void OnBarcodeHandler(object sender, BarcodeEventArgs e);

        public event OnBarcodeHandler OnBarcode;

        public string deviceName;
        public string deviceManufacturer;

        /// <summary>
        /// Build.Manufacturer values, upper case, that pick the scanner library.
        /// </summary>
        public List<string> ManufacturorCLRS30 = new List<string> { "CIPHERLAB" };
        public List<string> CN51Manufacturors = new List<string> { "INTERMEC", "HONEYWELL" };

        private CipherLabReader cipherLabReader;
        private IntermecReader intermecReader;
        private CameraScanner cameraScanner;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            deviceManufacturer = Build.Manufacturer ?? string.Empty;

            if (ManufacturorCLRS30.Contains(deviceManufacturer.ToUpper()))
            {
                InitCLRS30(this);
            }
            else if (CN51Manufacturors.Contains(deviceManufacturer.ToUpper()))
            {
                InitIntermec();
            }
        }

        /// <summary>
        /// Opens the CipherLab reader. A second call keeps the first reader.
        /// </summary>
        public void InitCLRS30(Activity activity)
        {
            if (cipherLabReader != null)
                return;
            cipherLabReader = new CipherLabReader();
            cipherLabReader.CodeRead += RaiseBarcode;
            if (IsResumed)
                TakeScanner();
        }

        /// <summary>
        /// Opens the Intermec/Honeywell reader. A second call keeps the first reader.
        /// </summary>
        public void InitIntermec()
        {
            if (intermecReader != null)
                return;
            intermecReader = new IntermecReader();
            intermecReader.CodeRead += RaiseBarcode;
            if (IsResumed)
                TakeScanner();
        }

        /// <summary>
        /// A scan button: opens the camera where there is no hardware reader (a hardware read
        /// needs no button here: the enabled reader raises it).
        /// </summary>
        public void StartScannersOnButtonClick()
        {
            if (intermecReader == null && cipherLabReader == null)
            {
                if (cameraScanner == null)
                    cameraScanner = new CameraScanner();
                // Not awaited: the screen stays usable while the camera waits for a code.
                cameraScanner.ReadAsync().ContinueWith(t =>
                {
                    if (t.Result.Code != null)
                        RunOnUiThread(() => RaiseBarcode(t.Result.Code, t.Result.Symbology));
                });
            }
        }

        /// <summary>
        /// Called after a read; the readers here stop by themselves, so there is nothing to stop.
        /// </summary>
        public void StopScannerAfterButtonClick()
        {
        }

        private bool IsResumed { get; set; }

        protected override void OnResume()
        {
            base.OnResume();
            IsResumed = true;
            TakeScanner();
        }

        protected override void OnPause()
        {
            IsResumed = false;
            if (intermecReader != null)
                intermecReader.Disable();
            if (cipherLabReader != null)
                cipherLabReader.Disable();
            if (cameraScanner != null)
                cameraScanner.Cancel();
            base.OnPause();
        }

        private void TakeScanner()
        {
            if (intermecReader != null)
                intermecReader.Enable();
            if (cipherLabReader != null)
                cipherLabReader.Enable();
        }

        private void RaiseBarcode(string data, string symbology)
        {
            OnBarcode?.Invoke(this, new BarcodeEventArgs { Barcode = data, Symbology = symbology ?? string.Empty });
        }
    }
}
