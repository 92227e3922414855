/*
 * Stand-in for the maker's INI text library (calrivex.TextHelper), which is not to be had here.
 * Only the members that calrivex.OpenSTAGE.Common calls: ReadIniFile loads the key=value pairs of
 * the listed sections of an INI file, GetText returns a loaded text or the given default.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace calrivex.TextHelper
{
    /// <summary>
    /// INIファイルのテキストを保持するクラス
    /// </summary>
    public class TextHelper
    {
        /// <summary>
        /// 読み込んだテキスト（セクション → キー → テキスト）
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> m_Texts =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// INIファイルから指定したセクションのテキストを読み込む
        /// </summary>
        /// <param name="path">INIファイルのパス（存在しなければ例外）</param>
        /// <param name="sections">読み込むセクション</param>
        public static void ReadIniFile(string path, string[] sections)
        {
            List<string> wanted = new List<string>(sections);
            Dictionary<string, string> current = null;

            // BOMがなければShift_JISとして読む
            using (StreamReader sr = new StreamReader(path, Encoding.GetEncoding("shift_jis"), true))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length == 0 || line.StartsWith(";"))
                    {
                        continue;
                    }
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        string section = line.Substring(1, line.Length - 2).Trim();
                        current = null;
                        if (wanted.Exists(s => string.Equals(s, section, StringComparison.OrdinalIgnoreCase)))
                        {
                            if (!m_Texts.TryGetValue(section, out current))
                            {
                                current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                                m_Texts.Add(section, current);
                            }
                        }
                        continue;
                    }
                    int pos = line.IndexOf('=');
                    if (current != null && pos > 0)
                    {
                        current[line.Substring(0, pos).Trim()] = line.Substring(pos + 1).Trim();
                    }
                }
            }
        }

        /// <summary>
        /// 読み込んだテキストを取得する
        /// </summary>
        /// <param name="section">セクション</param>
        /// <param name="key">キー</param>
        /// <param name="defaultText">読み込まれていないときのテキスト</param>
        /// <returns>テキスト</returns>
        public static string GetText(string section, string key, string defaultText)
        {
            Dictionary<string, string> texts;
            string text;
            if (m_Texts.TryGetValue(section, out texts) && texts.TryGetValue(key, out text))
            {
                return text;
            }
            return defaultText;
        }
    }
}
