/*
 * Converts between DateTime and the many text forms the program accepts. TryParse tries each
 * pattern in AcceptFormats in array order and stops at the first exact match. ToDate builds on it
 * by clamping the result to the CommonConstants range and mapping failure to DateTime.MinValue.
 * ChangeFormat chains ToDate and ToString to re-render a date string. The default output pattern
 * "yyyyMMdd HHmmss" is also the first pattern tried on input, so NowString and one-argument
 * ToString output parse back with TryParse.
 */
using System;
using LansaNo.Briterel.MiroviaCommon.Constants;

namespace LansaNo.Briterel.MiroviaCommon.Util
{
	/// <summary>日付関係とか、変換、フォーマットとかの機能</summary>
	public static class DateUtil
	{
		/// <summary>日付のフォーマットとして認める文字列のリスト。※先頭が優先</summary>
		public static readonly string[] AcceptFormats = new string[]{"yyyyMMdd HHmmss",	// 20201031 010101
                                                                        "yyyy/M/d H:m:s",	// 2020/10/31 1:1:1

                                                                        "yyyyMMdd_HHmmss",	// 20201031_010101

                                                                        "yyyy年M月d日　H：m：s",	// 2020年10月31日　1時1分1秒
                                                                        "y年M月d日　H：m：s",		// 20年10月31日　1時1分1秒
                                                                        "yyyy年M月d日　H:m:s",		// 2020年10月31日　1時1分1秒
                                                                        "y年M月d日　H:m:s",			// 20年10月31日　1時1分1秒
                                                                        "yyyy年M月d日 H：m：s",		// 2020年10月31日 1時1分1秒
                                                                        "y年M月d日 H：m：s",		// 20年10月31日 1時1分1秒
                                                                        "yyyy年M月d日 H:m:s",		// 2020年10月31日 1時1分1秒
                                                                        "y年M月d日 H:m:s",			// 20年10月31日 1時1分1秒

                                                                        "yyyy/M/d　H：m：s",		// 2020/10/31　1時1分1秒
                                                                        "y/M/d　H：m：s",			// 20/10/31　1時1分1秒
                                                                        "yyyy/M/d　H:m:s",			// 2020/10/31　1時1分1秒
                                                                        "y/M/d　H:m:s",				// 20/10/31　1時1分1秒
                                                                        "yyyy/M/d H：m：s",			// 2020/10/31 1時1分1秒
                                                                        "y/M/d H：m：s",			// 20/10/31 1時1分1秒
                                                                        "yyyy/M/d H:m:s",			// 2020/10/31 1時1分1秒
                                                                        "y/M/d H:m:s",				// 20/10/31 1時1分1秒

                                                                        "yyyy-M-d　H：m：s",		// 2020-10-31　1時1分1秒
                                                                        "y-M-d　H：m：s",			// 20-10-31　1時1分1秒
                                                                        "yyyy-M-d　H:m:s",			// 2020-10-31　1時1分1秒
                                                                        "y-M-d　H:m:s",				// 20-10-31　1時1分1秒
                                                                        "yyyy-M-d H：m：s",			// 2020-10-31 1時1分1秒
                                                                        "y-M-d H：m：s",			// 20-10-31 1時1分1秒
                                                                        "yyyy-M-d H:m:s",			// 2020-10-31 1時1分1秒
                                                                        "y-M-d H:m:s",				// 20-10-31 1時1分1秒

                                                                        "yyyyMMdd　HHmmss",	// 20201031 010101
                                                                        "yyMMdd　HHmmss",	// 201031 010101
                                                                        "yyMMdd HHmmss",	// 201031 010101

                                                                        "yyyy年M月d日",	// 2020年10月31日
                                                                        "y年M月d日",	// 20年10月31日
                                                                        "yyyy/M/d",		// 2020/10/31
                                                                        "y/M/d",		// 20/10/31
                                                                        "yyyy-M-d",		// 2020-10-31
                                                                        "y-M-d",		// 20-10-31
                                                                        "yyyyMMdd",		// 20201031
                                                                        "yyMMdd",		// 201031

                                                                        "M月d日　H：m：s",	// 10月31日　1時1分1秒
                                                                        "M月d日　H:m:s",	// 10月31日　1時1分1秒
                                                                        "M月d日 H：m：s",	// 10月31日 1時1分1秒
                                                                        "M月d日 H:m:s",		// 10月31日 1時1分1秒
                                                                        "M/d　H：m：s",		// 10/31　1時1分1秒
                                                                        "M/d　H:m:s",		// 10/31　1時1分1秒
                                                                        "M/d H：m：s",		// 10/31 1時1分1秒
                                                                        "M/d H:m:s",		// 10/31 1時1分1秒
                                                                        "M-d　H：m：s",		// 10-31　1時1分1秒
                                                                        "M-d　H:m:s",		// 10-31　1時1分1秒
                                                                        "M-d H：m：s",		// 10-31 1時1分1秒
                                                                        "M-d H:m:s",		// 10-31 1時1分1秒
                                                                        "MMdd　HHmmss",		// 1031 010101
                                                                        "MMdd HHmmss",		// 1031 010101

                                                                        "M月d日",		// 10月31日
                                                                        "M/d",			// 10/31
                                                                        "M-d",			// 10-31
                                                                        "MMdd"};		// 1031

		/// <summary>文字列から DateTime に変換する</summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static bool TryParse(string value, out DateTime dateTime)
		{
			// Pre-set so the out value is defined even if AcceptFormats is empty and the loop
			// never runs.
			dateTime = DateTime.MinValue;
			// Order matters because patterns overlap: for "20201031", "yyyyMMdd" is tried before
			// "yyMMdd" and wins, giving 2020-10-31. Patterns without a time part yield midnight.
			foreach (string format in AcceptFormats)
			{
				// A null provider means the current culture's rules apply. The style flags allow
				// surrounding whitespace, so " 2020/10/31 " matches "yyyy/M/d". Inner spacing must
				// still match exactly, which is why half-width and full-width space and colon
				// variants are each listed. On failure TryParseExact sets dateTime to
				// DateTime.MinValue.
				if (DateTime.TryParseExact(value, format,
				 null, System.Globalization.DateTimeStyles.AllowLeadingWhite | System.Globalization.DateTimeStyles.AllowTrailingWhite, out dateTime) == true)
				{
					return true;
				}
			}
			// Reached when no pattern matches, including for null or empty input; dateTime then
			// holds MinValue from the last failed attempt.
			return false;
		}

		/// <summary>文字列で現在の日付時刻を表す</summary>
		/// <remarks>CSV出力用</remarks>
		public static string NowString
		{
			get
			{
				// Local time in "yyyyMMdd HHmmss" form; for example, 2020-10-31 01:01:01 becomes
				// "20201031 010101".
				return ToString(DateTime.Now);
			}
		}

		/// <summary>DBで使う日付を文字列にする</summary>
		/// <param name="dateTime"></param>
		/// <returns></returns>
		/// <remarks>形式は yyyyMMdd HHmmss</remarks>
		public static string ToString(DateTime dateTime)
		{
			// This is the first pattern in AcceptFormats, so the output parses back through
			// TryParse on the first attempt.
			return ToString(dateTime, "yyyyMMdd HHmmss");
		}

		/// <summary>DateTime型から文字列型への変換</summary>
		/// <param name="dateTime"></param>
		/// <param name="format"></param>
		public static string ToString(DateTime dateTime, string format)
		{
			// Formatted with the current culture, which decides what custom separators such as '/'
			// and ':' render as.
			return dateTime.ToString(format);
		}

		/// <summary>文字列型からDateTime型への変換</summary>
		/// <param name="dateTimeString"></param>
		/// <remarks>不正な文字列 は DateTime.MinValue を返す</remarks>
		public static System.DateTime ToDate(string dateTimeString)
		{
			DateTime result;
			// Parsed values inside the range pass through unchanged. Values outside it are clamped
			// rather than rejected, so a parsed date is never reported as a failure here.
			if (TryParse(dateTimeString, out result) == true)
			{
				// 最小値に満たないなら最小値
				if (result < CommonConstants.MinDate)
				{
					return CommonConstants.MinDate;
				}
				// 最大値を超えるなら最大値
				if (result > CommonConstants.MaxDate)
				{
					return CommonConstants.MaxDate;
				}

				return result;
			}
			else
			{
				// Failure is signalled only by DateTime.MinValue; ChangeFormat tests for exactly
				// this value.
				return DateTime.MinValue;
			}
		}

		/// <summary>　dateString の形式を format に変更します。<para />失敗した場合は blank を返す</summary>
		public static string ChangeFormat(string dateString, string format)
		{
			// Null or empty input returns empty without attempting a parse.
			if (string.IsNullOrEmpty(dateString))
			{
				return string.Empty;
			}
			DateTime newDateTime = ToDate(dateString);
			// MinValue is ToDate's failure signal, so an unparseable string gives an empty result
			// rather than an exception. For example, ("2020/10/31", "yyyyMMdd") yields "20201031",
			// while ("abc", "yyyyMMdd") yields empty.
			if (newDateTime == DateTime.MinValue)
			{
				return string.Empty;
			}
			else
			{
				return ToString(newDateTime, format);
			}
		}
	}
}
