/*
 * Reads and writes application settings as string key/value pairs through SystemDatabaseModel, and
 * applies defaults when a key is absent or its text cannot be parsed. Keys for a single device are
 * built by joining fixed text with the device serial number. Image positions are stored as
 * "Left,Top,Right,Bottom" text. Each position setter also writes a companion "_V3_20" marker key,
 * which the getters check to decide whether one stored edge is kept or reset to 0. IsFirstLaunch
 * writes while it reads, so its answer changes after the first call.
 */
using System;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using System.IO;
namespace LansaNo.Briterel.MiroviaCommon.Model.Settings
{
    public static class CommonSettings
    {
        /// <summary>
        /// 画像一時ファイル保存先
        /// </summary>
        public static string ImageSaveDirPath
        {
            // A missing or empty stored value falls back to a fixed subfolder of the user's
            // Documents folder, so assigning an empty string brings that default back on the next
            // read.
            get
            {
                string key = "ImageSaveDirPath";
                string value = SystemDatabaseModel.Instance.GetCommonSettingsValue(key);
                if (!string.IsNullOrEmpty(value))
                {
                    return value;
                }

                value = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                value = Path.Combine(value, "DNFコネクター画像一時保存先");
                return value;
            }
            set
            {
                string key = "ImageSaveDirPath";
                SystemDatabaseModel.Instance.SetCommonSettingsValue(key, value);
            }
        }

        /// <summary>
        /// Returns true only when the stored front position parses as four comma-separated
        /// integers. Missing text gives false, and so do fewer than four parts or non-numeric
        /// parts, which end in the catch. The marker key is not checked here.
        /// </summary>
        public static bool IsImagePositionInitialized(string serialNumber)
        {
            string key = serialNumber + "_FrontImagePosition";
            string value = SystemDatabaseModel.Instance.GetCommonSettingsValue(key);
            Padding result = new Padding();
            if (!string.IsNullOrEmpty(value))
            {
                try
                {
                    string[] values = value.Split(',');
                    result.Left = int.Parse(values[0]);
                    result.Top = int.Parse(values[1]);
                    result.Right = int.Parse(values[2]);
                    result.Bottom = int.Parse(values[3]);
                    return true;
                }
                catch
                {
                    // Do nothing.
                }
            }
            return false;
        }

        public static Padding GetFrontImagePosition(string serialNumber)
        {
            string key = serialNumber + "_FrontImagePosition";
            string value = SystemDatabaseModel.Instance.GetCommonSettingsValue(key);
            Padding result = new Padding();
            if (!string.IsNullOrEmpty(value))
            {
                try
                {
                    string[] values = value.Split(',');
                    result.Left = int.Parse(values[0]);
                    result.Top = int.Parse(values[1]);
                    result.Right = int.Parse(values[2]);
                    result.Bottom = int.Parse(values[3]);

                    // When the marker key is absent, Top is reset to 0. For example, stored text
                    // "71,12,71,89" with no marker reads as Left 71, Top 0, Right 71, Bottom 89.
                    // Only null counts as absent, so any stored marker text keeps Top.
                    key = serialNumber + "_FrontImagePosition_V3_20";
                    value = SystemDatabaseModel.Instance.GetCommonSettingsValue(key);
                    if (value == null)
                    {
                        result.Top = 0;
                    }
                    return result;
                }
                catch
                {
                    // Do nothing.
                }
            }

            // Defaults used when nothing is stored or the stored text does not parse.
            result.Left = 71;
            result.Right = 71;
            result.Top = 0;
            result.Bottom = 89;

            return result;
        }

        public static void SetFrontImagePosition(string serialNumber, Padding padding)
        {
            string key = serialNumber + "_FrontImagePosition";
            // Example: Padding(10, 20, 30, 40) is stored as "10,20,30,40".
            string value = padding.Left + "," + padding.Top + "," + padding.Right + "," + padding.Bottom;
            SystemDatabaseModel.Instance.SetCommonSettingsValue(key, value);

            // Writes the marker that tells GetFrontImagePosition to keep the stored Top value.
            key = serialNumber + "_FrontImagePosition_V3_20";
            value = true.ToString();
            SystemDatabaseModel.Instance.SetCommonSettingsValue(key, value);
        }

        public static Padding GetBackImagePosition(string serialNumber)
        {
            string key = serialNumber + "_BackImagePosition";
            string value = SystemDatabaseModel.Instance.GetCommonSettingsValue(key);

            Padding result = new Padding();
            if (!string.IsNullOrEmpty(value))
            {
                try
                {
                    string[] values = value.Split(',');
                    result.Left = int.Parse(values[0]);
                    result.Top = int.Parse(values[1]);
                    result.Right = int.Parse(values[2]);
                    result.Bottom = int.Parse(values[3]);

                    // Works like the front case, except that the edge reset to 0 when the marker
                    // is absent is Bottom.
                    key = serialNumber + "_BackImagePosition_V3_20";
                    value = SystemDatabaseModel.Instance.GetCommonSettingsValue(key);
                    if (value == null)
                    {
                        result.Bottom = 0;
                    }
                    return result;
                }
                catch
                {
                    // Do nothing.
                }
            }

            // Defaults for the back image; unlike the front defaults, Top is non-zero and Bottom
            // is 0.
            result.Left = 71;
            result.Right = 71;
            result.Top = 54;
            result.Bottom = 0;

            return result;
        }

        public static void SetBackImagePosition(string serialNumber, Padding padding)
        {
            string key = serialNumber + "_BackImagePosition";
            string value = padding.Left + "," + padding.Top + "," + padding.Right + "," + padding.Bottom;
            SystemDatabaseModel.Instance.SetCommonSettingsValue(key, value);

            // Writes the marker that lets GetBackImagePosition keep the stored Bottom value.
            key = serialNumber + "_BackImagePosition_V3_20";
            value = true.ToString();
            SystemDatabaseModel.Instance.SetCommonSettingsValue(key, value);
        }
        public static bool IsFirstScan(string serialNumber)
        {
            string key = "IsFirstScan_" + serialNumber;
            string value = SystemDatabaseModel.Instance.GetCommonSettingsValue(key);
            // Any non-empty stored value, not only "false", means the first scan is over.
            if (string.IsNullOrEmpty(value))
            {
                // 初回
                return true;
            }

            return false;
        }

        public static void SetIsFirstScanFalse(string serialNumber)
        {
            // 非初回へ変更
            string key = "IsFirstScan_" + serialNumber;
            // From now on IsFirstScan returns false for this serial number.
            SystemDatabaseModel.Instance.SetCommonSettingsValue(key, "false");
        }

        public static bool IsAdjustWhiteBand(string serialNumber)
        {
            string key = "IsAdjustWhiteBand_" + serialNumber;
            string value = SystemDatabaseModel.Instance.GetCommonSettingsValue(key);
            // Missing or unparsable text reads as false. bool.TryParse accepts "True" and "False"
            // in any letter case, which matches what the setter writes through ToString.
            if (string.IsNullOrEmpty(value) || bool.TryParse(value, out bool result) == false)
            {
                return false;
            }

            return result;
        }

        public static void SetIsAdjustWhiteBand(string serialNumber, bool value)
        {
            string key = "IsAdjustWhiteBand_" + serialNumber;
            SystemDatabaseModel.Instance.SetCommonSettingsValue(key, value.ToString());
        }

        internal static bool IsFirstLaunch(string p)
        {
            string key = "IsFirstLaunch_" + p;
            string value = SystemDatabaseModel.Instance.GetCommonSettingsValue(key);
            // Reading has a side effect: the first call stores "False", so only that call returns
            // true for a given key.
            if (string.IsNullOrEmpty(value))
            {
                // 初回
                SystemDatabaseModel.Instance.SetCommonSettingsValue(key, false.ToString());
                return true;
            }

            return false;
        }

        public static bool IsShowCaracalNotify
        {
            get
            {
                string key = "IsShowCaracalNotify";
                string value = SystemDatabaseModel.Instance.GetCommonSettingsValue(key);
                // Defaults to true when nothing is stored or the text is not a valid boolean.
                if (!string.IsNullOrEmpty(value) && bool.TryParse(value, out bool result))
                {
                    return result;
                }

                return true;
            }
            set
            {
                string key = "IsShowCaracalNotify";
                SystemDatabaseModel.Instance.SetCommonSettingsValue(key, value.ToString());
            }
        }
    }
}
