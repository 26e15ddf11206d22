/*
 * Static string and time helpers: splitting and cutting text, replacing the first match literally
 * or by regex, converting between DateTime and Unix seconds, stripping illegal file-name
 * characters, and escaping quotes for SQL text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace App.Tools
{
    class StrHelper
    {
        public static List<string> SplitTxt(String text, string spt)
        {
            String[] kws = text.Split(new string[] { spt }, System.StringSplitOptions.None);

            List<string> lst = new List<string>(kws);
            // List.Remove drops only the first empty entry, so "a\n\nb\n" split on "\n" gives a,
            // "", b, "" and returns a, b, "".
            lst.Remove("");
            return lst;
        }

        /// <summary>
        /// 替换字符串
        /// </summary>
        /// <param name="str">原字符串</param>
        /// <param name="rstr">替换字符串</param>
        /// <param name="cstr">被替换字符串</param>
        /// <returns></returns>
        public static string replaceOnce(string str, string rstr, string cstr)
        {
            //防止子字符串重复，在两边添加标识
            str = "=)=)=)=)=)=)" + str + "=)=)=)=)=)=)";
            // Empty pieces stay: they stand between adjacent occurrences, which the rebuild keeps.
            List<string> pieces = new List<string>(str.Split(new string[] { cstr }, System.StringSplitOptions.None));
            string newart = "";
            // Piece 0 precedes the first cstr, so the first gap gets rstr and later gaps get cstr
            // back. For example, "a-b-c" with cstr "-" and rstr "+" gives "a+b-c"; with no match
            // the text is unchanged.
            for (int i = 0; i < pieces.Count; i++)
            {
                if (i == 0)
                    newart = pieces[i];
                else if (i == 1)
                    newart += rstr + pieces[i];
                else
                    newart += cstr + pieces[i];
            }
            // Strips the padding, along with any copy of the marker already in the input.
            newart = newart.Replace("=)=)=)=)=)=)", "");
            return newart;

        }
        public static string replaceOnceReg(string str, string rstr, string cstr)
        {
            // Here rstr is the regex pattern and cstr the replacement, the reverse of replaceOnce;
            // a count of 1 replaces only the first match.
            Regex reg = new Regex(rstr);
            return reg.Replace(str, cstr, 1);
        }
        public static string getSubString(string strSource, string strIndexOf, string strLastOf)
        {
            string sReturn = string.Empty;
            int iIndex = strSource.IndexOf(strIndexOf);
            if (iIndex > -1)
            {
                string strTemp = strSource.Substring(iIndex + strIndexOf.Length);
                if (!string.IsNullOrEmpty(strTemp))
                {
                    // The end is sought only after the start, so ("<a>x</a>", "<a>", "</a>") gives
                    // "x"; a missing start or end gives an empty string.
                    int iLast = strTemp.IndexOf(strLastOf);
                    if (iLast > -1)
                        sReturn = strTemp.Substring(0, iLast);
                }
            }
            return sReturn;
        }
        public static long getUnixtime()
        {
            long curTime;
            System.DateTime date = System.DateTime.Now;
            date = date.ToUniversalTime();//我们需要世界标准时间的秒数。
            // 621355968000000000 is the tick count at 1970-01-01 UTC, and a second is 10,000,000
            // ticks; integer division drops the fractional second.
            curTime = (date.Ticks - 621355968000000000) / 10000000;
            return curTime;
        }
        /// <summary>
        /// 字符串时间转Unixtime
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static long timetoUnixtime(string time)
        {
            long curTime;
            // Parse uses the current culture and throws FormatException on unreadable text; a time
            // with unspecified kind is taken as local.
            System.DateTime date = System.DateTime.Parse(time);

            date = date.ToUniversalTime();//我们需要世界标准时间的秒数。
          
            curTime = (date.Ticks - 621355968000000000) / 10000000;
            return curTime;
        }
        public static System.DateTime unixtimeTodatetime(long unixTimeStamp)
        {
            // Starts from the epoch shifted to local time, so the result is a local time.
            System.DateTime dtDateTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            dtDateTime = dtDateTime.AddSeconds(unixTimeStamp);
            return dtDateTime;

        }
        public static string safefilename(string illegal)
        {

            string invalidChars = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());//去掉文件名和路径中的非法字符

            foreach (char r in invalidChars)
            {
                illegal = illegal.Replace(r.ToString(), "");
            }

            return illegal;
        }

        /// <summary>
        /// SQL字符串转义单引号
        /// </summary>
        public static string sqlEscape(string value)
        {
            // Doubling a single quote lets a SQL string literal hold one; null passes through
            // unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
