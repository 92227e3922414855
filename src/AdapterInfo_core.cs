/*
 * Loads and saves one user's core launch settings in an XML file through XmlSerializer. It builds
 * on a base class that holds the file path, the two form positions, the button form type and the
 * projector and document camera sheet address lists. The constructor reads the file at once, so
 * each field keeps its default unless the file holds a value that passes the checks in readXML.
 * Saving first deserializes the existing file, then overwrites the sections this class owns and
 * writes the whole document back, so other mapped elements keep their stored values. The nested
 * openstage_core type maps the XML elements to fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;

namespace calrivex.OpenSTAGE.Common
{
	/// <summary>
	/// ユーザー毎のアプリケーション情報ファイルからユーザーごとの設定情報のをアクセスする
	/// </summary>
	public class AdapterInfo_core : AdapterInfo
	{
		#region ユーザ情報テキスト階層定義
		// ユーザ情報テキスト階層定義
		private const string XML_ELE_MODE = "mode";
		/// <summary>
		/// These names feed the XmlElement attributes of openstage_core, so renaming one makes
		/// existing files lose that value, and readXML then falls back to the default.
		/// </summary>
		private const string XML_ELE_ADAPTERMAX = "adaptermax";
		private const string XML_ELE_ICON = "icon";
		private const string XML_ELE_STARTUPINTERVAL = "startupinterval";
		
		/// <summary>
		/// 起動モード
		/// </summary>
		private int _mode;
		/// <summary>
		/// 右クリックの間隔
		/// </summary>
		private int _rightClickInterval = 1000;
		/// <summary>
		/// 右クリックの中移動許容距離
		/// </summary>
		private double _rightClickAcceptableLength = 3;
		///<summary>
		/// 起動最大数
		///</summary>
		private int _adaptermax = 5;
		///<summary>
		/// 起動間隔
		///</summary>
		private int _startupInterval = 4;
		///<summary>
		/// ツールボックスの表示形式
		///</summary>
		private int _toolboxtype = 0;
		///<summary>
		/// ツールボックスの起動位置
		///</summary>
		private Point _toolboxMinLocation;
		#endregion
		#region プロパティ

		/// <summary>
		/// ユーザーごとのツールボックスの右クリックの間隔を取得する。
		/// </summary>
		public int RightClickInterVal
		{
			// The properties are read-only: the values change only through readXML or the
			// updateXML overload that takes a location and mode.
			get { return _rightClickInterval; }
		}
		/// <summary>
		/// ユーザーごとのツールボックスの右クリックの中移動許容距離を取得する。
		/// </summary>
		public double RightClickAcceptableLength
		{
			get { return _rightClickAcceptableLength; }
		}

		/// <summary>
		/// Stays 0 after reading unless the file holds 1, 2 or 3.
		/// </summary>
		public int Mode
		{
			get { return _mode; }
		}
		/// <summary>
		/// Ranges from 1 to 9 after reading: a stored 12 becomes 9, and 0 or a negative value keeps
		/// the default of 5.
		/// </summary>
		public int Adaptermax
		{
			get { return _adaptermax; }
		}
		public int StartupInterval
		{
			get { return _startupInterval; }
		}
		public int Toolboxtype
		{
			get { return _toolboxtype; }
		}
		/// <summary>
		/// Comes from loadShowType in readXML, or from the point last passed to updateXML.
		/// </summary>
		public Point ToolboxMinLocation
		{
			get { return _toolboxMinLocation; }
		}
		#endregion

		#region コンストラクタ
		public AdapterInfo_core(Point defaultLocation, string filePath)
			: base(defaultLocation,filePath)
		{
			// The base constructor runs first, so _filePath and the base lists are already set
			// here. readXML catches its own errors, so a missing or broken file leaves the
			// defaults in place and writes only a log entry.
			readXML();
		}
		#endregion

		/// <summary>
		/// XMLファイルを作成して保存する。
		/// </summary>
		public void updateXML(Point toolboxMinLocation, int iMode, FormType.ControlType ct)
		{
			
			// Storing these before the write means the properties return the saved values from now
			// on, even if the write fails.
			_toolboxMinLocation = toolboxMinLocation;
			_mode = iMode;
			updateXML(ct);
		}
		/// <summary>
		/// Never creates the file: it returns false when the path is empty or the file does not
		/// exist, so the file must already exist.
		/// </summary>
		public override bool updateXML(FormType.ControlType ct)
		{
			try
			{
				if(string.IsNullOrEmpty(_filePath)  || !File.Exists(_filePath))
				{
					return false;
				}
				else if(File.Exists(_filePath))
				{
					// Clears the read-only attribute so that the FileMode.Create stream below can
					// overwrite the file.
					File.SetAttributes(_filePath, File.GetAttributes(_filePath) & ~FileAttributes.ReadOnly);
				}
				// ユーザ情報テキストの書き出し

				XmlSerializer xser = new XmlSerializer(typeof(openstage_core));
				openstage_core xmlD;
				using(FileStream fs = new FileStream(_filePath, FileMode.Open))
				{
					// Reads the current document so that elements this method does not set are
					// written back unchanged.
					xmlD = (openstage_core)xser.Deserialize(fs);
				}
				if(xmlD == null)
				{
					return false;
				}

				xmlD.m_RightClick = new RightClick();
				xmlD.m_RightClick.InterVal = _rightClickInterval.ToString();
				xmlD.m_RightClick.AcceptableLength = _rightClickAcceptableLength.ToString();

				// Each address string becomes one SheetAddress element. An empty list writes an
				// empty array and drops the addresses stored before.
				List<SheetAddress> ProjSheet = new List<SheetAddress>();
				foreach(string address in _projectorSheet)
				{
					SheetAddress sAddress = new SheetAddress();
					sAddress.m_PageAddress = address;
					ProjSheet.Add(sAddress);
				}
				xmlD.m_ProjectorSettings = ProjSheet.ToArray();
				List<SheetAddress> CamSheet = new List<SheetAddress>();
				foreach(string address in _docCameraSheet)
				{
					SheetAddress sAddress = new SheetAddress();
					sAddress.m_PageAddress = address;
					CamSheet.Add(sAddress);
				}
				xmlD.m_DocCameraSettings = CamSheet.ToArray();
				
				xmlD.m_vpos = new PositionInfo();
				xmlD.m_vpos.setPositionInfo(_formVLocation);
				xmlD.m_hpos = new PositionInfo();
				xmlD.m_hpos.setPositionInfo(_formHLocation);
				// The control type is stored in the base field before getBtnFType runs, so the
				// saved value reflects ct.
				_btnFtypeChange = ct;
				xmlD.m_btnFTypeChange  = getBtnFType();
				xmlD.m_Mode = _mode;
				xmlD.m_Adaptermax = _adaptermax;
				xmlD.m_StartupInterval = _startupInterval;
				// The toolbox form type and position are stored as strings in WType, WLeft and
				// WTop.
				xmlD.m_ToolboxType = new Showtype();
				xmlD.m_ToolboxType.WType = _toolboxtype.ToString();
				xmlD.m_ToolboxType.WLeft = _toolboxMinLocation.X.ToString();
				xmlD.m_ToolboxType.WTop = _toolboxMinLocation.Y.ToString();
				
				using(FileStream fs = new FileStream(_filePath, FileMode.Create))
				{
					xser.Serialize(fs, xmlD);
				}
				return true;
			}
			catch(Exception e)
			{
				// Any exception is logged with the file path and message, and the caller sees only
				// false.
				MessageProperties.writeLog(MessageProperties.LOG_NAME_CORE,
				                           MessageProperties.GetMessage(MessageProperties.MSG_KEYERR_APPSETTINGUPDATEERR) + 
				                           " [ " + _filePath + " ] "+
				                           e.Message);
				return false;
			}
		}
		#region ファイル読み込み

		/// <summary>
		/// ユーザー情報のXMLファイルを読み込む。
		/// </summary>
		public override void readXML()
		{
            try
            {
                // When the file is missing, opening it below throws FileNotFoundException. The
                // catch block then logs it and all values keep their defaults.
                if (System.IO.File.Exists(_filePath))
                {
                    System.IO.File.SetAttributes(_filePath, System.IO.File.GetAttributes(_filePath) & ~System.IO.FileAttributes.ReadOnly);
                }
                // 左右選択情報読み込み
                XmlSerializer xser = new XmlSerializer(typeof(openstage_core));
                openstage_core xmlD;
                using (FileStream fs = new FileStream(_filePath, FileMode.Open))
                {
                    xmlD = (openstage_core)xser.Deserialize(fs);
                }
                if (xmlD == null)
                {
                    return;
                }

                // A missing position element keeps the position the base class already holds.
                if (xmlD.m_vpos != null)
                {
                    _formVLocation = ConvertPoint(xmlD.m_vpos.PosX, xmlD.m_vpos.PosY);
                }
                if (xmlD.m_hpos != null)
                {
                    _formHLocation = ConvertPoint(xmlD.m_hpos.PosX, xmlD.m_hpos.PosY);
                }
                setBtnFType(xmlD.m_btnFTypeChange);

                // The interval accepts 0 and above, while the length must be strictly positive.
                // For example, a stored length of 0 keeps the default of 3.
                _rightClickInterval = xmlD.m_RightClick.getInterval() >= 0 ? xmlD.m_RightClick.getInterval() : _rightClickInterval;
                _rightClickAcceptableLength = xmlD.m_RightClick.getLength() > 0 ? xmlD.m_RightClick.getLength() : _rightClickAcceptableLength;

                // Addresses are appended to the base lists without clearing them first, so a
                // second call to readXML adds the same entries again.
                if(xmlD.m_ProjectorSettings != null && xmlD.m_ProjectorSettings.Length > 0)
                {
                    for(int index=0; index < xmlD.m_ProjectorSettings.Length; index++)
                    {
                        _projectorSheet.Add(xmlD.m_ProjectorSettings[index].m_PageAddress);
                    }
                }
                if(xmlD.m_DocCameraSettings != null && xmlD.m_DocCameraSettings.Length > 0)
                {
                    for(int index=0; index < xmlD.m_DocCameraSettings.Length; index++)
                    {
                        _docCameraSheet.Add(xmlD.m_DocCameraSettings[index].m_PageAddress);
                    }
                }
                // Only 1 to 3 are accepted: a stored 0 or 4 keeps the current mode.
                if(xmlD.m_Mode > 0 && xmlD.m_Mode < 4)
                {
                    _mode = xmlD.m_Mode;
                }
                if(xmlD.m_Adaptermax > 0)
                {
                    _adaptermax = xmlD.m_Adaptermax > 9 ? 9 : xmlD.m_Adaptermax;
                }
                if(xmlD.m_StartupInterval > 0)
                {
                    _startupInterval = xmlD.m_StartupInterval;
                }

                // Fallback toolbox point, 50 pixels left of the right edge and 60 above the bottom
                // of the primary working area. A 1920×1040 working area gives (1870, 980).
                Point defLocation = new Point(Screen.PrimaryScreen.WorkingArea.Width - 50, Screen.PrimaryScreen.WorkingArea.Height - 60);

                // ツールボックス位置情報取得
                _toolboxMinLocation = loadShowType(xmlD.m_ToolboxType, ref _toolboxtype, new Rectangle(defLocation, Screen.PrimaryScreen.WorkingArea.Size)).Location;
            }
            catch (Exception e)
            {
                // Read failures are only logged, and any fields set before the failure keep their
                // new values.
                MessageProperties.writeLog(MessageProperties.LOG_NAME_CORE,
                                           MessageProperties.GetMessage(MessageProperties.MSG_KEYERR_ASFILE_READ) +
                                           "[" + _filePath + "]" + e.Message);
            }
        }
        #endregion

		/// <summary>
		/// Adds the core-only elements to the document mapped by openstage_application.
		/// XmlSerializer needs the public parameterless constructor below.
		/// </summary>
		public class openstage_core:openstage_application
		{
			public openstage_core()
			{}
			
			/// <summary>
			/// An absent int element deserializes as 0, which readXML treats as "keep the default".
			/// </summary>
			[XmlElement(XML_ELE_MODE)]
			public int m_Mode;
			
			/// <summary>
			/// 右クリックの条件
			/// </summary>
			[XmlElement(XML_ELE_RIGHTCLICK)]
			public RightClick m_RightClick = new RightClick();

			/// <summary>
			/// Not clamped here: readXML caps the value at 9 when it reads it.
			/// </summary>
			[XmlElement(XML_ELE_ADAPTERMAX)]
			public int m_Adaptermax;

			[XmlElement(XML_ELE_STARTUPINTERVAL)]
			public int m_StartupInterval;

			/// <summary>
			/// ツールボックスの表示形式
			/// </summary>
			[XmlElement(XML_ELE_ICON)]
			public Showtype m_ToolboxType = new Showtype();
			
		}
	}
}
