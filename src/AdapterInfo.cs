/*
 * Base for the per-application settings file that remembers window locations for the vertical and
 * horizontal layouts, last pages for projector and document camera, and how the form-type button
 * behaves. Subclasses implement readXML and updateXML against _filePath using _settings. The
 * nested classes give the XML shape through XmlSerializer attributes built from the name
 * constants. The protected helpers convert between the stored strings or integer codes and runtime
 * values, falling back to the default location or default bounds when parsing fails. createDir
 * prepares the folder of _filePath.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Xml;
using System.Xml.XPath;
using System.Collections.Generic;

namespace calrivex.OpenSTAGE.Common
{
	/// <summary>
	/// アプリケーションの最後のウィンドウの情報を保存するためのクラス
	/// </summary>
	public abstract class AdapterInfo
	{
		// ウィンドウ最低幅
		private const int WINDOW_MIN_WIDTH = 320;
		// ウィンドウ最低高さ
		private const int WINDOW_MIN_HEIGHT = 240;

		/// <summary>
		/// This element name is protected so subclasses can use it. The other names are private,
		/// yet the nested classes below can still use them as attribute arguments because they are
		/// nested in this class.
		/// </summary>
		protected const string XML_ELE_RIGHTCLICK = "rightclickcondition";
		private const string XML_ELE_PROJECTOR = "projector";
		private const string XML_ELE_DOCCAMERA = "doccamera";
		private const string XML_ELE_VPOSITION = "verticalposition";
		private const string XML_ELE_HPOSITION = "horizontalposition";
		private const string XML_ELE_ATR_POS_X = "x";
		private const string XML_ELE_ATR_POS_Y = "y";
		private const string XML_ELE_ATR_ADDRESS = "address";
		private const string XML_ELE_BTNFTYPECHANGE = "btnformtypechange";
		private const string XML_ATT_TYPE = "type";
		private const string XML_ATT_LEFT = "left";
		private const string XML_ATT_TOP = "top";
		private const string XML_ATT_HEIGHT = "height";
		private const string XML_ATT_WIDTH = "width";

		/// <summary>
		/// ファイルパス
		/// </summary>
		protected string _filePath;

		#region プロパティ（管理）
		/// <summary>
		/// プロジェクタ最終ページ
		/// </summary>
		protected List<string> _projectorSheet = new List<string>();

		/// <summary>
		/// プロジェクタ最終ページ
		/// </summary>
		public  List<string>  ProjectorSheet
		{
			get{ return _projectorSheet; }
			set{ _projectorSheet = value; }
		}

		/// <summary>
		/// 書画カメラ最終ページ
		/// </summary>
		protected List<string> _docCameraSheet = new List<string>();

		/// <summary>
		/// 書画カメラ最終ページ
		/// </summary>
		public  List<string>  DocCameraSheet
		{
			get{ return _docCameraSheet; }
			set{ _docCameraSheet = value; }
		}

		/// <summary>
		/// デフォルトのウィンドウ位置
		/// </summary>
		protected Point _defaultLocation;

		/// <summary>
		/// 縦型判のウィンドウ位置
		/// </summary>
		protected Point _formVLocation;

		/// <summary>
		/// 縦型判のウィンドウ位置
		/// </summary>
		public  Point FormVLocation
		{
			get{ return _formVLocation; }
			set{ _formVLocation = value; }
		}
		
		/// <summary>
		/// 横型判のウィンドウ位置
		/// </summary>
		protected Point _formHLocation;

		/// <summary>
		/// 横型判のウィンドウ位置
		/// </summary>
		public Point FormHLocation
		{
			get{ return _formHLocation; }
			set{ _formHLocation = value; }
		}
		#endregion

		/// <summary>
		/// フォーム切替ボタンを表示するかどうかを示す値
		/// </summary>
		protected bool _btnFtypeVisible;

		/// <summary>
		/// フォーム切替ボタンを表示するかどうかを示す値を取得・設定する
		/// </summary>
		public bool BtnFtypeVisible
		{
			get{ return _btnFtypeVisible; }
			set{ _btnFtypeVisible = value; }
		}

		/// <summary>
		/// フォーム切替ボタン押下時の動作を示す値
		/// </summary>
		protected FormType.ControlType _btnFtypeChange = FormType.ControlType.V2;
		/// <summary>
		/// フォーム切替ボタン押下時の動作を示す値を取得する
		/// </summary>
		public FormType.ControlType BtnFtypeChange
		{
			get{ return _btnFtypeChange; }
		}

		/// <summary>
		/// Xml書き込み設定
		/// </summary>
		protected XmlWriterSettings _settings = new XmlWriterSettings();
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="defaultLocation">デフォルトのウィンドウ位置</param>
		/// <param name="filePath">xmlファイルのファイルパス</param>
		public AdapterInfo(Point defaultLocation, string filePath)
		{
			try
			{
				// All three locations start at the default. A layout missing from the file
				// therefore still has a usable position.
				_defaultLocation = defaultLocation;
				_formVLocation = defaultLocation;
				_formHLocation = defaultLocation;
				// The writer settings give UTF-8 output indented with two spaces, for whichever
				// writer a subclass creates from _settings.
				_settings.Encoding = System.Text.Encoding.UTF8;
				_settings.Indent = true;
				_settings.IndentChars = "  ";
				_filePath = filePath;
			}
			catch(Exception err)
			{
				// A failure is only traced. Fields assigned before the failing line keep their
				// values and the object is still constructed.
				Trace.WriteLine("FormInfo : " + err.Message);
			}
		}

		/// <summary>
		/// リソースファイルを更新する
		/// </summary>
		/// <returns></returns>
		public abstract bool updateXML( FormType.ControlType ct );

		/// <summary>
		/// リソースファイルを読み込み
		/// </summary>
		public abstract void readXML();

		/// <summary>
		/// フォルダを作成する
		/// </summary>
		/// <returns></returns>
		protected bool createDir()
		{
			try
			{
				// xmlファイルのディレクトリ名を取得
				string dirPath = Path.GetDirectoryName(_filePath); 
				// ディレクトリが存在していない場合は、作成する
				if(!Directory.Exists(dirPath))
				{
					// CreateDirectory also creates missing parent folders. A null _filePath makes
					// GetDirectoryName return null, and CreateDirectory then throws, which ends in
					// the catch below.
					Directory.CreateDirectory(dirPath);
				}
				return true;
			}
			catch(Exception err)
			{
				// Returns false instead of throwing, so callers have to check the result before
				// writing the file.
				Trace.WriteLine("createDir : " + err.Message);
				return false;
			}
		}

		/// <summary>
		/// btnFormTypeChangeの値を設定する
		/// </summary>
		/// <param name="iType"></param>
		protected void setBtnFType(int iType)
		{
			switch(iType)
			{
				// -1 only hides the button. The previous _btnFtypeChange is kept, unlike the
				// default branch, which also resets it to V2.
				case -1 :
					_btnFtypeVisible = false;
					return;
				case 0 :
					_btnFtypeVisible = true;
					_btnFtypeChange = FormType.ControlType.V2;
					return;
				case 1 :
					_btnFtypeVisible = true;
					_btnFtypeChange = FormType.ControlType.V1;
					return;
				case 2 :
					_btnFtypeVisible = true;
					_btnFtypeChange = FormType.ControlType.H1;
					return;
				case 3 :
					_btnFtypeVisible = true;
					_btnFtypeChange = FormType.ControlType.H2;
					return;
				// Any code other than -1 to 3, such as 7, hides the button and resets the action
				// to V2.
				default :
					_btnFtypeVisible = false;
					_btnFtypeChange = FormType.ControlType.V2;
					return;
			}
		}

		/// <summary>
		/// btnFormTypeChangeの値を取得する
		/// </summary>
		/// <returns></returns>
		protected int getBtnFType()
		{
			// Hidden always maps to -1 whatever the stored action is. This is the inverse of
			// setBtnFType: codes 0 to 3 round-trip unchanged, and -1 stays -1.
			if(! _btnFtypeVisible)
			{
				return -1;
			}
			switch(_btnFtypeChange)
			{
				case FormType.ControlType.V2:
					return 0;
				case FormType.ControlType.V1:
					return 1;
				case FormType.ControlType.H1:
					return 2;
				case FormType.ControlType.H2:
					return 3;
				// This is reached only for a value outside the four enum members, which is written
				// as 0 (V2).
				default:
					return 0;
			}
		}

		/// <summary>
		/// 与えられた文字列から、Pointを作成する
		/// </summary>
		/// <param name="str_X"></param>
		/// <param name="str_Y"></param>
		/// <returns></returns>
		protected Point ConvertPoint(string str_X,string str_Y)
		{
			int x,y;
			// Both coordinates must parse. ("120","abc") fails on Y, so the whole point falls back
			// to the default rather than mixing one parsed and one default value.
			if(int.TryParse(str_X,out x) && int.TryParse(str_Y,out y))
			{
				return new Point(x,y);
			}
			return _defaultLocation;
		}

		/// <summary>
		/// タスク情報の最後のウィンドウ情報を表す値
		/// </summary>
		public class openstage_application
		{
			/// <summary>
			/// btnFormTypeChangeタグ
			/// </summary>
			[XmlElement(XML_ELE_BTNFTYPECHANGE)]
			public int m_btnFTypeChange;

			/// <summary>
			/// 縦型表示の時のタグ
			/// </summary>
			[XmlElement(XML_ELE_VPOSITION)]
			public PositionInfo m_vpos = new PositionInfo();

			/// <summary>
			/// 横型表示の時のタグ
			/// </summary>
			[XmlElement(XML_ELE_HPOSITION)]
			public PositionInfo m_hpos = new PositionInfo();

			/// <summary>
			/// プロジェクタの最後のページの情報
			/// </summary>
			[XmlElement( XML_ELE_PROJECTOR )]
			public SheetAddress[] m_ProjectorSettings = new SheetAddress[0];

			/// <summary>
			///書画カメラの最後のページの情報
			/// </summary>
			[XmlElement( XML_ELE_DOCCAMERA )]
			public SheetAddress[]  m_DocCameraSettings = new SheetAddress[0];
		}

		/// <summary>
		/// ウィンドウのポジション情報
		/// </summary>
		public class PositionInfo
		{
			/// <summary>
			/// x座標
			/// </summary>
			private string _posX;

			/// <summary>
			/// x座標を取得・設定する
			/// </summary>
			[XmlAttribute(XML_ELE_ATR_POS_X)]
			public string PosX
			{
				get{ return _posX; }
				set{ _posX = value; }
			}
			
			/// <summary>
			/// Y座標
			/// </summary>
			private string _posY;
			/// <summary>
			/// Y座標を取得・設定する
			/// </summary>
			[XmlAttribute(XML_ELE_ATR_POS_Y)]
			public string PosY
			{
				get{ return _posY; }
				set{ _posY = value; }
			}

			/// <summary>
			/// ウィンドウのポジションを設定する
			/// </summary>
			/// <param name="pos"></param>
			public void setPositionInfo(Point pos)
			{
				// Values are stored as decimal strings, so ConvertPoint can read them back with
				// int.TryParse.
				_posX = pos.X.ToString();
				_posY = pos.Y.ToString();
			}
		}

		/// <summary>
		/// シートのアドレスを表す値
		/// </summary>
		public class SheetAddress
		{
			/// <summary>
			/// シートアドレスを取得・設定する
			/// </summary>
			[XmlAttribute(XML_ELE_ATR_ADDRESS)]
			public string m_PageAddress
			{
				// The property wraps a field that starts as "", so an address that was never set
				// has no null value to serialize.
				get{ return PageAddress; }
				set{ PageAddress = value; }
			}
			
			/// <summary>
			/// シートアドレス
			/// </summary>
			private string PageAddress = "";
		}
		
		/// <summary>
		/// 右クリック条件
		/// </summary>
		public class RightClick
		{
			/// <summary>
			/// 間隔時間の最大値
			/// </summary>
			private string m_interval = "0";

			/// <summary>
			/// 許容範囲
			/// </summary>
			private string m_length = "0";
			
			/// <summary>
			/// 許容範囲を取得・設定する
			/// </summary>
			[XmlAttribute("acceptablelength")]
			public string AcceptableLength
			{
				get{ return m_length; }
				set{ m_length = value; }
			}
			
			/// <summary>
			/// 間隔時間の最大値
			/// </summary>
			[XmlAttribute("interval")]
			public string InterVal
			{
				get{ return m_interval; }
				set{ m_interval = value; }
			}
			
			/// <summary>
			/// 間隔時間の最大値を取得する
			/// </summary>
			/// <returns></returns>
			public int getInterval()
			{
				// int.TryParse writes 0 into ret when it fails, overwriting the -1. An unparseable
				// interval such as "abc" returns 0, and both returns give the same value.
				int ret = -1;
				//- 時間取得
				if( int.TryParse(m_interval, out ret) )
				{
					return ret;
				}
				return ret;
			}

			/// <summary>
			/// 許容範囲を取得する
			/// </summary>
			/// <returns></returns>
			public double getLength()
			{
				double length;
				// An unparseable length returns 0.0. double.TryParse uses the current culture, so
				// the decimal separator follows the machine's regional settings.
				if( double.TryParse(m_length,out length) )
				{
					return length;
				}
				return 0.0;
			}
		}

		/// <summary>
		/// レイアウトサイズ
		/// </summary>
		public class Showtype
		{
			/// <summary>
			/// レイアウトタイプ
			/// </summary>
			private string _type = "0";


			/// <summary>
			/// 座標（左）
			/// </summary>
			private string _left = "";

			/// <summary>
			/// 座標（上）
			/// </summary>
			private string _top = "";

			/// <summary>
			/// 高さ
			/// </summary>
			private string _height = "";

			/// <summary>
			/// 横幅
			/// </summary>
			private string _width = "";

			// レイアウトタイプ設定
			/// <summary>
			/// レイアウトタイプ設定取得
			/// </summary>
			[XmlAttribute(XML_ATT_TYPE)]
			public string WType
			{
				set{ _type = value; }
				get{ return _type; }
			}

			// 座標（左）設定
			/// <summary>
			/// 座標（左）取得
			/// </summary>
			[XmlAttribute(XML_ATT_LEFT)]
			public string WLeft
			{
				set{ _left = value; }
				get{ return _left; }
			}

			// 座標（上）設定
			/// <summary>
			/// 座標（上）取得
			/// </summary>
			[XmlAttribute(XML_ATT_TOP)]
			public string WTop
			{
				set{ _top = value; }
				get{ return _top; }
			}

			// 高さ設定
			/// <summary>
			/// 高さ取得
			/// </summary>
			[XmlAttribute(XML_ATT_HEIGHT)]
			public string WHeight
			{
				set{ _height = value; }
				get{ return _height; }
			}

			// 横幅設定
			/// <summary>
			/// 横幅取得
			/// </summary>
			[XmlAttribute(XML_ATT_WIDTH)]
			public string WWidth
			{
				set{ _width = value; }
				get{ return _width; }
			}
		}


		/// <summary>
		/// Builds the layout bounds from stored strings, starting from defBounds. A null
		/// showtypeInfo returns defBounds unchanged and leaves showtype as passed in.
		/// </summary>
		protected Rectangle loadShowType(Showtype showtypeInfo,ref int showtype,Rectangle defBounds)
		{
			int tmp = 0;
			Rectangle bounds = defBounds;
			if(showtypeInfo != null)
			{
				// int.Parse throws on a non-numeric type string, on a null string and on overflow.
				// Nothing here catches that, so the exception reaches the caller.
				showtype = int.Parse(showtypeInfo.WType);

				// 左
				if(int.TryParse(showtypeInfo.WLeft, out tmp))
				{
					// An unparseable left or top keeps the coordinate of defBounds. No range check
					// is made, so a stored position may lie off screen.
					bounds.X = tmp;
				}
				// 上
				if(int.TryParse(showtypeInfo.WTop, out tmp))
				{
					bounds.Y = tmp;
				}
				// 横幅
				if(int.TryParse(showtypeInfo.WWidth, out tmp) && tmp >= 0 && tmp <= defBounds.Width)
				{
					// The width must parse and lie between 0 and defBounds.Width. It is then
					// raised to at least 320. With defBounds width 1024: "200" gives 320, "800"
					// gives 800, "2000" or "abc" gives 1024.
					bounds.Width = (tmp >= WINDOW_MIN_WIDTH) ? tmp : WINDOW_MIN_WIDTH;
				}
				else
				{
					bounds.Width = defBounds.Width;
				}
				// 高さ
				if(int.TryParse(showtypeInfo.WHeight, out tmp) && tmp >= 0 && tmp <= defBounds.Height)
				{
					// The height uses the same rule with a minimum of 240. With defBounds height
					// 768: "100" gives 240, "900" gives 768. If defBounds is shorter than 240, an
					// accepted value is still raised to 240.
					bounds.Height = (tmp >= WINDOW_MIN_HEIGHT) ? tmp : WINDOW_MIN_HEIGHT;
				}
				else
				{
					bounds.Height = defBounds.Height;
				}
			}
			return bounds;
		}
	}
}
