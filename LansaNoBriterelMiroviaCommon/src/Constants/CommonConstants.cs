/*
 * Collects application-wide limits and formats. These cover the database date format and a display
 * date format, caps on how many name cards, lists, bookmarks, boxes, own cards and history entries
 * may be saved, and maximum lengths for each card field. They also cover the valid date range, and
 * the text and colors used to show marks and placeholder images.
 */
using System;
using System.Drawing;

namespace LansaNo.Briterel.MiroviaCommon.Constants
{
    public static class CommonConstants
    {
        /// <summary>
        /// トランザクションID
        /// </summary>
        public const int TransactionId = -1;

        /// <summary>
        /// データベース用の日付のフォーマット
        /// </summary>
        public const string DbDateFormat = "yyyy/MM/dd HH:mm:ss";

        public const string ApplicationName = "PITREC on PC 2";

        /// <summary>
        /// Display format with full-width year, month and day characters, a full-width space and
        /// full-width colons. DbDateFormat instead uses ASCII separators with zero-padded fields,
        /// so it stays sortable as text.
        /// </summary>
        public const string DateFormat = "yyyy年MM月dd日　HH：mm：ss";

        public const int PasswordMinLength = 4;

        public const int NameCardSaveMaxCount = 9999;

        public const int MyListSaveMaxCount = 120;

        public const int BookmarkSaveMaxCount = 120;

        public const int BoxSaveMaxCount = 120;

        public const int MyCardSaveMaxCount = 6;

        public const int OperationsHistoryMaxCount = 90;

        /// <summary>
        /// Maximum lengths of the name card text fields. Most are 48; the longer limits are memo
        /// 400, address 200, URL 100 and mail 255.
        /// </summary>
        public const int CompanyNameLength = 48;
        public const int CompanyNameKanaLength = 48;
        public const int NameLength = 48;
        public const int NameKanaLength = 48;
        public const int MyListLength = 48;
        public const int BookmarkLength = 48;
        public const int MemoLength = 400;
        public const int DepartmentLength = 48;
        public const int TitleLength = 48;
        public const int PostalCodeLength = 20;
        public const int AddressLength = 200;
        public const int PhoneLength = 20;
        public const int FaxLength = 20;
        public const int UrlLength = 100;
        public const int MailLength = 255;
        public const int BoxNameLength = 48;

        /// <summary>
        /// Same range as CaracalIFConstants.MinSystemTime and MaxSystemTime; static readonly
        /// because DateTime values cannot be const.
        /// </summary>
        public static readonly DateTime MinDate = new DateTime(1975, 1, 1, 0, 0, 0);
        public static readonly DateTime MaxDate = new DateTime(2037, 12, 31, 23, 59, 59);

        public const int BaseYear = 1900;

        /// <summary>
        /// OnMark and OffMark are the stored integer states. Each mark below has an On and an Off
        /// display string, and the star shows nothing when off.
        /// </summary>
        public const int OnMark = 1;
        public const int OffMark = 0;
        public const string StarMarkOnString = "★";
        public const string StarMarkOffString = "";
        public const string WarehouseMarkOnString = "倉庫";
        public const string WarehouseMarkOffString = "活用";
        public const string BackImageMarkOnString = "有り";
        public const string BackImageMarkOffString = "無し";

        /// <summary>
        /// Fixed colors for placeholder images, each using a single primary channel at reduced
        /// intensity.
        /// </summary>
        public static readonly Color DummyImageBackgroundRed = Color.FromArgb(231, 0, 0);
        public static readonly Color DummyImageBackgroundGreen = Color.FromArgb(0, 191, 0);
        public static readonly Color DummyImageBackgroundBlue = Color.FromArgb(0, 0, 191);
    }
}
