/*
 * Builds and checks the input buffer for one scanned barcode. newInstance creates a ScannerBuffer
 * for a barcode type and fills Items with one ScannerBufferItem per DataType value, taking each
 * template from a per-type helper. In those templates quantity is always required and visible,
 * SSCC follows a server setting, and batch, serial and best-before follow server settings only
 * when the application is Logistik. For several types newInstance then asks
 * SetSerialValueToDefault whether to prefill the quantity with "1". ValidateBufferData later
 * checks that required fields have text, choosing which fields count from the picklist write mode
 * in Globals.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;

namespace Logistik
{
    /// <summary>
    /// Values collected for one scanned barcode, keyed by DataType, together with the barcode type
    /// and raw text.
    /// </summary>
    public class ScannerBuffer
    {
        

        /// <summary>
        /// Set by newInstance to the requested type. For EAN8 the items themselves carry EAN13.
        /// </summary>
        public BCType BCType { get; set; }
        /// <summary>
        /// Has one entry per DataType when built by newInstance, except for ARTICLENO, which leaves
        /// it empty.
        /// </summary>
        public Dictionary<DataType, ScannerBufferItem> Items { get; set; }

        /// <summary>
        /// Starts empty, and nothing in this class fills it.
        /// </summary>
        public string OriginalBarcode { get; set; }


        

        /// <summary>
        /// Reflects over the public properties of o's runtime type and returns name-to-value pairs.
        /// Indexers are skipped because GetValue with no index arguments cannot read them, and
        /// write-only properties fail the CanRead check. A null o is treated as System.Object,
        /// which has no public properties, so the result is empty. A getter that throws is not
        /// caught. Example: a ScannerBufferItem gives six entries: DataType, BCType, Value,
        /// Required, Visibility and HintValue.
        /// </summary>
        public static Dictionary<string, object> GetDictionary(object o)
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            Type type = o == null ? typeof(object) : o.GetType();
            PropertyInfo[] properties = type.GetProperties();
            for (int i = 0; i < properties.Length; i++)
            {
                if (properties[i].CanRead && properties[i].GetIndexParameters().Length == 0)
                {
                    dictionary.Add(properties[i].Name, properties[i].GetValue(o, null));
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Gives a usable empty buffer of type NONE, so BCType, Items and OriginalBarcode all start
        /// non-null.
        /// </summary>
        public ScannerBuffer()
        {
            BCType = BCType.NONE;
            Items = new Dictionary<DataType, ScannerBufferItem>();
            OriginalBarcode = string.Empty;
        }

        /// <summary>
        /// Each case fills Items for every DataType from the matching helper. The order matters
        /// because SetSerialValueToDefault reads the Required flags of items that must already be
        /// in the dictionary. Dictionary.Add throws on a repeated key, so Items must start empty,
        /// as it does on the fresh buffer created here.
        /// </summary>
        public static ScannerBuffer newInstance(BCType bcType, Defs.ApplicationName appName)
        {
            ScannerBuffer bufferModel = new ScannerBuffer();
            bufferModel.BCType = bcType;

            // BCType is already set, so the cases differ only in which template helper is used and
            // whether quantity is prefilled.
            switch (bcType)
            {
                // GS1, EAN_WEIGHT and EAN_PRICE skip the quantity prefill, so their quantity Value
                // stays empty.
                case BCType.GS1:
                    {
                        foreach (DataType dataType in Enum.GetValues(typeof(DataType)))
                        {
                            // Enum.GetValues yields each declared DataType, so every one of them
                            // gets an item.
                            bufferModel.Items.Add(dataType, GetGS1_SettingsItem(dataType, appName));
                        }
                    }
                    break;
                case BCType.EAN13:
                    {
                        foreach (DataType dataType in Enum.GetValues(typeof(DataType)))
                        {
                            bufferModel.Items.Add(dataType, GetEAN13_SettingsItem(dataType, appName));
                        }
                        // The result goes into the quantity item. Example: if only serial and
                        // quantity are required, the quantity Value becomes "1"; otherwise it
                        // stays empty.
                        bufferModel.Items[DataType.QUANTITY].Value = SetSerialValueToDefault(bufferModel);
                    }break;
                // EAN8 reuses the EAN13 templates, so its items carry BCType EAN13 while the
                // buffer keeps EAN8.
                case BCType.EAN8:
                    {
                        foreach (DataType dataType in Enum.GetValues(typeof(DataType)))
                        {
                            bufferModel.Items.Add(dataType, GetEAN13_SettingsItem(dataType, appName));
                        }
                        // Sets EAN8 on the buffer again; the helper stamped EAN13 on the items
                        // only, not on the buffer.
                        bufferModel.BCType = BCType.EAN8;
                        bufferModel.Items[DataType.QUANTITY].Value = SetSerialValueToDefault(bufferModel);
                    }break;
                case BCType.EAN_WEIGHT:
                    {
                        // Weight barcodes get their own template helper but no quantity prefill.
                        foreach (DataType dataType in Enum.GetValues(typeof(DataType)))
                        {
                            bufferModel.Items.Add(dataType, GetEAN_Weight_SettingsItem(dataType, appName));
                        }
                    }break;
                case BCType.EAN_PRICE:
                    {
                        foreach (DataType dataType in Enum.GetValues(typeof(DataType)))
                        {
                            // Price barcodes also skip the quantity prefill.
                            bufferModel.Items.Add(dataType, GetEAN_Price_SettingsItem(dataType, appName));
                        }
                    }break;
                // Uses the Code39 helper, whose items are stamped CODE39, and then prefills
                // quantity.
                case BCType.CODE39:
                    {
                        foreach (DataType dataType in Enum.GetValues(typeof(DataType)))
                        {
                            bufferModel.Items.Add(dataType, GetCode39_Price_SettingsItem(dataType, appName));
                        }
                        bufferModel.Items[DataType.QUANTITY].Value = SetSerialValueToDefault(bufferModel);
                    }break;
                // NONE still gets a full item set plus the quantity prefill.
                case BCType.NONE:
                    {
                        foreach (DataType dataType in Enum.GetValues(typeof(DataType)))
                        {
                            bufferModel.Items.Add(dataType, Get_BC_None_SettingsItem(dataType, appName));
                        }
                        // The prefill runs after the loop because it reads the Required flags just
                        // set.
                        bufferModel.Items[DataType.QUANTITY].Value = SetSerialValueToDefault(bufferModel);
                    }break;
                // ARTICLENO, and any type not listed here, leaves Items empty. On such a buffer
                // Items[DataType.QUANTITY] throws KeyNotFoundException, ValidateBufferData returns
                // true and SetSerialValueToDefault returns an empty string.
                case BCType.ARTICLENO:
                    break;
            }
            return bufferModel;
        }


        /// <summary>
        /// Item template for buffers of type NONE. Each case copies the key into DataType and sets
        /// Value to empty. For applications other than Logistik, the batch, serial and best-before
        /// items keep Required and Visibility at the bool default false, so ValidateBufferData does
        /// not demand them.
        /// </summary>
        private static ScannerBufferItem Get_BC_None_SettingsItem(DataType data, Defs.ApplicationName appName)
        {
            ScannerBufferItem scanBufferModel = new ScannerBufferItem();
            scanBufferModel.BCType = BCType.NONE;

            switch (data)
            {
                case DataType.BATCHNR:
                    {
                        scanBufferModel.DataType = DataType.BATCHNR;
                        // Only the Logistik application ties these flags to the server setting.
                        if (appName == Defs.ApplicationName.Logistik)
                        {
                            // Each flag gets its own call to the batch server setting.
                            scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsBatch();
                            scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsBatch();
                        }
                        
                        scanBufferModel.HintValue = string.Empty;
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
                case DataType.SERIALNR:
                    {
                        scanBufferModel.DataType = DataType.SERIALNR;
                        if (appName == Defs.ApplicationName.Logistik)
                        {
                            scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsSerial();
                            scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsSerial();
                        }

                        // The serial hint is "1" while Value stays empty. Only the quantity item
                        // may get "1" as a real value, through SetSerialValueToDefault.
                        scanBufferModel.HintValue = "1";
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
                case DataType.BESTBEFORE:
                    {
                        scanBufferModel.DataType = DataType.BESTBEFORE;
                        if (appName == Defs.ApplicationName.Logistik)
                        {
                            scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsBestBefore();
                            scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsBestBefore();
                        }
                        // The best-before hint is a year-month-day format pattern, not a date.
                        scanBufferModel.HintValue = "yyyy-MM-dd";
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
                case DataType.QUANTITY:
                    {
                        scanBufferModel.DataType = DataType.QUANTITY;
                        // Quantity is required and visible in every template and for every
                        // application, so ValidateBufferData demands it in both write modes.
                        scanBufferModel.Required = true;
                        scanBufferModel.Visibility = true;
                        scanBufferModel.HintValue = string.Empty;
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
                case DataType.SSCC:
                    {
                        scanBufferModel.DataType = DataType.SSCC;
                        // SSCC follows its server setting for every application, unlike the three
                        // fields above.
                        scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsSSCC();
                        scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsSSCC();
                        scanBufferModel.HintValue = string.Empty;
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
            }
            return scanBufferModel;
        }

        /// <summary>
        /// Same item templates as the NONE helper; only the BCType stamp differs, here CODE39.
        /// </summary>
        private static ScannerBufferItem GetCode39_Price_SettingsItem(DataType data, Defs.ApplicationName appName)
        {

            ScannerBufferItem scanBufferModel = new ScannerBufferItem();
            scanBufferModel.BCType = BCType.CODE39;

            switch (data)
            {
                case DataType.BATCHNR:
                    {
                        scanBufferModel.DataType = DataType.BATCHNR;
                        if (appName == Defs.ApplicationName.Logistik)
                        {
                            scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsBatch();
                            scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsBatch();
                        }
                        scanBufferModel.HintValue = string.Empty;
                        scanBufferModel.Value = string.Empty;

                    }
                    break;
                case DataType.SERIALNR:
                    {
                        scanBufferModel.DataType = DataType.SERIALNR;

                        if (appName == Defs.ApplicationName.Logistik)
                        {
                            // Serial flags follow the server serial setting, for Logistik only.
                            scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsSerial();
                            scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsSerial();
                        }

                        scanBufferModel.HintValue = "1";
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
                case DataType.BESTBEFORE:
                    {
                        scanBufferModel.DataType = DataType.BESTBEFORE;
                        if (appName == Defs.ApplicationName.Logistik)
                        {
                            scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsBestBefore();
                            scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsBestBefore();
                        }

                        scanBufferModel.HintValue = "yyyy-MM-dd";
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
                case DataType.QUANTITY:
                    {
                        scanBufferModel.DataType = DataType.QUANTITY;
                        // Quantity is fixed as required and visible here, as in the other helpers.
                        scanBufferModel.Required = true;
                        scanBufferModel.Visibility = true;
                        scanBufferModel.HintValue = string.Empty;
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
                case DataType.SSCC:
                    {
                        scanBufferModel.DataType = DataType.SSCC;
                        scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsSSCC();
                        scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsSSCC();
                        scanBufferModel.HintValue = string.Empty;
                        scanBufferModel.Value = string.Empty;

                    }
                    break;
            }
            return scanBufferModel;
        }

        /// <summary>
        /// Identical templates stamped EAN_PRICE. newInstance does not prefill quantity for this
        /// type.
        /// </summary>
        private static ScannerBufferItem GetEAN_Price_SettingsItem(DataType data, Defs.ApplicationName appName)
        {

            ScannerBufferItem scanBufferModel = new ScannerBufferItem();
            scanBufferModel.BCType = BCType.EAN_PRICE;

            switch (data)
            {
                case DataType.BATCHNR:
                    {
                        scanBufferModel.DataType = DataType.BATCHNR;
                        if (appName == Defs.ApplicationName.Logistik)
                        {
                            // Batch flags come from the server batch setting, for Logistik only.
                            scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsBatch();
                            scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsBatch();
                        }
                        scanBufferModel.HintValue = string.Empty;
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
                case DataType.SERIALNR:
                    {
                        scanBufferModel.DataType = DataType.SERIALNR;
                        if (appName == Defs.ApplicationName.Logistik)
                        {
                            scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsSerial();
                            scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsSerial();
                        }
                        scanBufferModel.HintValue = "1";
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
                case DataType.BESTBEFORE:
                    {
                        scanBufferModel.DataType = DataType.BESTBEFORE;
                        if (appName == Defs.ApplicationName.Logistik)
                        {
                            scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsBestBefore();
                            scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsBestBefore();
                        }
                        scanBufferModel.HintValue = "yyyy-MM-dd";
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
                case DataType.QUANTITY:
                    {
                        scanBufferModel.DataType = DataType.QUANTITY;
                        scanBufferModel.Required = true;
                        scanBufferModel.Visibility = true;
                        scanBufferModel.HintValue = string.Empty;
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
                case DataType.SSCC:
                    {
                        scanBufferModel.DataType = DataType.SSCC;
                        // SSCC again follows its server setting regardless of application.
                        scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsSSCC();
                        scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsSSCC();
                        scanBufferModel.HintValue = string.Empty;
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
            }
            return scanBufferModel;
        }
        /// <summary>
        /// Identical templates stamped EAN_WEIGHT. As with EAN_PRICE, the quantity Value stays
        /// empty after newInstance.
        /// </summary>
        private static ScannerBufferItem GetEAN_Weight_SettingsItem(DataType data, Defs.ApplicationName appName)
        {
            ScannerBufferItem scanBufferModel = new ScannerBufferItem();
            scanBufferModel.BCType = BCType.EAN_WEIGHT;

            switch (data)
            {
                case DataType.BATCHNR:
                    {
                        scanBufferModel.DataType = DataType.BATCHNR;

                        if (appName == Defs.ApplicationName.Logistik)
                        {
                            scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsBatch();
                            scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsBatch();
                        }

                        scanBufferModel.HintValue = string.Empty;
                        scanBufferModel.Value = string.Empty;

                    }
                    break;
                case DataType.SERIALNR:
                    {
                        scanBufferModel.DataType = DataType.SERIALNR;
                        if (appName == Defs.ApplicationName.Logistik)
                        {
                            scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsSerial();
                            scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsSerial();
                        }
                        // Serial hint "1", as in every helper.
                        scanBufferModel.HintValue = "1";
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
                case DataType.BESTBEFORE:
                    {
                        scanBufferModel.DataType = DataType.BESTBEFORE;
                        if (appName == Defs.ApplicationName.Logistik)
                        {
                            scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsBestBefore();
                            scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsBestBefore();
                        }
                        scanBufferModel.HintValue = "yyyy-MM-dd";
                        scanBufferModel.Value = string.Empty;

                    }
                    break;
                case DataType.QUANTITY:
                    {
                        scanBufferModel.DataType = DataType.QUANTITY;
                        // Fixed quantity flags, as in the other templates.
                        scanBufferModel.Required = true;
                        scanBufferModel.Visibility = true;
                        scanBufferModel.HintValue = string.Empty;
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
                case DataType.SSCC:
                    {
                        scanBufferModel.DataType = DataType.SSCC;
                        scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsSSCC();
                        scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsSSCC();
                        scanBufferModel.HintValue = string.Empty;
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
            }
            return scanBufferModel;
        }

        /// <summary>
        /// Identical templates stamped EAN13, also used for EAN8 buffers.
        /// </summary>
        private static ScannerBufferItem GetEAN13_SettingsItem(DataType data, Defs.ApplicationName appName)
        {

            ScannerBufferItem scanBufferModel = new ScannerBufferItem();
            scanBufferModel.BCType = BCType.EAN13;

            switch (data)
            {
                case DataType.BATCHNR:
                    {
                        scanBufferModel.DataType = DataType.BATCHNR;

                        if (appName == Defs.ApplicationName.Logistik)
                        {
                            scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsBatch();
                            scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsBatch();
                        }

                        scanBufferModel.HintValue = string.Empty;
                        scanBufferModel.Value = string.Empty;

                    }
                    break;
                case DataType.SERIALNR:
                    {
                        scanBufferModel.DataType = DataType.SERIALNR;

                        if (appName == Defs.ApplicationName.Logistik)
                        {
                            scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsSerial();
                            scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsSerial();
                        }
                        // EAN8 also comes through here, so these serial rules apply to EAN8 too.
                        scanBufferModel.HintValue = "1";
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
                case DataType.BESTBEFORE:
                    {
                        scanBufferModel.DataType = DataType.BESTBEFORE;

                        if (appName == Defs.ApplicationName.Logistik)
                        {
                            scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsBestBefore();
                            scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsBestBefore();
                        }
                        scanBufferModel.HintValue = "yyyy-MM-dd";
                        scanBufferModel.Value = string.Empty;

                    }
                    break;
                case DataType.QUANTITY:
                    {
                        scanBufferModel.DataType = DataType.QUANTITY;
                        scanBufferModel.Required = true;
                        scanBufferModel.Visibility = true;
                        scanBufferModel.HintValue = string.Empty;
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
                case DataType.SSCC:
                    {
                        scanBufferModel.DataType = DataType.SSCC;
                        // These SSCC flags apply to EAN13 and EAN8 buffers alike.
                        scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsSSCC();
                        scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsSSCC();
                        scanBufferModel.HintValue = string.Empty;
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
            }
            return scanBufferModel;
        }

        /// <summary>
        /// Identical templates stamped GS1. A DataType value matched by no case would give an item
        /// with only BCType set.
        /// </summary>
        private static ScannerBufferItem GetGS1_SettingsItem(DataType dataType, Defs.ApplicationName appName)
        {
            ScannerBufferItem scanBufferModel = new ScannerBufferItem();
            scanBufferModel.BCType = BCType.GS1;

            switch (dataType)
            {
                case DataType.BATCHNR:
                    {
                        scanBufferModel.DataType = DataType.BATCHNR;
                        if (appName == Defs.ApplicationName.Logistik)
                        {
                            // GS1 batch flags follow the server batch setting, for Logistik only.
                            scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsBatch();
                            scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsBatch();
                        }
                        scanBufferModel.HintValue = string.Empty;
                        scanBufferModel.Value = string.Empty;

                    }
                    break;
                case DataType.SERIALNR:
                    {
                        scanBufferModel.DataType = DataType.SERIALNR;

                        if (appName == Defs.ApplicationName.Logistik)
                        {
                            scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsSerial();
                            scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsSerial();
                        }
                        scanBufferModel.HintValue = "1";
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
                case DataType.BESTBEFORE:
                    {
                        scanBufferModel.DataType = DataType.BESTBEFORE;

                        if (appName == Defs.ApplicationName.Logistik)
                        {
                            scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsBestBefore();
                            scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsBestBefore();
                        }
                        scanBufferModel.HintValue = "yyyy-MM-dd";
                        scanBufferModel.Value = string.Empty;

                    }
                    break;
                case DataType.QUANTITY:
                    {
                        scanBufferModel.DataType = DataType.QUANTITY;
                        // Quantity stays required for GS1, yet newInstance leaves its Value empty
                        // for this type.
                        scanBufferModel.Required = true;
                        scanBufferModel.Visibility = true;
                        scanBufferModel.HintValue = string.Empty;
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
                case DataType.SSCC:
                    {
                        scanBufferModel.DataType = DataType.SSCC;
                        scanBufferModel.Required = Logistik.Helpers.OrderHelper.getServerSettingsSSCC();
                        scanBufferModel.Visibility = Logistik.Helpers.OrderHelper.getServerSettingsSSCC();
                        scanBufferModel.HintValue = string.Empty;
                        scanBufferModel.Value = string.Empty;
                    }
                    break;
            }
            return scanBufferModel;
        }


        /// <summary>
        /// Sätter serienummer till 1 om sista inmatningsbara fältet är Serienummer
        /// </summary>
        public static string SetSerialValueToDefault(ScannerBuffer buffer)
        {
            // Collects the required items, removes quantity, and returns "1" only when exactly one
            // required field remains and it is the serial number. Every other case, including no
            // required items at all, returns an empty string. Example: required {QUANTITY,
            // SERIALNR} leaves {SERIALNR}, count 1, result "1". Required {QUANTITY, SERIALNR,
            // BATCHNR} leaves two, so the result is empty.
            var items = buffer.Items;

            List<ScannerBufferItem> bfi = new List<ScannerBufferItem>();
            foreach (var item in items.Values)
            {
                if (item.Required)
                {
                    bfi.Add(item);
                }
            }

            if (bfi.Any())
            {
                // Quantity is required in every template, so it is removed before counting what
                // else must be entered.
                bfi.RemoveAll(x => x.DataType == DataType.QUANTITY);


                // Without braces the else belongs to the inner if. A count other than 1 skips both
                // branches and falls through to the final return.
                if (bfi.Count == 1)
                    if (bfi.FirstOrDefault().DataType == DataType.SERIALNR)
                    {
                        return "1";
                    }
                    else
                    {
                        return string.Empty;
                    }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns false if any counted item has a null or empty Value. Which items count depends
        /// on the global picklist write mode. A mode other than the two handled here returns true
        /// without checking anything.
        /// </summary>
        public static bool ValidateBufferData(ScannerBuffer buffer)
        {
            var items = buffer.Items;

            bool validated = true;

            List<ScannerBufferItem> requiredBufferItems = new List<ScannerBufferItem>();

            //INFO: Write to Order rows
            if (Globals.Instance.PicklistSettingsWriteOrderRowMode == Defs.PickListSettingsWritMode.WriteToOrderRows)
            {
                // Order-row mode: every required item must have text. Example: a required serial
                // with an empty Value gives false even when quantity is filled.
                foreach (var item in items)
                {
                    if (item.Value.Required) //Required
                    {
                        requiredBufferItems.Add(item.Value);
                    }
                }

                foreach (var item in requiredBufferItems)
                {
                    // IsNullOrEmpty also treats a null Value as missing, though the templates
                    // start with an empty string.
                    if (string.IsNullOrEmpty(item.Value))
                    {
                        validated = false;
                    }
                }
            }
            //Writing of data to Kolli rows
            else if (Globals.Instance.PicklistSettingsWriteOrderRowMode ==
                     Defs.PickListSettingsWritMode.WriteToKolliRows)
            {
                // Kolli-row mode: only SSCC and quantity are checked, and only if required. A
                // required but empty batch, serial or best-before item still passes. Example:
                // batch required and empty, SSCC "123", quantity "5" gives true.
                foreach (var item in items)
                {
                    if (item.Value.Required)
                    {
                            if (item.Key == DataType.SSCC || item.Key == DataType.QUANTITY)
                            {
                                requiredBufferItems.Add(item.Value);
                            }
                    }
                }

                foreach (var item in requiredBufferItems)
                {
                    if (string.IsNullOrEmpty(item.Value))
                    {
                        // The loop goes on after a failure; the result does not change, because
                        // validated is never set back to true.
                        validated = false;
                    }
                }
            }
            // True when every counted item has text, or when nothing was counted.
            return validated;
        }
    }
}
