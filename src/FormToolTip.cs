/*
 * Holds the INI section and key names used to look up tooltip texts, and routes loading and lookup
 * through TextHelper. The static constructor fills the shared key names, the three section names
 * and the default file name. ReadIniFile passes a file beside the calling assembly to TextHelper
 * together with the section list. The three Get...Message methods each ask for one key in one
 * fixed section. The derived classes only add key names and file names for each application and
 * inherit the same static readers.
 */
using System.Xml.Serialization;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using calrivex.TextHelper;

namespace calrivex.OpenSTAGE.Common
{
	/// <summary>
	/// フォームツールチップクラス
	/// アプリケーションのツールチップを表示する事が出来ます．
	/// </summary>
	public abstract class FormToolTip
	{
		/// <summary>
		/// フォーム切替ボタンキー
		/// </summary>
		public static string TT_KEY_FORMTYPECHANGE;
		/// <summary>
		/// モードチェンジボタンキー
		/// </summary>
		public static string TT_KEY_MOUSEMODE;

		/// <summary>
		/// 操作広げるボタンキー（？ボタン）
		/// </summary>
		public static string TT_KEY_QUESTION;

		/// <summary>
		/// アプリケーションアイコンキー
		/// </summary>
		public static string TT_KEY_ICON;

		/// <summary>
		/// 最小化ボタンキー (アプリアイコン脇の小のボタン)
		/// </summary>
		public static string TT_KEY_MINIMIZEBOX;

		/// <summary>
		/// 閉じるボタンキー
		/// </summary>
		public static string TT_KEY_CLOSE;


		/// <summary>
		/// ツールチップファイルのセクション（上段）
		/// </summary>
		static string TT_SEC_TOP;

		/// <summary>
		/// ツールチップファイルのセクション（中段）
		/// </summary>
		static string TT_SEC_MIDDLE;

		/// <summary>
		/// ツールチップファイルのセクション（下段）
		/// </summary>
		static string TT_SEC_BOTTOM;

		/// <summary>
		/// ファイル内のセクション一覧
		/// 新たに追加する場合は，ファイル読み込みなどのため，ここにセクションを追加してください
		/// </summary>
		static string[] Sections;

		/// <summary>
		/// ファイル名
		/// </summary>
		public static string TT_FNAME;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		static FormToolTip()
		{
			// Callers pass these strings as keys to the Get...Message methods, so they have to
			// match key names written in the tooltip INI files.
			TT_KEY_FORMTYPECHANGE = "btnFormTypeChange";
			TT_KEY_MOUSEMODE = "btnMouseMode";
			TT_KEY_QUESTION = "btnQuestion";
			// The icon key is btnThisMinimizeBox, which is a different key from btnMinimizeBox
			// used by TT_KEY_MINIMIZEBOX.
			TT_KEY_ICON = "btnThisMinimizeBox";
			TT_KEY_MINIMIZEBOX = "btnMinimizeBox";
			TT_KEY_CLOSE = "btnClose";

			// The same three strings serve both for loading, through Sections, and as the fixed
			// section of each getter. Changing one here changes both sides together.
			TT_SEC_TOP = "TOP";
			TT_SEC_MIDDLE = "MIDDLE";
			TT_SEC_BOTTOM = "BOTTOM";
			// The order is TOP, MIDDLE, BOTTOM. A section missing from this array is never handed
			// to TextHelper by ReadIniFile, even if it has a getter.
			Sections = new string[] {TT_SEC_TOP,TT_SEC_MIDDLE,TT_SEC_BOTTOM};

			// ReadIniFile does not use this name by itself. A caller has to pass it, or one of the
			// derived classes' names such as TT_DD_FNAME, as the fileName argument.
			TT_FNAME = "ToolTip_Core.ini";
		}

		/// <summary>
		/// ツールチップファイルの読み込み
		/// </summary>
		/// <param name="fileName"></param>
		public static void ReadIniFile(string fileName)
		{
			// Any failure, for example a null fileName making Path.Combine throw, is swallowed.
			// The caller gets no error and nothing is passed on for loading.
			try
			{
				// GetCallingAssembly returns the assembly of the method that called ReadIniFile.
				// The INI file is therefore looked up beside the calling application's executable,
				// not beside this library.
				string dir = Assembly.GetCallingAssembly().Location;
				dir = Path.GetDirectoryName(dir);
				// If fileName is already an absolute path, Path.Combine returns it unchanged, so
				// callers may also pass a full path.
				string filePath = Path.Combine(dir,fileName);


				// The whole Sections array goes along, so every section listed in the static
				// constructor is requested in one call.
				TextHelper.TextHelper.ReadIniFile(filePath,Sections);
			}
				// ファイルが読み込めないときは無視します
			catch
			{
			}
		}

		/// <summary>
		/// ツールチップのテキストを取得する
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public static string GetTopMessage(string key)
		{
			// Only the section differs among the three getters. For example,
			// GetTopMessage(TT_KEY_CLOSE) asks for key btnClose in section TOP.
			return TextHelper.TextHelper.GetText(TT_SEC_TOP,key,"");
		}

		/// <summary>
		/// ツールチップのテキストを取得する
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public static string GetMiddleMessage(string key)
		{
			// For example, GetMiddleMessage(FormToolTip_dd.TT_DD_KEY_PEN) asks for key btnPen in
			// section MIDDLE.
			return TextHelper.TextHelper.GetText(TT_SEC_MIDDLE,key,"");
		}

		/// <summary>
		/// ツールチップのテキストを取得する
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public static string GetBottomMessage(string key)
		{
			// The same key strings recur across the base and derived classes (btnClose appears in
			// all four). For one key, the section passed here is the only thing these getters
			// vary.
			return TextHelper.TextHelper.GetText(TT_SEC_BOTTOM,key,"");
		}
	}

	/// <summary>
	/// アプリケーション pp ツールチップクラス
	/// </summary>
	public class FormToolTip_pp : FormToolTip
	{
		/// <summary>
		/// メインウィンドウのタイトル
		/// </summary>
		public static string TT_PP_KEY_MAINWINTITLE = "MainWindowTitle";

		/// <summary>
		/// フォーム切替ボタンキー
		/// </summary>
		public static string TT_PP_KEY_FORMTYPECHANGE = "btnFormTypeChange";

		/// <summary>
		/// スペースボタンキー
		/// </summary>
		public static string TT_PP_KEY_SPACE = "btnSpace";

		/// <summary>
		/// ppタイトルキー
		/// </summary>
		public static string TT_PP_KEY_PPT = "labelPPT";

		/// <summary>
		/// 閉じるボタンキー
		/// </summary>
		public static string TT_PP_KEY_CLOSE = "btnClose";

		/// <summary>
		/// ppのツールチップファイル名
		/// </summary>
		public static string TT_PP_FNAME = "ToolTip_PP.ini";
	}

	/// <summary>
	/// アプリケーション dd ツールチップクラス
	/// </summary>
	public class FormToolTip_dd : FormToolTip
	{
		/// <summary>
		/// メインウィンドウのタイトル
		/// </summary>
		public static string TT_DD_KEY_MAINWINTITLE = "MainWindowTitle";


		/// <summary>
		/// フォーム切替ボタンキー
		/// </summary>
		public static string TT_DD_KEY_FORMTYPECHANGE = "btnFormTypeChange";

		/// <summary>
		/// ペンボタンキー
		/// </summary>
		public static string TT_DD_KEY_PEN = "btnPen";

		/// <summary>
		/// 選択ボタンキー
		/// </summary>
		public static string TT_DD_KEY_SELECT = "btnSelect";

		/// <summary>
		/// マーキングボタンキー
		/// </summary>
		public static string TT_DD_KEY_MARKING = "btnMarking";

		/// <summary>
		/// 消しゴムボタンキー
		/// </summary>
		public static string TT_DD_KEY_ERASER = "btnEraser";

		/// <summary>
		/// スタイルボタンキー
		/// </summary>
		public static string TT_DD_KEY_LINESTYLE = "btnLineStyle";

		/// <summary>
		/// カラーボタンキー
		/// </summary>
		public static string TT_DD_KEY_COLOR = "btnColor";

		/// <summary>
		/// アンドゥボタンキー
		/// </summary>
		public static string TT_DD_KEY_UNDO = "btnUndo";

		/// <summary>
		/// リドゥボタンキー
		/// </summary>
		public static string TT_DD_KEY_REDO = "btnRedo";

		/// <summary>
		/// 縮小ボタンキー
		/// </summary>
		public static string TT_DD_KEY_REDUCE = "btnReduce";

		/// <summary>
		/// 拡大ボタンキー
		/// </summary>
		public static string TT_DD_KEY_MAGNIFY = "btnMagnify";

		/// <summary>
		/// プリントボタンキー
		/// </summary>
		public static string TT_DD_KEY_PRINT = "btnPrint";

		/// <summary>
		/// 手の先ボタンキー
		/// </summary>
		public static string TT_DD_KEY_HANDTOOL = "btnHandTool";

		/// <summary>
		/// サムネイルボタンキー
		/// </summary>
		public static string TT_DD_KEY_THUMBNAIL = "btnThumbnail";

		/// <summary>
		/// ゴミ箱ボタンキー
		/// </summary>
		public static string TT_DD_KEY_DUSTBOX = "btnDustBox";

		/// <summary>
		/// 開くボタンキー
		/// </summary>
		public static string TT_DD_KEY_OPEN = "btnOpen";

		/// <summary>
		/// 保存ボタンキー
		/// </summary>
		public static string TT_DD_KEY_SAVE = "btnSave";

		/// <summary>
		/// 実線ボタンキー
		/// </summary>
		public static string TT_DD_KEY_SOLID = "btnSolid";

		/// <summary>
		/// 点線ボタンキー
		/// </summary>
		public static string TT_DD_KEY_DASH = "btnDash";

		/// <summary>
		/// 極極細ボタンキー
		/// </summary>
		public static string TT_DD_KEY_WIDTHSS = "btnWidthSS";

		/// <summary>
		/// 極細ボタンキー
		/// </summary>
		public static string TT_DD_KEY_WIDTHS = "btnWidthS";

		/// <summary>
		/// 中ボタンキー
		/// </summary>
		public static string TT_DD_KEY_WIDTHM = "btnWidthM";

		/// <summary>
		/// 太ボタンキー
		/// </summary>
		public static string TT_DD_KEY_WIDTHL = "btnWidthL";

		/// <summary>
		/// 極太ボタンキー
		/// </summary>
		public static string TT_DD_KEY_WIDTHLL = "btnWidthLL";

		/// <summary>
		/// 赤ボタンキー
		/// </summary>
		public static string TT_DD_KEY_RED = "btnRed";

		/// <summary>
		/// 青キー
		/// </summary>
		public static string TT_DD_KEY_BLUE = "btnBlue";

		/// <summary>
		/// 黄ボタンキー
		/// </summary>
		public static string TT_DD_KEY_YELLOW = "btnYellow";

		/// <summary>
		/// 白キー
		/// </summary>
		public static string TT_DD_KEY_WHITE = "btnWhite";

		/// <summary>
		/// 黒ボタンキー
		/// </summary>
		public static string TT_DD_KEY_BLACK = "btnBlack";

		/// <summary>
		/// 以前設定した色ボタンキー
		/// </summary>
		public static string TT_DD_KEY_USERCOLOR = "btnUserColor";

		/// <summary>
		/// 色設定ボタンキー
		/// </summary>
		public static string TT_DD_KEY_CREATECOLOR = "btnCreateColor";

		/// <summary>
		/// ページ消去ボタンキー
		/// </summary>
		public static string TT_DD_KEY_CLEARPAGE = "btnClearPage";

		/// <summary>
		/// すべてのページ消去ボタンキー
		/// </summary>
		public static string TT_DD_KEY_CLEARALL = "btnclearAll";

		/// <summary>
		/// ページ削除ボタンキー
		/// </summary>
		public static string TT_DD_KEY_DELETEPAGE = "btnDeletePage";

		/// <summary>
		/// 保存ボタンキー
		/// </summary>
		public static string TT_DD_KEY_SAVEALL = "btnSaveAll";

		/// <summary>
		/// 画像として保存ボタンキー
		/// </summary>
		public static string TT_DD_KEY_SAVEIMAGE = "btnSaveImage";

		/// <summary>
		/// すべて画像として保存ボタンキー
		/// </summary>
		public static string TT_DD_KEY_SAVEALLIMAGE = "btnSaveAllImage";

		/// <summary>
		/// 閉じるボタンキー
		/// </summary>
		public static string TT_DD_KEY_CLOSE = "btnClose";

		/// <summary>
		/// サムネイル閉じるボタンキー
		/// </summary>
		public static string TT_DD_KEY_THUMBNAIL_CLOSE = "btnThumbnailClose";

		/// <summary>
		/// サムネイル戻るボタンキー
		/// </summary>
		public static string TT_DD_KEY_THUMBNAIL_BACK = "btnThumbnailBack";


		/// <summary>
		/// ddのツールチップファイル名
		/// </summary>
		public static string TT_DD_FNAME = "ToolTip_DD.ini";
	}

	/// <summary>
	/// アプリケーション prese ツールチップクラス
	/// </summary>
	public class FormToolTip_prese : FormToolTip
	{
		/// <summary>
		/// メインウィンドウのタイトル
		/// </summary>
		public static string TT_PRESE_KEY_MAINWINTITLE = "MainWindowTitle";

		/// <summary>
		/// フォーム切替ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_FORMTYPECHANGE = "btnFormTypeChange";

		/// <summary>
		/// ペンボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_PEN = "btnPen";

		/// <summary>
		/// 選択ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_SELECT = "btnSelect";

		/// <summary>
		/// マーキングボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_MARKING = "btnMarking";

		/// <summary>
		/// 消しゴムボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_ERASER = "btnEraser";

		/// <summary>
		/// 図ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_SHAPES = "btnShapes";

		/// <summary>
		/// 挿絵ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_IMAGE = "btnImage";

		/// <summary>
		/// スタイルボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_LINESTYLE = "btnLineStyle";

		/// <summary>
		/// カラーボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_COLOR = "btnColor";

		/// <summary>
		/// アンドゥボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_UNDO = "btnUndo";

		/// <summary>
		/// リドゥボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_REDO = "btnRedo";

		/// <summary>
		/// 縮小ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_REDUCE = "btnReduce";

		/// <summary>
		/// 拡大ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_MAGNIFY = "btnMagnify";

		/// <summary>
		/// プリントボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_PRINT = "btnPrint";

		/// <summary>
		/// 手の先ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_HANDTOOL = "btnHandTool";

		/// <summary>
		/// 前ページボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_PREVPAGE = "btnPrevPage";

		/// <summary>
		/// 次ページボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_NEXTPAGE = "btnNextPage";

		/// <summary>
		/// 新規ページボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_NEWPAGE = "btnNewPage";

		/// <summary>
		/// ゴミ箱ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_DUSTBOX = "btnDustBox";

		/// <summary>
		/// ペンの表示ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_PENVISIBLE = "btnPenVisible";

		/// <summary>
		/// ページ同期ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_PAGESYNCHRO = "btnPageSynchro";

		/// <summary>
		/// 開くボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_OPEN = "btnOpen";

		/// <summary>
		/// 保存ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_SAVE = "btnSave";

		/// <summary>
		/// 配置図ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_DIAGLAM = "btnDiaglam";

		/// <summary>
		/// アプリケーション設定ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_APPSETTING = "btnAppSetting";

		/// <summary>
		/// スタートメニューボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_STARTMENU = "btnStartMenu";

		/// <summary>
		/// 四角ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_RECT = "btnRect";

		/// <summary>
		/// 四角塗りつぶしボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_FILLRECT = "btnFillRect";

		/// <summary>
		/// 丸ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_CIRCLE = "btnCircle";

		/// <summary>
		/// 丸塗りつぶしボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_FILLCIRCLE = "btnFillCircle";

		/// <summary>
		/// 三角ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_TRIANGLE = "btnTriangle";

		/// <summary>
		/// 三角塗りつぶしボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_FILLTRIANGLE = "btnFillTriangle";

		/// <summary>
		/// 直線ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_LINE = "btnLine";

		/// <summary>
		/// 矢印線ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_ARROWLINE = "btnArrowLine";

		/// <summary>
		/// 両矢印線ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_ARROWLINED = "btnArrowLineD";

		/// <summary>
		/// 実線ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_SOLID = "btnSolid";

		/// <summary>
		/// 点線ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_DASH = "btnDash";

		/// <summary>
		/// 極極細ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_WIDTHSS = "btnWidthSS";

		/// <summary>
		/// 極細ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_WIDTHS = "btnWidthS";

		/// <summary>
		/// 中ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_WIDTHM = "btnWidthM";

		/// <summary>
		/// 太ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_WIDTHL = "btnWidthL";

		/// <summary>
		/// 極太ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_WIDTHLL = "btnWidthLL";

		/// <summary>
		/// 赤ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_RED = "btnRed";

		/// <summary>
		/// 青キー
		/// </summary>
		public static string TT_PRESE_KEY_BLUE = "btnBlue";

		/// <summary>
		/// 黄ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_YELLOW = "btnYellow";

		/// <summary>
		/// 白キー
		/// </summary>
		public static string TT_PRESE_KEY_WHITE = "btnWhite";

		/// <summary>
		/// 黒ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_BLACK = "btnBlack";

		/// <summary>
		/// 以前設定した色ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_USERCOLOR = "btnUserColor";

		/// <summary>
		/// 色設定ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_CREATECOLOR = "btnCreateColor";

		/// <summary>
		/// ページ消去ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_CLEARPAGE = "btnClearPage";

		/// <summary>
		/// すべてのページ消去ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_CLEARALL = "btnclearAll";

		/// <summary>
		/// ページ削除ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_DELETEPAGE = "btnDeletePage";

		/// <summary>
		/// 保存ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_SAVEALL = "btnSaveAll";

		/// <summary>
		/// 画像として保存ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_SAVEIMAGE = "btnSaveImage";

		/// <summary>
		/// すべて画像として保存ボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_SAVEALLIMAGE = "btnSaveAllImage";

		/// <summary>
		/// 閉じるボタンキー
		/// </summary>
		public static string TT_PRESE_KEY_CLOSE = "btnClose";


		/// <summary>
		/// preseのツールチップファイル名
		/// </summary>
		public static string TT_PRESE_FNAME = "ToolTip_Prese.ini";
	}
}
