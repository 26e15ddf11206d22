/*
 * Reads a file's raw bytes and returns them Base64-encoded, or null if reading fails. The bytes
 * are not decoded, so the file need not be an image.
 */
using System;
using System.IO;


namespace App.Tools
{
   class ImageHelper
    {
        /// <summary>  
        /// 图片转换为Base64编码  
        /// </summary>  
        /// <param name="fileFullName">图片文件路径</param>  
        /// <returns></returns>  
        public static string ImageToBase64(string fileFullName)
        {
            try
            {
                byte[] arr = File.ReadAllBytes(fileFullName);
                return Convert.ToBase64String(arr);
            }
            catch (Exception)
            {
                return null;
            }
        }

    }
}
