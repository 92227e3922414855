/*
 * Keeps the presentation module's settings in memory and moves them to and from an XML file
 * through XmlSerializer and the nested openstage_prese class. The constructor sets a default start
 * folder and then calls readXML. readXML deserializes the file, checks each value and keeps the
 * current field whenever a value is absent or fails to parse. updateXML works the other way: it
 * first deserializes the existing file so that elements it does not assign keep their stored
 * values, then overwrites the sheet lists, positions and settings from the fields and rewrites the
 * whole file. Both methods clear the file's read-only attribute before opening it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
namespace calrivex.OpenSTAGE.Common
{
    /// <summary>
    /// プレゼン用アプリケーション設定クラス
    /// </summary>
    public class AdapterInfo_prese : AdapterInfo
    {
        #region const

        /// <summary>
        /// These are the XML element names used by openstage_prese. Renaming one changes the file
        /// format, and a file written with the old name then loads the initializer default for that
        /// element.
        /// </summary>
        private const string XML_ELE_HIGHQUALITY = "highquality";
        private const string XML_ELE_BASEZOOM = "basezoom";
        private const string XML_ELE_MINSIZE = "minsize";
        private const string XML_ELE_HANDLESIZE = "handlesize";
        private const string XML_ELE_WINDOW = "window";
        private const string XML_ELE_OFFSET = "offset";
        private const string XML_ELE_TRACING = "tracing";
        private const string XML_ELE_WATCHERPATH = "watcherpath";
        private const string XML_ELE_HOVERINTERVAL = "hoverinterval";
        private const string XML_ELE_OPENINTERVAL = "openinterval";
        private const string XML_ELE_OPENDIRECTORY = "opendirectory";


        /// <summary>
        /// このモジュール番号
        /// </summary>
        public const string APP_NO = "2";

        /// <summary>
        /// アプリ設定ファイルファイル名
        /// </summary>
        public const string APPSETTINGS_FNAME = "AppSettings_Prese.xml";
        #endregion

        #region receiver

        /// <summary>
        /// The defaults below stay in effect when the file cannot be read or a value fails to
        /// parse, because readXML only overwrites a field after a successful parse and check.
        /// </summary>
        private int _quality = 0;
        private float _basezoom = 1.0f;
        /// <summary>
        /// Only values above 5 are accepted from the file, so a stored "3" leaves this at 20.
        /// </summary>
        private int _minsize = 20;
        private int _handlesize = 8;

        private int _mainformtype = 0;
        /// <summary>
        /// readXML fills this from loadShowType, and updateXML writes it to the window element as
        /// left, top, width and height strings.
        /// </summary>
        private Rectangle _mainformbounds = new Rectangle();
        private int _offsetX = 0;
        private int _offsetY = 0;

        /// <summary>
        /// TracingSheet hands out this list itself, not a copy, so whatever callers add there is
        /// what updateXML writes as tracing elements.
        /// </summary>
        protected List<string> _tracingSheet = new List<string>();

        /// <summary>
        /// readXML replaces this only with a non-empty stored value.
        /// </summary>
        private string _watcherpath = string.Empty;

        private int _hoverInterval = 2;

        private int _openInterval = 3;

        /// <summary>
        /// This is null until the constructor sets the Personal-folder default. readXML replaces it
        /// only with a stored directory that still exists.
        /// </summary>
        private string _openDirectory;

        #endregion

        #region プロパティ

        /// <summary>
        /// 高精細フラグ
        /// </summary>
        public int Quality
        {
            set { _quality = value; }
            get { return _quality; }
        }
        /// <summary>
        /// 縮尺値
        /// </summary>
        public float Basezoom
        {
            get { return _basezoom; }
        }
        /// <summary>
        /// 最小表示サイズ
        /// </summary>
        public int Minsize
        {
            get { return _minsize; }
        }
        /// <summary>
        /// ハンドルサイズ
        /// </summary>
        public int Handlesize
        {
            get { return _handlesize; }
        }

        /// <summary>
        /// メインフォーム表示形式
        /// </summary>
        public int Mainformtype
        {
            set { _mainformtype = value; }
            get { return _mainformtype; }
        }
        /// <summary>
        /// メインフォーム位置(XYSize)
        /// </summary>
        public Rectangle Mainformbounds
        {
            get { return _mainformbounds; }
        }

        /// <summary>
        /// ボタン機能変更左右オフセット値X
        /// </summary>
        public int OffsetX
        {
            get { return _offsetX; }
        }

        /// <summary>
        /// ボタン機能変更上下オフセット値Y
        /// </summary>
        public int OffsetY
        {
            get { return _offsetY; }
        }

        /// <summary>
        /// Tracing用シート一覧
        /// </summary>
        public List<string> TracingSheet
        {
            get { return this._tracingSheet; }
        }

        /// <summary>
        /// ファイル監視先ディレクトリ名
        /// </summary>
        public string Watcherpath
        {
            get { return _watcherpath; }
        }

        /// <summary>
        /// ホバーインターバル
        /// </summary>
        public int HoverInterval
        {
            get
            {
                return _hoverInterval;
            }
        }

        /// <summary>
        /// 開閉インターバル
        /// </summary>
        public int OpenInterval
        {
            get
            {
                return _openInterval;
            }
        }

        /// <summary>
        /// ファイルブラウザーの初期表示ディレクトリ
        /// </summary>
        public string OpenDirectory
        {
            get
            {
                return _openDirectory;
            }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AdapterInfo_prese(Point defaultLocation, string filePath)
            : base(defaultLocation, filePath)
        {
            // readXML catches and logs its own failures, so this catch mainly covers building the
            // default folder path. The object stays usable with its field defaults either way.
            try
            {
                // The default start folder is the user's Personal folder plus
                // CommonProperties.APPNAME. It must be set before readXML runs, because readXML
                // overrides it only with an existing stored directory.
                this._openDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                this._openDirectory = Path.Combine(this._openDirectory, CommonProperties.APPNAME);
                this.readXML();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("AdapterInfo_prese : " + ex.Message);
            }
        }

        /// <summary>
        /// ウィンドウ配置情報更新
        /// </summary>
        /// <param name="mainFormBounds"></param>
        /// <param name="openDirectory"></param>
        /// <param name="ct"></param>
        public void updateXML(Rectangle mainFormBounds, string openDirectory, FormType.ControlType ct)
        {
            // The bounds and folder are stored first so that the save below writes them. The bool
            // result of that save is not returned from this overload.
            this._mainformbounds = mainFormBounds;
            this._openDirectory = openDirectory;
            this.updateXML(ct);
        }

        /// <summary>
        /// 設定情報をXMLファイルに更新する
        /// </summary>
        public override bool updateXML(FormType.ControlType ct)
        {
            // This stays false on every early return and in the catch. It becomes true only after
            // the file has been rewritten.
            bool bRet = false;

            try
            {
                // チェック
                if (string.IsNullOrEmpty(this._filePath)) { return false; }
                // This method never creates the settings file, so a save without an existing file
                // returns false.
                if (!File.Exists(this._filePath)) { return false; }

                // 設定ファイルを更新可能にする
                if (File.Exists(this._filePath))
                {
                    // Only the read-only flag is removed and the other attributes are kept. The
                    // FileMode.Create open below needs write access to the file.
                    File.SetAttributes(this._filePath, File.GetAttributes(this._filePath) & ~FileAttributes.ReadOnly);
                }

                XmlSerializer xs = new XmlSerializer(typeof(openstage_prese));
                openstage_prese app = null;
                // The current file is loaded first so that elements this method does not assign,
                // such as those declared on openstage_application, are written back unchanged.
                using (FileStream sReader = new FileStream(this._filePath, FileMode.Open))
                {
                    app = (openstage_prese)xs.Deserialize(sReader);
                }

                if (app == null) { return false; }

                // シート設定を一旦 クリア
                List<AdapterInfo.SheetAddress> sheets = new List<AdapterInfo.SheetAddress>();
                // プロジェクター用シート設定
                foreach (string s in this._projectorSheet)
                {
                    // Each sheet string becomes one SheetAddress with only m_PageAddress set. An
                    // empty list yields an empty array, so no elements of that kind are written.
                    AdapterInfo.SheetAddress sa = new AdapterInfo.SheetAddress();
                    sa.m_PageAddress = s;
                    sheets.Add(sa);
                }
                app.m_ProjectorSettings = sheets.ToArray();
                // 書画カメラ用シート設定
                sheets = new List<AdapterInfo.SheetAddress>();
                foreach (string s in this._docCameraSheet)
                {
                    AdapterInfo.SheetAddress sa = new AdapterInfo.SheetAddress();
                    sa.m_PageAddress = s;
                    sheets.Add(sa);
                }
                app.m_DocCameraSettings = sheets.ToArray();

                // Tracing用シート設定
                sheets = new List<AdapterInfo.SheetAddress>();
                foreach (string s in this._tracingSheet)
                {
                    AdapterInfo.SheetAddress sa = new AdapterInfo.SheetAddress();
                    sa.m_PageAddress = s;
                    sheets.Add(sa);
                }
                app.m_TracingSettings = sheets.ToArray();

                // フォーム位置を更新
                app.m_vpos = new AdapterInfo.PositionInfo();
                // Both form locations are written as new PositionInfo objects built from the
                // base-class fields.
                app.m_vpos.setPositionInfo(this._formVLocation);
                app.m_hpos = new AdapterInfo.PositionInfo();
                app.m_hpos.setPositionInfo(this._formHLocation);
                // プレゼン時の縮小最適化フォーム不透明状態にする
                this._btnFtypeChange = ct;
                // The control type passed in is stored on the base before getBtnFType reads it, so
                // these two steps must stay in this order.
                app.m_btnFTypeChange = this.getBtnFType();
                // Numbers are written as strings through ToString. readXML parses them back and
                // checks them there. The zoom is written with InvariantCulture, as readXML reads it.
                app.m_Quality = this._quality.ToString();
                app.m_Basezoom = this._basezoom.ToString(System.Globalization.CultureInfo.InvariantCulture);
                app.m_Minsize = this._minsize.ToString();
                app.m_Handlesize = this._handlesize.ToString();
                app.m_MainFormType = new AdapterInfo.Showtype();
                app.m_MainFormType.WType = this._mainformtype.ToString();
                app.m_MainFormType.WLeft = this._mainformbounds.X.ToString();
                app.m_MainFormType.WTop = this._mainformbounds.Y.ToString();
                app.m_MainFormType.WWidth = this._mainformbounds.Width.ToString();
                app.m_MainFormType.WHeight = this._mainformbounds.Height.ToString();
                app.m_OffSet = new AdapterInfo.PositionInfo();
                // The offsets are written as one point through PositionInfo, which is the element
                // readXML later reads PosX and PosY from.
                app.m_OffSet.setPositionInfo(new Point(_offsetX, _offsetY));

                app.m_WatcherPath = this._watcherpath;
                app.m_HoverInterval = this._hoverInterval.ToString();
                app.m_OpenInterval = this._openInterval.ToString();
                app.m_OpenDirectory = this._openDirectory;

                // FileMode.Create truncates the file, so the whole document is replaced by the
                // serialized object.
                using (FileStream sWriter = new FileStream(this._filePath, FileMode.Create))
                {
                    xs.Serialize(sWriter, app);
                }

                bRet = true;
            }
            catch (Exception e)
            {
                // On any exception, the message and the file path are logged and false is
                // returned.
                MessageProperties.writeLog(MessageProperties.LOG_NAME_PRESE,
                    MessageProperties.GetMessage(MessageProperties.MSG_KEYERR_APPSETTINGUPDATEERR) + " [ "+ _filePath + " ] " + e.Message);
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// 設定情報をXMLファイルから取得する
        /// </summary>
        public override void readXML()
        {
            try
            {
                // Only the read-only flag is cleared here. If the file does not exist, the
                // FileStream below throws, the catch logs it, and all fields keep their current
                // values.
                if (File.Exists(this._filePath))
                {
                    File.SetAttributes(this._filePath, File.GetAttributes(this._filePath) & ~FileAttributes.ReadOnly);
                }

                // ローカルの変数にコピー
                int wval = 0;
                float fval = 0.0f;

                XmlSerializer xs = new XmlSerializer(typeof(openstage_prese));
                openstage_prese app;
                using (FileStream sReader = new FileStream(this._filePath, FileMode.Open))
                {
                    app = (openstage_prese)xs.Deserialize(sReader);
                }

                // A null result leaves every field unchanged.
                if (app == null) { return; }

                //フォーム位置修正
                if (app.m_vpos != null)
                {
                    // The form positions change only when their elements are present in the file.
                    this._formVLocation = this.ConvertPoint(app.m_vpos.PosX, app.m_vpos.PosY);
                }
                //フォーム位置修正
                if (app.m_hpos != null)
                {
                    this._formHLocation = this.ConvertPoint(app.m_hpos.PosX, app.m_hpos.PosY);
                }
                // プレゼン時の縮小最適化フォーム不透明状態にする
                this.setBtnFType(app.m_btnFTypeChange);

                // シート設定を読込
                this._projectorSheet.Clear();
                // Each sheet list is cleared before loading, so an absent or empty element leaves
                // the list empty rather than keeping old entries.
                if (app.m_ProjectorSettings != null && app.m_ProjectorSettings.Length > 0)
                {
                    for (int i = 0; i < app.m_ProjectorSettings.Length; i++)
                    {
                        this._projectorSheet.Add(app.m_ProjectorSettings[i].m_PageAddress);
                    }
                }

                this._docCameraSheet.Clear();
                if (app.m_DocCameraSettings != null && app.m_DocCameraSettings.Length > 0)
                {
                    for (int i = 0; i < app.m_DocCameraSettings.Length; i++)
                    {
                        this._docCameraSheet.Add(app.m_DocCameraSettings[i].m_PageAddress);
                    }
                }

                this._tracingSheet.Clear();
                if (app.m_TracingSettings != null && app.m_TracingSettings.Length > 0)
                {
                    for (int i = 0; i < app.m_TracingSettings.Length; i++)
                    {
                        this._tracingSheet.Add(app.m_TracingSettings[i].m_PageAddress);
                    }
                }

                // 各設定を読込
                if (int.TryParse(app.m_Quality, out wval)) { this._quality = wval; }
                // The zoom is parsed with the invariant culture, so "1.5" loads as 1.5 whatever
                // the system culture is.
                if (this.TryParseFloat(app.m_Basezoom, out fval)) { this._basezoom = fval; }
                // Minsize must be above 5 and Handlesize above 0. For example, a stored minsize of
                // "4" fails the check and the field keeps its previous value.
                if (int.TryParse(app.m_Minsize, out wval) && wval > 5) { this._minsize = wval; }
                if (int.TryParse(app.m_Handlesize, out wval) && wval > 0) { this._handlesize = wval; }
                // loadShowType receives the window element, the primary screen's working area and
                // _mainformtype by ref, so it can update the form type as well as return the
                // bounds.
                this._mainformbounds = this.loadShowType(app.m_MainFormType, ref this._mainformtype, Screen.PrimaryScreen.WorkingArea);

                // PosX and PosY are parsed independently, so one bad value leaves only that
                // coordinate unchanged.
                if (int.TryParse(app.m_OffSet.PosX, out wval)) { this._offsetX = wval; }
                if (int.TryParse(app.m_OffSet.PosY, out wval)) { this._offsetY = wval; }

                if (!string.IsNullOrEmpty(app.m_WatcherPath)) { this._watcherpath = app.m_WatcherPath; }

                // The intervals accept any integer, including zero and negative values.
                if (int.TryParse(app.m_HoverInterval, out wval)) { this._hoverInterval = wval; }

                if (int.TryParse(app.m_OpenInterval, out wval)) { this._openInterval = wval; }

                // A stored start folder is used only if it still exists; otherwise the
                // constructor's default stays in place.
                if (!string.IsNullOrEmpty(app.m_OpenDirectory)
                    && Directory.Exists(app.m_OpenDirectory)) { this._openDirectory = app.m_OpenDirectory; }
            }
            catch (Exception e)
            {
                // Exceptions are logged with the file path and not rethrown, so a caller cannot
                // tell a failed load from a successful one.
                MessageProperties.writeLog(MessageProperties.LOG_NAME_PRESE,
                    MessageProperties.GetMessage(MessageProperties.MSG_KEYERR_ASFILE_READ) + "[" + _filePath + "]" + e.Message);
            }
        }

        /// <summary>
        /// float変換 文字列 => 数値
        /// </summary>
        /// <param name="src">文字列</param>
        /// <param name="dest">数値</param>
        /// <returns></returns>
        private bool TryParseFloat(string src, out  float dest)
        {
            // NumberStyles.Float allows surrounding whitespace, a leading sign, a decimal point
            // and an exponent, but no thousands separators. For example, "1.5e1" gives 15, while
            // "1,5" fails and dest is set to 0.
            return float.TryParse(src, System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out dest);
        }


        #endregion

        #region XmlElement[]
        /// <summary>
        /// This is the XmlSerializer model of the file and extends openstage_application, so the
        /// base fields live in the same document. When an element is absent, its field keeps its
        /// initializer; a file with no basezoom element still yields "1.0". The tracing array
        /// carries XmlElement, so it is written as repeated tracing elements with no wrapper.
        /// </summary>
        public class openstage_prese : openstage_application
        {
            //初期表示ディレクトリ
            [XmlElement(XML_ELE_OPENDIRECTORY)]
            public string m_OpenDirectory;

            //高精細
            [XmlElement(XML_ELE_HIGHQUALITY)]
            public string m_Quality = "0";

            //ズーム
            [XmlElement(XML_ELE_BASEZOOM)]
            public string m_Basezoom = "1.0";

            //最小サイズ
            [XmlElement(XML_ELE_MINSIZE)]
            public string m_Minsize = "20";

            //ハンドルサイズ
            [XmlElement(XML_ELE_HANDLESIZE)]
            public string m_Handlesize = "8";

            //ウィンドウの表示位置とサイズ
            [XmlElement(XML_ELE_WINDOW)]
            public AdapterInfo.Showtype m_MainFormType = new AdapterInfo.Showtype();

            //ボタン機能変更オフセット
            [XmlElement(XML_ELE_OFFSET)]
            public AdapterInfo.PositionInfo m_OffSet = new AdapterInfo.PositionInfo();

            //tracing用シート一覧
            [XmlElement(XML_ELE_TRACING)]
            public AdapterInfo.SheetAddress[] m_TracingSettings = new AdapterInfo.SheetAddress[0];

            // ファイルウォッチャーの監視対象
            [XmlElement(XML_ELE_WATCHERPATH)]
            public string m_WatcherPath = "";


            // ホバーインターバル
            [XmlElement(XML_ELE_HOVERINTERVAL)]
            public string m_HoverInterval = "2";

            // 開閉インターバル
            [XmlElement(XML_ELE_OPENINTERVAL)]
            public string m_OpenInterval = "3";

        }
        #endregion
    }
}
