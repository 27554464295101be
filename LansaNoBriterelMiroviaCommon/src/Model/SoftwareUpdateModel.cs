/*
 * Asks an update server for the newest version of an application, identified by part number, and
 * turns the XML reply into a VersionCheckData. GetLatestVersionData drives the flow. SendRequest
 * builds a form-encoded POST body with MakePostData, sends it to the URL from AppSettings and
 * reads the whole reply as text. ParseVersionCheckResponse then copies recognised child elements
 * of the root into the result. Request failures surface as BriterelException, while XML parse
 * errors reach the caller unwrapped.
 */
using System;
using System.Threading;
using System.IO;
using System.Web;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using LansaNo.Briterel.MiroviaCommon.Util;

namespace LansaNo.Briterel.MiroviaCommon.Model
{
    /// <summary>
    /// アプリケーションの自動更新サーバアクセスクラス
    /// </summary>
    public class SoftwareUpdateModel
    {
        /// <summary>
        /// アプリケーションの最新バージョン情報を取得する
        /// </summary>
        /// <param name="partNumber">型番</param>
        /// <returns>バージョンチェック情報</returns>
        public VersionCheckData GetLatestVersionData(string partNumber)
        {
            //自動更新サーバにバージョンチェックリクエストを送る
            String response = SendRequest(partNumber);

            //バージョンチェック情報の取得
            VersionCheckData versionInfo = ParseVersionCheckResponse(response);
            // The reply does not supply the part number, so it is copied from the request onto the
            // result.
            versionInfo.PartNumber = partNumber;

            return versionInfo;
        }

        /// <summary>
        /// 自動更新サーバにバージョンチェックリクエストを送る
        /// </summary>
        /// <param name="partNumber">型番</param>
        /// <returns>バージョンチェック応答データ</returns>
        private string SendRequest(string partNumber)
        {
            try
            {
                //文字コードはUTF-8
                Encoding encoding = Encoding.GetEncoding(VersionCheckConstants.Encoding);
                // The same encoding is used both to URL-encode the part number and to decode the
                // reply.
                byte[] data = this.MakePostData(encoding, partNumber);

                //アクセス先URL
                string url = AppSettings.VersionCheckUrl;
                WebRequest request = WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // ContentLength must equal the number of bytes written to the request stream
                // below.
                request.ContentLength = data.Length;
                // The timeout is in milliseconds. If it expires, the exception is thrown inside
                // the try and becomes a BriterelException.
                request.Timeout = AppSettings.VersionCheckRequestTimeoutMsec;
                using (Stream requestStream = request.GetRequestStream())
                {
                    requestStream.Write(data, 0, data.Length);
                    requestStream.Close();
                }

                //内容読み取り用ストリームを開いて内容をチェック
                string content;
                WebResponse response = request.GetResponse();
                using (Stream responseStream = response.GetResponseStream())
                {
                    StreamReader reader = new StreamReader(responseStream, encoding);
                    content = reader.ReadToEnd();
                    reader.Close();
                }
                return content;
            }
            catch (Exception ex)
            {
                // Every exception raised while building, sending or reading the request is
                // reported with the HttpRequestTimeout code, not only timeouts, and the cause is
                // kept as the inner exception.
                throw new BriterelException(BriterelErrorCode.HttpRequestTimeout, "", ex);
            }
        }

        /// <summary>
        /// バージョンチェックリクエストのPOSTデータを作成する
        /// </summary>
        /// <param name="encoding">文字コード</param>
        /// <param name="partnum">型番</param>
        /// <returns>POSTデータ</returns>
        private byte[] MakePostData(Encoding encoding, string partnum)
        {
            // UrlEncode percent-escapes the part number's bytes in the given encoding, leaving
            // only ASCII characters, so the ASCII conversion below loses nothing. For example, "A
            // B" becomes "A+B".
            string encodedPartnum = HttpUtility.UrlEncode(partnum, encoding);
            string parameter = VersionCheckConstants.RequestParamNamePartnum + "=" + encodedPartnum;
            byte[] data = Encoding.ASCII.GetBytes(parameter);
            return data;
        }


        /// <summary>
        /// バージョンチェック応答のXMLを解析し、
        /// バージョンチェック情報を取得する 
        /// </summary>
        /// <param name="target">バージョンチェック応答XML文字列</param>
        /// <returns>バージョンチェック情報</returns>
        private VersionCheckData ParseVersionCheckResponse(string target)
        {
            //戻り値宣言
            VersionCheckData version = new VersionCheckData();

            //xml解析
            XmlDocument doc = new XmlDocument();
            // With no resolver, the parser does not fetch external DTDs or entities that the reply
            // refers to.
            doc.XmlResolver = null;
            // Malformed text makes LoadXml throw XmlException. This call lies outside
            // SendRequest's try, so the exception is not wrapped.
            doc.LoadXml(target);
            XmlElement root = doc.DocumentElement;

            // Only direct children of the root are read. A field whose element is absent stays as
            // the new VersionCheckData set it.
            if (root.HasChildNodes)
            {
                // If an element name repeats, the later element wins, because each match
                // overwrites the field.
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.Name == VersionCheckConstants.ResponseParamNameResult)
                    {
                        version.Result = node.InnerText;
                    }
                    if (node.Name == VersionCheckConstants.ResponseParamNameVersionCode)
                    {
                        version.VersionCode = node.InnerText;
                    }
                    if (node.Name == VersionCheckConstants.ResponseParamNameVersionName)
                    {
                        version.VersionName = node.InnerText;
                    }
                    if (node.Name == VersionCheckConstants.ResponseParamNameUrl)
                    {
                        version.Url = node.InnerText;
                    }
                    if (node.Name == VersionCheckConstants.ResponseParamNameUpdateTime)
                    {
                        version.UpdateTime = node.InnerText;
                    }
                    if (node.Name == VersionCheckConstants.ResponseParamNameResponseCode)
                    {
                        version.ResponseCode = node.InnerText;
                    }
                }
            }

            return version;
        }
    }
}
