/*
 * Holds suite-wide settings as mutable public static fields, which the static constructor fills in
 * the first time the class is used. That constructor picks the machine's first IPv4 address, finds
 * the help file next to the calling assembly, and builds paths under the common program files
 * folder and the user's roaming application data folder. One try block covers all of these steps,
 * so an exception stops the setup at that step, is only traced, and leaves the later paths null.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net.NetworkInformation;

namespace calrivex.OpenSTAGE.Common
{
	/// 共通管理クラス<br>
	/// 定数をここで管理する。
	/// <summary>
	/// 共通管理クラス
	/// </summary>
	/// <remarks>
	/// 定数をここで管理する。
	/// </remarks>
	public class CommonProperties
	{
		/// <summary>会社名称</summary>
		public static string COMPANYNAME				= "DORDARIO";
		/// <summary>アプリケーション名</summary>
		public static string APPNAME					= "Interactive Whiteboard for DORDARIO";
		/// <summary>ファミリー名</summary>
		public static string FLDNAME					= "Interactive Whiteboard";
		/// <summary>スターターアプリケーション名</summary>
		public static string APPSTARTERNAME             = "InteractiveWhiteboardforDORDARIOStarter";
		/// <summary>スターター起動キー</summary>
		public static string STARTUPKEY					= "STARTUP-KEY-PLACEHOLDER";
		
		/// <summary>デスクトップライター本体のプロセス名 </summary>
		public static string MODULE_FILE_NAME			= "InteractiveWhiteboardforDORDARIO.exe";
		
		/// <summary>アダプタアプリケーションフォルダキー</summary>
		public static string ADAPTER_FLDKEY 			= "App_";
		
		/// <summary>親共通情報XMLファイル名</summary>
		public static string PARENT_APPSETTINGS_FNAME 	= "AppSettings_Core.xml";

		/// <summary>コアのデフォルト右下座標</summary>
		public static int ADAPTER_APP_STANDARD_POS = 166;
		/// <summary>コアのデフォルト右下座標</summary>
		public static int ADAPTER_APP_MARGIN = 10;
		
		/// <summary>処理結果：成功 msg仕様参照<param name="REMOTING_RET_SUCCESS">処理結果：成功 </param></param>
		public static int REMOTING_RET_SUCCESS 			= 0;
		/// <summary>処理結果：キャンセル</summary>
		public static int REMOTING_RET_CANCEL 			= 1;
		/// <summary>処理結果：失敗</summary>
		public static int REMOTING_RET_ERROR 			= -1;
		/// <summary>処理結果：起動失敗</summary>
		public static int REMOTING_RET_STARTUPERROR 	= -2;
		
		/// <summary>ヘルプメニューのパス  <param name="Path_Help">ヘルプメニューのパス  </param></param>
		public static string Path_Help					= null;
		/// <summary>ユーザ情報アプリケーションのファイルのパス  <param name="Path_AppSettiongs">ユーザ情報アプリケーションのファイルのパス  </param></param>
		public static string Path_AppSettiongs			= null;
		/// <summary>デフォルトのツールボックスのxmlのパス  <param name="Path_DefaultTBXml">デフォルトのツールボックスのxmlのパス  </param></param>
		public static string Path_DefaultTBXml          = null;
		/// <summary>基本PADファイルのパス</summary>
		public static string Path_BasePADFile           = null;
		/// <summary>マウスコントロールのフォルダ</summary>
		public static string Dir_MouseCtrl = null;
		/// <summary>
		/// Per-user folder under roaming application data. It is set last in the static
		/// constructor, so it is null if any earlier step threw.
		/// </summary>
		public static string Dir_AppInfo = null;
		/// <summary>ツールバーの通常状態の背景色 <param name="btnBGColor">ツールバーの通常状態の背景色  </param></param>
		public static Color btnBGColor			= Color.White;
		/// <summary>ツールバーの選択状態の背景色 <param name="btnBGColorSelect">ツールバーの選択状態の背景色  </param></param>
		public static Color btnBGColorSelect	= Color.DarkOrange;
		
		/// <summary>
		/// An empty string, not null, when no IPv4 address is found, so callers can test Length.
		/// </summary>
		public static string IPAddress			= "";
		
		public static int handlesize = 7;
		public static int quality = 0;
		public static int minsize = 20;
		public static float SELECTWIDTH = 1.5f;
		public static Color SELECTCOLOR = Color.Blue;

		/// <summary>
		/// Uses the same fallback point that AdapterInfo_core.readXML builds: 50 pixels in from the
		/// right and 60 up from the bottom of the primary working area.
		/// </summary>
		public static Point toolBoxMinLocation;

		/// <summary>
		/// Clamps the alpha to the 0–255 range that Color.FromArgb accepts and keeps the RGB of c.
		/// For example, v = 300 gives 255 and v = -5 gives 0.
		/// </summary>
		public static Color Trasparency(Color c, int v)
		{
			if(v < 0) v = 0;
			if(v > 255) v = 255;
			return Color.FromArgb(v,c);
		}

		static CommonProperties()
		{
			try
			{
				toolBoxMinLocation = new Point(Screen.PrimaryScreen.WorkingArea.Width - 50, Screen.PrimaryScreen.WorkingArea.Height - 60);
				NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
				foreach (NetworkInterface n in adapters)
				{
					// Only interfaces that are up are examined, skipping loopback and tunnel
					// adapters.
					if ((n.OperationalStatus == OperationalStatus.Up) && (n.NetworkInterfaceType != NetworkInterfaceType.Loopback) && (n.NetworkInterfaceType != NetworkInterfaceType.Tunnel))
					{
						IPInterfaceProperties properties = n.GetIPProperties();
						if (properties != null)
						{
							foreach (var address in properties.UnicastAddresses)
							{
								// Matches any address text that contains four dot-separated digit
								// runs, which selects IPv4 entries.
								if (Regex.IsMatch(address.Address.ToString(), @"\d+\.\d+\.\d+\.\d+"))
								{
									IPAddress = address.Address.ToString();
									break;
								}
							}
							// The inner break stops at the first match and this one leaves the
							// outer loop, so the first qualifying interface wins.
							if (IPAddress.Length > 0)
								break;
						}
					}
				}
				
				string strModulePath = Assembly.GetCallingAssembly().Location;
				string moduleDir = Path.GetDirectoryName(strModulePath);
				// Sets a fixed help file name as the fallback, which is then replaced by the first
				// .chm file whose name starts with the prefix below.
				Path_Help = Path.Combine(moduleDir, "InteractiveWhiteboardforDORDARIO_X.chm");
				string[] chms = Directory.GetFiles(moduleDir,"*.chm");
				if(chms != null && chms.Length > 0)
				{
					foreach(string file in chms)
					{
						// An IndexOf result of 0 means the file name begins with the prefix, not
						// merely contains it.
						if(Path.GetFileNameWithoutExtension(file).IndexOf("InteractiveWhiteboardforDORDARIO_") == 0 )
						{
							Path_Help = file;
							break;
						}
					}
				}
				// The shared settings file sits in the directory of the assembly that
				// GetCallingAssembly returns.
				Path_AppSettiongs = Path.Combine(moduleDir, "AppSettings.xml");

				//CommonApplicationDataフォルダ(%ProgramData%)のパスを取得する用方法がWIN_XP非対応→CommonProgramFilesを取得し代用
				string programCommongDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
				// Machine-wide data goes in a company folder with a family subfolder under the
				// common program files path.
				programCommongDir = Path.Combine(programCommongDir, COMPANYNAME + "\\" + FLDNAME);
				Path_DefaultTBXml = Path.Combine(programCommongDir, "ToolBox.xml");
				Dir_MouseCtrl = Path.Combine(programCommongDir, "MouseCtrl");
				Path_BasePADFile = Path.Combine(Dir_MouseCtrl, "Base.pad");

				string programUserDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
				programUserDir = Path.Combine(programUserDir, COMPANYNAME + "\\" + FLDNAME);
				Dir_AppInfo = Path.Combine(programUserDir, "AppInfo");
			}
			catch(Exception e)
			{
				Trace.WriteLine("CommonProperties : " + e.Message);
			}
		}
	}
}
