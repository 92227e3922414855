/*
 * Static helpers that parse a float with the invariant culture and reset the attributes of a file,
 * or of a whole directory tree, to Normal, reporting failures through a bool return and an error
 * message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Globalization;

namespace calrivex.OpenSTAGE.Common
{
    /// <summary>
    /// プレゼンテーション統合ソフト共通クラス
    /// </summary>
    public class Functions
    {
        /// <summary>
        /// 文字列数値をfloat型にパースする
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static float ParseFloat(string src)
        {
            float fRet = 0.0f;


            // Null or empty input returns 0 instead of throwing.
            if (string.IsNullOrEmpty(src)) { return fRet; }

            // Because the invariant culture is used, "2.5" gives 2.5f. Other malformed text throws
            // FormatException to the caller.
            fRet = float.Parse(src, System.Globalization.CultureInfo.InvariantCulture);
            return fRet;
        }

        /// <summary>
        /// ファイルの属性を常に編集可能にする
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool SetFileAttributesNORMAL(string filePath, ref string errMsg)
        {
            errMsg = string.Empty;

            try
            {
                // An empty path or a file that does not exist returns false with errMsg left
                // empty, so an empty message alone does not mean success.
                if (string.IsNullOrEmpty(filePath)) { return false; }

                if (!File.Exists(filePath)) { return false; }

                // All attributes are replaced by Normal, which clears read-only, hidden, system
                // and archive alike.
                File.SetAttributes(filePath, FileAttributes.Normal);

                return true;
            }
            catch (Exception exp)
            {
                errMsg = exp.Message;
                return false;
            }
        }

        /// <summary>
        /// ディレクトリ属性を常に編集可能にする
        /// </summary>
        /// <param name="dirPath"></param>
        /// <returns></returns>
        public static bool SetDirAttributesNORMAL(string dirPath, ref string errMsg)
        {
            errMsg = string.Empty;

            try
            {
                if (string.IsNullOrEmpty(dirPath)) { return false; }
                if (!Directory.Exists(dirPath)) { return false; }

                DirectoryInfo di = new DirectoryInfo(dirPath);
                // The directory itself is reset first, then its files, then each subdirectory
                // recursively.
                di.Attributes = FileAttributes.Normal;

                // ディレクトリのファイルを処理
                string[] files = Directory.GetFiles(dirPath);
                foreach (string file in files)
                {
                    // The first file or subdirectory that fails throws its message to the catch
                    // below, which stops the walk and returns false. Items already reset stay
                    // reset.
                    if (!Functions.SetFileAttributesNORMAL(file, ref errMsg))
                    {
                        throw new Exception(errMsg);
                    }
                }
                // ディレクトリのディレクトリを処理
                string[] dirs = Directory.GetDirectories(dirPath);
                for (int idir = 0; idir < dirs.Length; idir++)
                {
                    if (!Functions.SetDirAttributesNORMAL(dirs[idir], ref errMsg))
                    {
                        throw new Exception(errMsg);
                    }
                }

                return true;
            }
            catch (Exception exp)
            {
                errMsg = exp.Message;
                return false;
            }
        }

    }
}
