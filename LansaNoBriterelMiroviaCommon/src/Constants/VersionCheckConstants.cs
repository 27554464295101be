/*
 * Names the parameters of a version check web API: the part number and version sent in the
 * request, and the result, version code, version name, URL, update time and response code read
 * from the reply. It also names the text encoding to use.
 */
using System.Text;

namespace LansaNo.Briterel.MiroviaCommon.Constants
{
    /// <summary>
    /// Inside this class the name Encoding means the string constant below, not
    /// System.Text.Encoding, so code added here must write the full type name to reach the encoding
    /// class.
    /// </summary>
    public class VersionCheckConstants
    {
        /// <summary>
        /// Unicode、Shift-JIS形式設定用
        /// </summary>
        public const string Encoding = "UTF-8";

        /// <summary>
        /// Web-APIのパラメータ定義
        /// 品番
        /// </summary>
        public const string RequestParamNamePartnum = "partnum";

        /// <summary>
        /// Web-APIのパラメータ定義
        /// 送信してバージョン情報
        /// </summary>
        public const string RequestParamNameVersion = "version";

        /// <summary>
        /// Web-APIのパラメータ定義
        /// 実行結果
        /// </summary>
        public const string ResponseParamNameResult = "result";

        /// <summary>
        /// Web-APIのパラメータ定義
        /// サーバーのバージョン
        /// </summary>
        public const string ResponseParamNameVersionCode = "versioncode";

        /// <summary>
        /// Web-APIのパラメータ定義
        /// バージョン詳細
        /// </summary>
        public const string ResponseParamNameVersionName = "versionname";

        /// <summary>
        /// Web-APIのパラメータ定義
        /// URL
        /// </summary>
        public const string ResponseParamNameUrl = "url";

        /// <summary>
        /// Web-APIのパラメータ定義
        /// 更新日
        /// </summary>
        public const string ResponseParamNameUpdateTime = "updatetime";
        /// <summary>
        /// Web-APIのパラメータ定義
        /// レスポンスコード
        /// </summary>
        public const string ResponseParamNameResponseCode = "rescode";
    }
}
