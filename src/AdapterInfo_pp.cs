/*
 * Loads, checks and saves margin, paper area, PowerPoint page and primary screen settings in an
 * XML file, through XmlSerializer and the nested openstage_pp type. These four blocks live in
 * static fields, so all instances and the static properties share one copy. Each new instance
 * first replaces three of them with its constructor arguments, then calls readXML. readXML takes a
 * stored block only if getSpaceInfo, getPPInfo or getSizeInfo accepts it, and sets IsFirstStartUp
 * when any block is absent. updateXML reloads the file, puts the shared blocks and the inherited
 * form data into it, and rewrites it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Security.Principal;
using System.Diagnostics;
using System.Runtime.CompilerServices;

using calrivex.MouseControl;

namespace calrivex.OpenSTAGE.Common
{
    public class AdapterInfo_pp : AdapterInfo
    {
        /// <summary>
        /// Becomes true when readXML accepts a stored PowerPoint block. While false, updateXML
        /// writes that block without its size name.
        /// </summary>
        static bool _isSetPaper = false;
        public static bool IsSetPaper
        {
            get { return _isSetPaper; }
            set { _isSetPaper = value; }
        }
        /// <summary>
        /// readXML sets this to true when the file lacks any of the four settings blocks.
        /// </summary>
        static bool _isFirstStartUp = false;
        public static bool IsFirstStartUp
        {
            get { return _isFirstStartUp; }
            set { _isFirstStartUp = value; }
        }
        /// <summary>
        /// These are the defaults until the constructor replaces the first three and readXML
        /// replaces any block that passes its check. _pscreenInfo starts from the current primary
        /// screen size.
        /// </summary>
        static SpaceInfo _marginInfo = new SpaceInfo();
        static SpaceInfo _paperInfo = new SpaceInfo();
        static PPInfo _ppInfo = new PPInfo();
        static SizeInfo _pscreenInfo = new SizeInfo();

        /// <summary>
        /// These names bind the XmlElement and XmlAttribute attributes of the nested types.
        /// Renaming one means existing files no longer supply that value.
        /// </summary>
        const string XML_ELE_MARGIN = "marginInfo";
        const string XML_ELE_PAPER = "paperInfo";
        const string XML_ELE_POWERPOINT = "powerpointInfo";
        const string XML_ELE_PSCREEN = "primaryscreen";

        const string XML_ELE_ATR_TOP = "top";
        const string XML_ELE_ATR_LEFT = "left";
        const string XML_ELE_ATR_RIGHT = "right";
        const string XML_ELE_ATR_BOTTOM = "bottom";

        const string XML_ELE_ATR_WIDTH = "width";
        const string XML_ELE_ATR_HEIGHT = "height";

        const string XML_ELE_ATR_SIZENAME = "sizename";
        const string XML_ELE_ATR_DIRECTION = "direction";
        const string XML_ELE_ATR_TYPE = "type";
        const string XML_ELE_ATR_PAPERWIDTH = "paperWidth";
        const string XML_ELE_ATR_PAPERHEIGHT = "paperHeight";
        const string XML_ELE_ATR_PPWIDTH = "ppWidth";
        const string XML_ELE_ATR_PPHEIGHT = "ppHeight";

        public static SpaceInfo MarginInfo
        {
            get { return _marginInfo; }
        }

        public static SpaceInfo PaperInfo
        {
            get { return _paperInfo; }
        }

        public static PPInfo PpInfo
        {
            get { return _ppInfo; }
        }

        public static SizeInfo PscreenInfo
        {
            get { return _pscreenInfo; }
        }

        /// <summary>
        /// Assigns the arguments to the static fields, so the newest instance's objects become the
        /// shared values. readXML may then replace them from the file. Any exception is traced and
        /// swallowed.
        /// </summary>
        public AdapterInfo_pp(Point defaultLocation, string filePath, SpaceInfo marginInfo,
            SpaceInfo paperInfo, PPInfo ppInfo)
            : base(defaultLocation, filePath)
        {
            try
            {
                _marginInfo = marginInfo;
                _paperInfo = paperInfo;
                _ppInfo = ppInfo;
                readXML();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("FormInfo_pp : " + ex.Message);
            }
        }
        //XMLファイルに情報を記述する。
        public override bool updateXML(FormType.ControlType ct)
        {
            try
            {
                // Writing needs an existing file: an empty path or a missing file returns false,
                // and nothing is created.
                if (string.IsNullOrEmpty(_filePath) || !File.Exists(_filePath))
                    return false;
                // Clears the read-only flag so the FileMode.Create stream below can open the file
                // for writing.
                if (File.Exists(_filePath))
                    File.SetAttributes(_filePath, File.GetAttributes(_filePath) & ~FileAttributes.ReadOnly);
                XmlSerializer s = new XmlSerializer(typeof(openstage_pp));
                openstage_pp formInfos;
                // Loads the current file first so elements not set below, such as the document
                // camera pages, are written back unchanged.
                using (FileStream f1 = new FileStream(_filePath, FileMode.Open))
                {
                    formInfos = (openstage_pp)s.Deserialize(f1);
                }
                if (formInfos == null)
                {
                    return false;
                }
                // Replaces the stored projector page list with the current _projectorSheet
                // contents.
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
                _btnFtypeChange = ct;
                formInfos.m_btnFTypeChange = getBtnFType();
                // The shared objects go into the serialized object by reference, not as copies.
                formInfos.marginInfo = _marginInfo;
                formInfos.paperInfo = _paperInfo;
                formInfos.ppInfo = _ppInfo;
                formInfos.pscreenInfo = _pscreenInfo;
                // Without a paper setting, the size name is written as null, so on the next load
                // getPPInfo rejects the block. formInfos.ppInfo is the same object as _ppInfo, so
                // the shared PpSize becomes null as well.
                if (!_isSetPaper)
                    formInfos.ppInfo.PpSize = null;
                // FileMode.Create truncates the file before the updated settings are serialized.
                using (FileStream f2 = new FileStream(_filePath, FileMode.Create))
                {
                    s.Serialize(f2, formInfos);
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageProperties.writeLog(MessageProperties.LOG_NAME_PP,
                    MessageProperties.GetMessage(MessageProperties.MSG_KEYERR_APPSETTINGUPDATEERR) +
                    " [ " + _filePath + " ] " + ex.Message);
                return false;
            }
        }
        //XMLファイルを読み込む
        public override void readXML()
        {
            try
            {
                // The file is opened with FileMode.Open, so a missing file throws. The catch logs
                // it, and the shared blocks stay as the constructor set them.
                if (File.Exists(_filePath))
                    File.SetAttributes(_filePath, File.GetAttributes(_filePath) & ~FileAttributes.ReadOnly);
                XmlSerializer s = new XmlSerializer(typeof(openstage_pp));
                openstage_pp formInfos;
                using (FileStream f1 = new FileStream(_filePath, FileMode.Open))
                {
                    formInfos = (openstage_pp)s.Deserialize(f1);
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
                // Projector and document camera page addresses are appended to lists that may
                // already hold entries.
                if (formInfos.m_ProjectorSettings != null && formInfos.m_ProjectorSettings.Length > 0)
                {
                    for (int i = 0; i < formInfos.m_ProjectorSettings.Length; i++)
                        _projectorSheet.Add(formInfos.m_ProjectorSettings[i].m_PageAddress);
                }
                if (formInfos.m_DocCameraSettings != null && formInfos.m_DocCameraSettings.Length > 0)
                {
                    for (int i = 0; i < formInfos.m_DocCameraSettings.Length; i++)
                        _docCameraSheet.Add(formInfos.m_DocCameraSettings[i].m_PageAddress);
                }
                // Decided from the raw deserialized blocks before validation, so a block that is
                // present but invalid does not make this a first start.
                IsFirstStartUp = isAppFirstStartUp(formInfos);
                // An accepted PowerPoint block replaces the shared one and marks the paper as set.
                // A rejected one leaves the constructor's object and the previous flag value.
                PPInfo chkPPInfo = getPPInfo(formInfos.ppInfo);
                if (chkPPInfo != null)
                {
                    _ppInfo = chkPPInfo;
                    _isSetPaper = true;
                }
                // Margins are checked against the primary screen. For example, on a 1920x1080
                // screen, top 500 plus bottom 600 gives 1100, which is at least 1080, so the
                // stored margins are rejected.
                SpaceInfo chkMgnInfo = getSpaceInfo(formInfos.marginInfo, Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
                if (chkMgnInfo != null)
                    _marginInfo = chkMgnInfo;
                // This must follow the PowerPoint check so the paper area is bounded by the
                // accepted paper size. With the default PaperWidth "0", any non-negative left plus
                // right sum reaches the limit, and the stored area is rejected.
                SpaceInfo chkPprInfo = getSpaceInfo(formInfos.paperInfo, int.Parse(_ppInfo.PaperWidth), int.Parse(_ppInfo.PaperHeight));
                if (chkPprInfo != null)
                    _paperInfo = chkPprInfo;
                // A stored screen size replaces the default taken from the current primary screen
                // only when both values are positive integers.
                SizeInfo chkPScreenInfo = getSizeInfo(formInfos.pscreenInfo);
                if (chkPScreenInfo != null)
                    _pscreenInfo = chkPScreenInfo;
            }
            catch (Exception ex)
            {
                MessageProperties.writeLog(MessageProperties.LOG_NAME_PP,
                    MessageProperties.GetMessage(MessageProperties.MSG_KEYERR_ASFILE_READ) +
                    "[" + _filePath + "]" + ex.Message);
            }
        }
        /// <summary>
        /// アプリの初回起動かの判定情報を取得する。
        /// </summary>
        /// <param name="formInfos">各formの座標情報を格納しているXMLデータをデシリアライズしたオブジェクト</param>
        /// <returns>初回起動判定</returns>
        private bool isAppFirstStartUp(openstage_pp formInfos)
        {
            // Any one missing block counts. For example, a file with margin, paper and PowerPoint
            // blocks but no primaryscreen element still reports a first start.
            if (formInfos.marginInfo == null ||
                formInfos.paperInfo == null ||
                formInfos.ppInfo == null ||
                formInfos.pscreenInfo == null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 余白,印刷範囲情報が存在していた場合、値チェック処理を行い返却する。
        /// 値が異常な場合はnullを返却する。
        /// </summary>
        /// <param name="chkSInfo"></param>
        /// <param name="maxWidth"></param>
        /// <param name="maxHeight"></param>
        /// <returns></returns>
        private SpaceInfo getSpaceInfo(SpaceInfo chkSInfo, int maxWidth, int maxHeight)
        {
            // Returns the same object when all four edges parse as invariant floats and each
            // opposite pair sums to less than its limit. For example, with maxWidth 800, left 100
            // and right 700 give 800 and are rejected, while 100 and 699 pass.
            if (chkSInfo == null)
                return null;
            float chkfTop, chkfLeft, chkfRight, chkfBottom;
            if (!(TryParseFloat(chkSInfo.SpaceTop, out chkfTop)) ||
                !(TryParseFloat(chkSInfo.SpaceLeft, out chkfLeft)) ||
                !(TryParseFloat(chkSInfo.SpaceRight, out chkfRight)) ||
                !(TryParseFloat(chkSInfo.SpaceBottom, out chkfBottom)))
            {
                return null;
            }
            else if (chkfTop+chkfBottom>=maxHeight ||
                chkfLeft+chkfRight>=maxWidth)
            {
                return null;
            }
            return chkSInfo;
        }
        /// <summary>
        /// 該当文字列がfloat型に変換できるか判定し、値を返却する。
        /// </summary>
        /// <param name="src"></param>
        /// <param name="dest"></param>
        /// <returns></returns>
        private bool TryParseFloat(string src, out float dest)
        {
            // Parses with the invariant culture, matching the way setSpaceInfo formats the edges.
            return float.TryParse(src, NumberStyles.Float, CultureInfo.InvariantCulture, out dest);
        }
        /// <summary>
        /// PowerPoint情報が存在していた場合、値チェック処理を行い返却する。
        /// 値が異常な場合はnullを返却する。
        /// </summary>
        /// <param name="chkPPInfo"></param>
        /// <returns></returns>
        private PPInfo getPPInfo(PPInfo chkPPInfo)
        {
            // An empty or missing size name rejects the whole block before any numeric check. This
            // is how a block saved without a paper setting is ignored.
            if (chkPPInfo == null ||
                string.IsNullOrEmpty(chkPPInfo.PpSize))
                return null;
            int chkDirect, chkType, chkWidth, chkHeight;
            float chkPpWidth, chkPpHeight;
            // Direction and type must be the integers 0 or 1, and paper width and height must be
            // positive integers. The two PowerPoint dimensions need only parse as invariant
            // floats.
            if (!int.TryParse(chkPPInfo.PpDirection, out chkDirect) ||
                !int.TryParse(chkPPInfo.PpType, out chkType) ||
                !int.TryParse(chkPPInfo.PaperWidth, out chkWidth) ||
                !int.TryParse(chkPPInfo.PaperHeight, out chkHeight) ||
                !TryParseFloat(chkPPInfo.PPWidth, out chkPpWidth) ||
                !TryParseFloat(chkPPInfo.PPHeight, out chkPpHeight))
            {
                return null;
            }
            else if (chkDirect < 0 || chkDirect > 1 ||
                chkType < 0 || chkType > 1 ||
                chkWidth <= 0 || chkHeight <= 0)
            {
                return null;
            }
            return chkPPInfo;
        }
        /// <summary>
        /// パソコンのディスプレイ情報が存在していた場合、値チェック処理を行い返却する。
        /// 値が異常な場合はnullを返却する。
        /// </summary>
        /// <param name="chkSizeInfo"></param>
        /// <returns></returns>
        private SizeInfo getSizeInfo(SizeInfo chkSizeInfo)
        {
            // Both dimensions must be positive integers. For example, width "1920" with height "0"
            // rejects the block, and the current-screen default stays.
            if (chkSizeInfo == null)
                return null;
            int chkWidth, chkHeight;
            if (!int.TryParse(chkSizeInfo.SizeInfoWidth, out chkWidth) ||
                !int.TryParse(chkSizeInfo.SizeInfoHeight, out chkHeight))
            {
                return null;
            }
            else if (chkWidth <= 0 || chkHeight <= 0)
            {
                return null;
            }
            return chkSizeInfo;
        }

        /// <summary>
        /// A block missing from the file leaves its field null. isAppFirstStartUp and the
        /// validation methods treat a null field as absent.
        /// </summary>
        public class openstage_pp : openstage_application
        {
            //余白情報
            [XmlElement(XML_ELE_MARGIN)]
            public SpaceInfo marginInfo;
            //印刷範囲情報
            [XmlElement(XML_ELE_PAPER)]
            public SpaceInfo paperInfo;
            //PowerPoint情報
            [XmlElement(XML_ELE_POWERPOINT)]
            public PPInfo ppInfo;
            //パソコンのディスプレイ情報
            [XmlElement(XML_ELE_PSCREEN)]
            public SizeInfo pscreenInfo;
        }
        /// <summary>
        /// 余白、印刷範囲情報を管理するクラス
        /// </summary>
        public class SpaceInfo
        {
            /// <summary>
            /// Edges are kept as strings so the attributes round-trip their text. getSpaceInfo
            /// converts them to numbers only to check them.
            /// </summary>
            string _spaceTop = "0";
            //Spaceの上端
            [XmlAttribute(XML_ELE_ATR_TOP)]
            public string SpaceTop
            {
                get { return _spaceTop; }
                set { _spaceTop = value; }
            }
            string _spaceLeft = "0";
            //Spaceの左端
            [XmlAttribute(XML_ELE_ATR_LEFT)]
            public string SpaceLeft
            {
                get { return _spaceLeft; }
                set { _spaceLeft = value; }
            }
            string _spaceRight = "0";            
            //Spaceの右端
            [XmlAttribute(XML_ELE_ATR_RIGHT)]
            public string SpaceRight
            {
                get { return _spaceRight; }
                set { _spaceRight = value; }
            }
            string _spaceBottom = "0";
            //Spaceの下端
            [XmlAttribute(XML_ELE_ATR_BOTTOM)]
            public string SpaceBottom
            {
                get { return _spaceBottom; }
                set { _spaceBottom = value; }
            }
            /// <summary>
            /// 余白、印刷範囲のサイズを更新する
            /// </summary>
            public void setSpaceInfo(float fTop, float fLeft, float fRight, float fBottom)
            {
                // Written with InvariantCulture, as getSpaceInfo reads them.
                _spaceTop = fTop.ToString(CultureInfo.InvariantCulture);
                _spaceLeft = fLeft.ToString(CultureInfo.InvariantCulture);
                _spaceRight = fRight.ToString(CultureInfo.InvariantCulture);
                _spaceBottom = fBottom.ToString(CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        /// パワーポイント情報を管理するクラス
        /// </summary>
        public class PPInfo
        {
            /// <summary>
            /// Has no default, so a new PPInfo fails getPPInfo until it is given a non-empty size
            /// name.
            /// </summary>
            string _ppSize;         //用紙サイズ
            //用紙サイズ
            [XmlAttribute(XML_ELE_ATR_SIZENAME)]
            public string PpSize
            {
                get { return _ppSize; }
                set { _ppSize = value; }
            }
            string _ppDirection = ((int)PRINT_DIRECTION.LANDSCAPE).ToString();
            //用紙方向
            [XmlAttribute(XML_ELE_ATR_DIRECTION)]
            public string PpDirection
            {
                get { return _ppDirection; }
                set { _ppDirection = value; }
            }
            string _ppType = ((int)PRINT_TYPE.SHEET_1).ToString();
            //用紙タイプ
            [XmlAttribute(XML_ELE_ATR_TYPE)]
            public string PpType
            {
                get { return _ppType; }
                set { _ppType = value; }
            }
            /// <summary>
            /// Paper width and height default to "0". readXML parses the width and height with
            /// int.Parse to bound the paper area check.
            /// </summary>
            string _paperWidth = "0";
            //用紙の幅
            [XmlAttribute(XML_ELE_ATR_PAPERWIDTH)]
            public string PaperWidth
            {
                get { return _paperWidth; }
                set { _paperWidth = value; }
            }
            string _paperHeight = "0";
            //用紙の高さ
            [XmlAttribute(XML_ELE_ATR_PAPERHEIGHT)]
            public string PaperHeight
            {
                get { return _paperHeight; }
                set { _paperHeight = value; }
            }
            string _ppWidth = "846.600037";
            //PowerPointの横幅
            [XmlAttribute(XML_ELE_ATR_PPWIDTH)]
            public string PPWidth
            {
                get { return _ppWidth; }
                set { _ppWidth = value; }
            }
            string _ppHeight = "634.95";
            //PowerPointの縦幅 
            [XmlAttribute(XML_ELE_ATR_PPHEIGHT)]
            public string PPHeight
            {
                get { return _ppHeight; }
                set { _ppHeight = value; }
            }
            /// <summary>
            /// PowerPoint情報を更新する。
            /// </summary>
            /// <param name="strSize"></param>
            /// <param name="iDirection"></param>
            /// <param name="iType"></param>
            /// <param name="fWidth"></param>
            /// <param name="fHeight"></param>
            public void setPowerPointInfo(string strSize, int iDirection,
               int iType, float fWidth, float fHeight)
            {
                // Leaves PPWidth and PPHeight unchanged. Only the size name, direction, type and
                // paper dimensions are replaced.
                _ppSize = strSize;
                _ppDirection = iDirection.ToString();
                _ppType = iType.ToString();
                _paperWidth = fWidth.ToString();
                _paperHeight = fHeight.ToString();
            }
        }
        /// <summary>
        /// パソコンのディスプレイ情報を管理するクラス
        /// </summary>
        public class SizeInfo
        {
            /// <summary>
            /// Both defaults are read from the primary screen whenever a SizeInfo is created,
            /// including when the deserializer builds one before applying stored attributes.
            /// </summary>
            string _width = Screen.PrimaryScreen.Bounds.Width.ToString();
            //幅
            [XmlAttribute(XML_ELE_ATR_WIDTH)]
            public string SizeInfoWidth
            {
                get { return _width; }
                set { _width = value; }
            }
            string _height = Screen.PrimaryScreen.Bounds.Height.ToString();
            //高さ
            [XmlAttribute(XML_ELE_ATR_HEIGHT)]
            public string SizeInfoHeight
            {
                get { return _height; }
                set { _height = value; }
            }
            /// <summary>
            /// ディスプレイ情報を更新する。
            /// </summary>
            /// <param name="iWidth"></param>
            /// <param name="iHeight"></param>
            public void setSizeInfo(int iWidth, int iHeight)
            {
                // Replaces both stored dimensions. getSizeInfo accepts them on a later load only
                // when both are positive.
                _width = iWidth.ToString();
                _height = iHeight.ToString();
            }
        }
    }
}
