/*
 * Loads and saves the document camera paint settings in an XML file, using XmlSerializer with the
 * nested openstage_dd type. The constructor first sets the open directory to an application folder
 * under the user's Documents path, then calls readXML. readXML overwrites a field only when the
 * stored value parses and passes its range check, so defaults survive a missing or bad file.
 * updateXML reads the whole file back and changes the values this class and its base keep. It then
 * rewrites the file, so elements it doesn't touch keep their stored values. Both methods log
 * failures instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;




namespace calrivex.OpenSTAGE.Common
{
    /// <summary>
    /// ドキュメントカメラペイントのappSettings.xmlのデータを管理する
    /// </summary>
    public class AdapterInfo_dd : AdapterInfo
    {
        public const string APP_NO = "3";

        public const string APPSETTINGS_FNAME = "AppSettings_DD.xml";

        /// <summary>
        /// Held as an int but stored as the string element highquality. readXML takes it only when
        /// int.TryParse succeeds, and updateXML writes it back with ToString.
        /// </summary>
        private int _quality;

        /// <summary>
        /// The constructor starts this at the application folder under Documents. readXML replaces
        /// it only with a stored path that still exists, and updateXML(string, ...) replaces it
        /// with the caller's path.
        /// </summary>
        private string _openDirectory;
        /// <summary>
        /// 拡大時の画像高画質有無
        /// </summary>
        public int Quality
        {
            get { return _quality; }
            set { _quality = value; }
        }

        /// <summary>
        /// Has no setter, so only readXML changes it. readXML takes any text that parses as an
        /// invariant-culture float, e.g. "1.5" becomes 1.5f.
        /// </summary>
        private float _basezoom = 1.0f;
        public float Basezoom
        {
            get { return _basezoom; }
        }

        /// <summary>
        /// Default 20. readXML keeps a stored value only when it is greater than 5, so a stored 5
        /// leaves the current value.
        /// </summary>
        private int _minsize = 20;

        public int Minsize
        {
            get { return _minsize; }
        }

        /// <summary>
        /// Default 8. readXML replaces it only with a stored value above zero.
        /// </summary>
        private int _handlesize = 8;

        public int Handlesize
        {
            get { return _handlesize; }
        }

        protected List<string> _tracingSheet = new List<string>();
        public List<string> TracingSheet
        {
            get { return _tracingSheet; }
        }

        private string _watcherpath = "";

        public string Watcherpath
        {
            get { return _watcherpath; }
        }

        private int _hoverInterval = 2;

        public int HoverInterval
        {
            get { return _hoverInterval; }
        }

        private int _openInterval = 3;

        public int OpenInterval
        {
            get { return _openInterval; }
        }

        public string OpenDirectory
        {
            get { return _openDirectory; }
        }

        /// <summary>
        /// These names bind the XmlElement attributes on openstage_dd. Renaming one renames the
        /// element in the file, so existing files would no longer supply that value.
        /// </summary>
        private const string XML_ELE_HIGHQUALITY = "highquality";
        private const string XML_ELE_BASEZOOM = "basezoom";
        private const string XML_ELE_MINSIZE = "minsize";
        private const string XML_ELE_HANDLESIZE = "handlesize";
        private const string XML_ELE_TRACING = "tracing";
        private const string XML_ELE_WATCHERPATH = "watcherpath";
        private const string XML_ELE_HOVERINTERVAL = "hoverinterval";
        private const string XML_ELE_OPENINTERVAL = "openinterval";
        private const string XML_ELE_OPENDIRECTORY = "opendirectory";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="defaultLocation">デフォルトのLocation値</param>
        /// <param name="filePath">XMLファイルのパス</param>
        public AdapterInfo_dd(Point defaultLocation,
            string filePath)
            : base(defaultLocation, filePath)
        {
            // Any exception from building the default path is written to trace output and
            // swallowed, so construction always completes. readXML logs its own failures.
            try
            {
                _openDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                _openDirectory = System.IO.Path.Combine(_openDirectory, CommonProperties.APPNAME);
                // Runs after the default directory is set so that a valid stored directory can
                // override it.
                readXML();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("AdapterInfo_dd : " + ex.Message);
            }
        }
        /// <summary>
        /// アプリケーションの情報が格納されたXMLファイルに情報を記述する
        /// フォーム位置とページ情報
        /// </summary>
        /// <param name="openDirectory">フォルダ、ファイルを開いた時のディレクトリ</param>
        public void updateXML(string openDirectory, FormType.ControlType ct)
        {
            // Stores the caller's directory first so the delegated write saves it. The bool result
            // of that write is dropped.
            _openDirectory = openDirectory;

            updateXML(ct);

            return;
        }
        /// <summary>
        /// アプリケーションの情報が格納されたXMLファイルに情報を記述する
        /// フォーム位置とページ情報
        /// </summary>
        /// <returns>記述成功フラグ</returns>
        public override bool updateXML(FormType.ControlType ct)
        {
            try
            {
                // Writing needs an existing file: nothing is created here, and an empty path or a
                // missing file returns false.
                if (string.IsNullOrEmpty(_filePath) || !File.Exists(_filePath))
                    return false;
                if (File.Exists(_filePath))
                    File.SetAttributes(_filePath, File.GetAttributes(_filePath) & ~FileAttributes.ReadOnly);
                XmlSerializer s = new XmlSerializer(typeof(openstage_dd));
                openstage_dd formInfos;
                // The current file is loaded first, so elements this method doesn't set are
                // serialized back with their stored values. One example is the base type's
                // document camera pages.
                using (FileStream f1 = new FileStream(_filePath, FileMode.Open))
                {
                    formInfos = (openstage_dd)s.Deserialize(f1);
                }
                if (formInfos == null)
                {
                    return false;
                }

                // Rebuilds the stored projector page list from _projectorSheet, replacing what the
                // file held. An empty sheet list is written as an empty array.
                List<SheetAddress> sas = new List<SheetAddress>();
                foreach (string page in _projectorSheet)
                {
                    SheetAddress sa = new SheetAddress();
                    sa.m_PageAddress = page;
                    sas.Add(sa);
                }
                formInfos.m_ProjectorSettings = sas.ToArray();

                formInfos.m_vpos = new PositionInfo();
                formInfos.m_vpos.setPositionInfo(_formVLocation);
                formInfos.m_hpos = new PositionInfo();
                formInfos.m_hpos.setPositionInfo(_formHLocation);

                // ct is kept in the shared field before the value for the file is taken from
                // getBtnFType.
                _btnFtypeChange = ct;
                formInfos.m_btnFTypeChange = getBtnFType();
                formInfos.m_Quality = _quality.ToString();
                // Written with InvariantCulture, as readXML parses it.
                formInfos.m_Basezoom = _basezoom.ToString(CultureInfo.InvariantCulture);
                formInfos.m_Minsize = _minsize;
                formInfos.m_Handlesize = _handlesize;
                formInfos.m_OpenDirectory = _openDirectory;
                // FileMode.Create truncates the existing file before the updated settings are
                // serialized into it.
                using (FileStream f2 = new FileStream(_filePath, FileMode.Create))
                {
                    s.Serialize(f2, formInfos);
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageProperties.writeLog(MessageProperties.LOG_NAME_DD,
                    MessageProperties.GetMessage(MessageProperties.MSG_KEYERR_APPSETTINGUPDATEERR) +
                    " [ " + _filePath + " ] " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// XMLファイルを読み込む
        /// </summary>
        public override void readXML()
        {
            try
            {
                // The file is opened with FileMode.Open, so a missing file throws. The catch logs
                // it, and every field keeps its default.
                if (File.Exists(_filePath))
                    File.SetAttributes(_filePath, File.GetAttributes(_filePath) & ~FileAttributes.ReadOnly);

                int iQuality = 0;
                float fBaseZoom = 0;
                XmlSerializer s = new XmlSerializer(typeof(openstage_dd));
                openstage_dd formInfos;
                using (FileStream f1 = new FileStream(_filePath, FileMode.Open))
                {
                    formInfos = (openstage_dd)s.Deserialize(f1);
                }
                if (formInfos == null)
                {
                    return;
                }
                if (formInfos.m_vpos != null)
                {
                    _formVLocation = ConvertPoint(formInfos.m_vpos.PosX, formInfos.m_vpos.PosY);
                }
                if (formInfos.m_hpos != null)
                {
                    _formHLocation = ConvertPoint(formInfos.m_hpos.PosX, formInfos.m_hpos.PosY);
                }
                setBtnFType(formInfos.m_btnFTypeChange);
                // Stored page addresses are appended after any entries _projectorSheet already
                // holds.
                if (formInfos.m_ProjectorSettings != null && formInfos.m_ProjectorSettings.Length > 0)
                {
                    for (int i = 0; i < formInfos.m_ProjectorSettings.Length; i++)
                        _projectorSheet.Add(formInfos.m_ProjectorSettings[i].m_PageAddress);
                }
                if (int.TryParse(formInfos.m_Quality, out iQuality))
                {
                    _quality = iQuality;
                }
                // A missing basezoom element deserializes to "1.0", which parses to 1.0f. Text
                // that doesn't parse leaves _basezoom unchanged.
                if(TryParseFloat(formInfos.m_Basezoom,out fBaseZoom))
                {
                    _basezoom = fBaseZoom;
                }
                if(formInfos.m_Minsize>5)
                {
                    _minsize = formInfos.m_Minsize;
                }
                if(formInfos.m_Handlesize>0)
                {
                    _handlesize = formInfos.m_Handlesize;
                }
                // Accepts a stored directory only if it still exists. Otherwise the
                // Documents-based default from the constructor stays.
                if (!string.IsNullOrEmpty(formInfos.m_OpenDirectory)
                    && Directory.Exists(formInfos.m_OpenDirectory))
                {
                    _openDirectory = formInfos.m_OpenDirectory;
                }
            }
            catch (Exception ex)
            {
                MessageProperties.writeLog(MessageProperties.LOG_NAME_DD,
                    MessageProperties.GetMessage(MessageProperties.MSG_KEYERR_ASFILE_READ) +
                    "[" + _filePath + "]" + ex.Message);
            }
        }
        /// <summary>
        /// Uses the invariant culture so "1.5" reads the same whatever the system's decimal
        /// separator. updateXML writes the value the same way.
        /// </summary>
        private bool TryParseFloat(string src, out float dest)
        {
            return float.TryParse(src, NumberStyles.Float, CultureInfo.InvariantCulture, out dest);
        }

        //書画カメラペイントのAppSettingの情報
        public class openstage_dd : openstage_application
        {
            /// <summary>
            /// Field initializers supply the values when an element is absent from the file, e.g. a
            /// file without minsize yields 20, which passes the greater-than-5 check.
            /// </summary>
            [XmlElement(XML_ELE_OPENDIRECTORY)]
            public string m_OpenDirectory;
            [XmlElement(XML_ELE_HIGHQUALITY)]
            public string m_Quality = "0";
            [XmlElement(XML_ELE_BASEZOOM)]
            public string m_Basezoom = "1.0";
            [XmlElement(XML_ELE_MINSIZE)]
            public int m_Minsize = 20;
            [XmlElement(XML_ELE_HANDLESIZE)]
            public int m_Handlesize = 8;
        }
    }
}
