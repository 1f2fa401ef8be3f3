using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Com.Cipherlab.Barcode;
using IntermecHoneywellLib;
using BarcodeFormat = ZXing.BarcodeFormat;
using ZXing.Mobile;

namespace Logistik.Barcode
{
    /// <summary>
    /// Base of the scanning screens. It finds the device's scanner from the manufacturer: the
    /// CipherLab RS30 reader service, the Intermec/Honeywell reader (CN51 and others), or on other
    /// devices the camera, started from a scan button. The screen in front holds the hardware
    /// reader (taken in OnResume, given back in OnPause), and each read is raised as OnBarcode on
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

        private ReaderManager cipherLabReader;
        private BarcodeReader intermecReader;
        private MobileBarcodeScanner cameraScanner;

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
        /// Connects to the CipherLab reader service. A second call keeps the first connection.
        /// </summary>
        public void InitCLRS30(Activity activity)
        {
            if (cipherLabReader != null)
                return;
            cipherLabReader = ReaderManager.InitInstance(activity);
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
            intermecReader = new BarcodeReader(this);
            intermecReader.BarcodeRead += (s, e) => RaiseBarcode(e.BarcodeData, e.Symbology);
            if (IsResumed)
                TakeScanner();
        }

        /// <summary>
        /// A scan button: fires the hardware reader, or opens the camera where there is none.
        /// </summary>
        public void StartScannersOnButtonClick()
        {
            if (intermecReader != null)
                intermecReader.SoftwareTrigger(true);
            else if (cipherLabReader != null)
                cipherLabReader.SoftScanTrigger();
            else
            {
                if (cameraScanner == null)
                    cameraScanner = new MobileBarcodeScanner();
                // Not awaited: the screen stays usable while the camera waits for a code.
                cameraScanner.Scan().ContinueWith(t =>
                {
                    if (t.Result != null)
                        RunOnUiThread(() => RaiseBarcode(t.Result.Text, CameraSymbology(t.Result.BarcodeFormat)));
                });
            }
        }

        public void StopScannerAfterButtonClick()
        {
            if (intermecReader != null)
                intermecReader.SoftwareTrigger(false);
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
                intermecReader.Release();
            if (cipherLabReader != null)
            {
                cipherLabReader.DataReceived -= CipherLabReader_DataReceived;
                cipherLabReader.SetActive(false);
            }
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            if (intermecReader != null)
                intermecReader.Close();
            if (cameraScanner != null)
                cameraScanner.Cancel();
            base.OnDestroy();
        }

        private void TakeScanner()
        {
            if (intermecReader != null)
                intermecReader.Claim();
            if (cipherLabReader != null)
            {
                cipherLabReader.DataReceived -= CipherLabReader_DataReceived;
                cipherLabReader.DataReceived += CipherLabReader_DataReceived;
                cipherLabReader.SetActive(true);
            }
        }

        private void CipherLabReader_DataReceived(object sender, ReaderDataEventArgs e)
        {
            RaiseBarcode(e.Data, e.CodeType);
        }

        private void RaiseBarcode(string data, string symbology)
        {
            OnBarcode?.Invoke(this, new BarcodeEventArgs { Barcode = data, Symbology = symbology ?? string.Empty });
        }

        /// <summary>
        /// The camera's formats under the symbology names the screens compare (Defs); others none.
        /// </summary>
        private static string CameraSymbology(BarcodeFormat format)
        {
            switch (format)
            {
                case BarcodeFormat.EAN_13: return "EAN13";
                case BarcodeFormat.EAN_8: return "EAN8";
                case BarcodeFormat.CODE_128: return "128";
                case BarcodeFormat.CODE_39: return "Code_39";
                case BarcodeFormat.ITF: return "Interleaved_2/5";
                case BarcodeFormat.DATA_MATRIX: return "Datamatrix";
                case BarcodeFormat.QR_CODE: return "QRCode";
                default: return string.Empty;
            }
        }
    }
}
