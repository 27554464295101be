/*
 * Builds the paths of the application's local files and of received scan images. Every path hangs
 * off SystemDatabaseFolderPath, which is recomputed from the user profile on each read, so the
 * database, the logs and the image folder always sit together. An image file name is built from a
 * serial number, a date string and a front or back suffix. The DateString methods strip those
 * parts off again to recover the date string.
 */
using System;
using System.IO;

namespace LansaNo.Briterel.MiroviaCommon.Constants
{
    public static class FileNameConstants
    {
        /// <summary>
        /// Built from the user profile folder plus AppData and Roaming, then two fixed subfolders.
        /// This property does not create the folder; SystemDatabaseModel.Initialize creates it when
        /// it is missing.
        /// </summary>
        public static string SystemDatabaseFolderPath
        {
            get
            {
                // ローミングプロファイル内
                string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                folderPath = Path.Combine(folderPath, "AppData");
                folderPath = Path.Combine(folderPath, "Roaming");
                folderPath = Path.Combine(folderPath, "LANSANO");
                folderPath = Path.Combine(folderPath, "DNFconnector");
                return folderPath;
            }
        }

        public static string SystemDatabaseFilePath
        {
            get
            {
                string folderPath = SystemDatabaseFolderPath;
                folderPath = Path.Combine(folderPath, "system.db");
                return folderPath;
            }
        }

        public static string ApplicationLogFilePath
        {
            get
            {
                string folderPath = SystemDatabaseFolderPath;
                folderPath = Path.Combine(folderPath, "system.log");
                return folderPath;
            }
        }

        public static string DaemonLogFilePath
        {
            get
            {
                string folderPath = SystemDatabaseFolderPath;
                folderPath = Path.Combine(folderPath, "daemon.log");
                return folderPath;
            }
        }

        public static string ReceiveImageFolderPath
        {
            get
            {
                string folderPath = SystemDatabaseFolderPath;
                folderPath = Path.Combine(folderPath, "受信画像");
                return folderPath;
            }
        }

        /// <summary>
        /// Formats the date as yyyyMMdd_HHmmss and hands it to the string overload, so the file
        /// name holds an underscore inside the date part as well as the one after the serial
        /// number.
        /// </summary>
        public static string CreateReceiveFrontImageFilePath(string serialNumber, DateTime date, string directoryPath)
        {
            return CreateReceiveFrontImageFilePath(serialNumber, date.ToString("yyyyMMdd_HHmmss"), directoryPath);
        }

        public static string CreateReceiveFrontImageFilePath(string serialNumber, string dateString, string directoryPath)
        {
            string fileName = string.Format("{0}_{1}_front.jpg", serialNumber, dateString);
            // A null or empty directoryPath falls back to ReceiveImageFolderPath. For serial S1
            // and date string D, the result ends in S1_D_front.jpg.
            string filePath = string.IsNullOrEmpty(directoryPath) ? ReceiveImageFolderPath : directoryPath;
            filePath = Path.Combine(filePath, fileName);
            return filePath;
        }

        public static string CreateReceiveBackImageFilePath(string serialNumber, DateTime date, string directoryPath)
        {
            return CreateReceiveBackImageFilePath(serialNumber, date.ToString("yyyyMMdd_HHmmss"), directoryPath);
        }

        public static string CreateReceiveBackImageFilePath(string serialNumber, string dateString, string directoryPath)
        {
            string fileName = string.Format("{0}_{1}_back.jpg", serialNumber, dateString);
            string filePath = string.IsNullOrEmpty(directoryPath) ? ReceiveImageFolderPath : directoryPath;
            filePath = Path.Combine(filePath, fileName);
            return filePath;
        }

        public static string DateStringFromReceiveFrontImageFilePath(string filePath, string serialNumber)
        {
            return DateStringFromReceiveImageFilePath(filePath, serialNumber, "_front.jpg");
        }

        public static string DateStringFromReceiveBackImageFilePath(string filePath, string serialNumber)
        {
            return DateStringFromReceiveImageFilePath(filePath, serialNumber, "_back.jpg");
        }

        /// <summary>
        /// Undoes the naming above: it keeps only the file name, removes the suffix, then removes
        /// serialNumber plus an underscore. For a path ending in S1_D_front.jpg with serial S1,
        /// this gives D. Replace removes every occurrence, not just the ends. A null serialNumber
        /// becomes a lone underscore, which strips every underscore, including the one inside a
        /// formatted date. A name that the Create methods did not build comes back only partly
        /// stripped.
        /// </summary>
        private static string DateStringFromReceiveImageFilePath(string filePath, string serialNumber, string suffix)
        {
            filePath = Path.GetFileName(filePath);
            filePath = filePath.Replace(suffix, string.Empty);
            filePath = filePath.Replace(serialNumber + "_", string.Empty);
            return filePath;
        }
    }
}
