/*
 * Removes from a file name every character the platform reports as invalid; for example, on
 * Windows "a:b?.txt" becomes "ab.txt".
 */
using System;
using System.Text;

namespace App.Tools
{
    class FileHelper
    {
        //删除文件名中的非法字符,
        public static string GetSafefilename(string strFileName)
        {
            StringBuilder strNewFileName = new StringBuilder(strFileName);
            foreach (char Invalidfilechar in System.IO.Path.GetInvalidFileNameChars())
                strNewFileName.Replace(Invalidfilechar.ToString(), string.Empty);
            return strNewFileName.ToString();
        }
    }
}
