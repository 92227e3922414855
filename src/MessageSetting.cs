/*
 * One registered message: the INI section and key it is looked up under, and the built-in text
 * used when message.ini does not have it.
 */
namespace calrivex.OpenSTAGE.Common
{
    /// <summary>
    /// メッセージ設定クラス
    /// </summary>
    public class MessageSetting
    {
        private string _section;
        private string _key;
        private string _defaltMsg;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="section">セクション</param>
        /// <param name="key">キー</param>
        /// <param name="defaultMessage">デフォルトメッセージ</param>
        public MessageSetting(string section, string key, string defaultMessage)
        {
            _section = section;
            _key = key;
            _defaltMsg = defaultMessage;
        }

        /// <summary>
        /// セクション
        /// </summary>
        public string Section
        {
            get { return _section; }
        }

        /// <summary>
        /// キー
        /// </summary>
        public string Key
        {
            get { return _key; }
        }

        /// <summary>
        /// デフォルトメッセージ
        /// </summary>
        public string DefaltMsg
        {
            get { return _defaltMsg; }
        }
    }
}
