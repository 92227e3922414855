/*
 * Holds the program's user-facing texts and its logging helper in static members. The static
 * constructor builds the message.ini path and a per-user log folder, registers each message key
 * with its ini section and built-in default text, then hands the ini path and section list to
 * TextHelper.ReadIniFile. GetMessage turns a key into text by passing the stored section, key and
 * default to TextHelper.GetText, and the dialog methods use it for their titles. writeLog appends
 * timestamped lines to a monthly file per prefix. Nothing has to be called first, because the
 * first use of any static member runs the constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using calrivex.MouseControl;
using calrivex.TextHelper;

namespace calrivex.OpenSTAGE.Common
{
    /// <summary>
    /// メッセージプロパティクラス
    /// </summary>
    public class MessageProperties
    {
        /// <summary>
        /// CoreWindow用ログファイル名
        /// </summary>
        public static string LOG_NAME_CORE = "core_";
        /// <summary>
        /// PresentationForm用ログファイル名
        /// </summary>
        public static string LOG_NAME_PRESE = "prese_";
        /// <summary>
        /// PPInstallForm用ログファイル名
        /// </summary>
        public static string LOG_NAME_PP = "pp_";
        /// <summary>
        /// DesktopDrawingForm用ログファイル名
        /// </summary>
        public static string LOG_NAME_DD = "dd_";

        // Iniファイルのセッション

        /// <summary>
        /// マウスセッション
        /// </summary>
        private static string MSG_SEC_MOUSE = "MOUSE";
        /// <summary>
        /// サブダイアログセッション
        /// </summary>
        private static string MSG_SEC_SUB = "SUBDIALOG";
        /// <summary>
        /// インフォメーションセッション
        /// </summary>
        private static string MSG_SEC_INF = "INFORMATION";
        /// <summary>
        /// 右クリックメニューセッション
        /// </summary>
        private static string MSG_SEC_RC = "RIGHTCLICK";
        /// <summary>
        /// エラーセッション
        /// </summary>
        private static string MSG_SEC_ERR = "ERROR";

        // MOUSEセッションのキー

        /// <summary>
        /// マウスキー名
        /// </summary>
        public static string MSG_KEYMOUSE_NAME = "Name";


        // SUBDIALOGセッションのキー

        /// <summary>
        /// 画面設定タイトルキー
        /// </summary>
        public static string MSG_KEYSUB_DISPSET_TITLE = "DispSettingsTitle";
        /// <summary>
        /// 用紙設定タイトルキー
        /// </summary>
        public static string MSG_KEYSUB_PAPERSET_TITLE = "PaperSettingsTitle";
        /// <summary>
        /// 用紙設定（詳細）タイトルキー
        /// </summary>
        public static string MSG_KEYSUB_PAPERDETAILSET_TITLE = "PaperDetailSettingsTitle";
        /// <summary>
        /// 画面設定（枠設定）キー
        /// </summary>
        public static string MSG_KEYSUB_DISPSPACESET = "DispSpaceSettings";
        /// <summary>
        /// 用紙設定（検出範囲設定）キー
        /// </summary>
        public static string MSG_KEYSUB_PAPERDSPACESET = "PaperSpaceSettings";
        /// <summary>
        /// 上キー
        /// </summary>
        public static string MSG_KEYSUB_SPACEUP = "SpaceUp";
        /// <summary>
        /// 下キー
        /// </summary>
        public static string MSG_KEYSUB_SPACEDOWN = "SpaceDown";
        /// <summary>
        /// 左キー
        /// </summary>
        public static string MSG_KEYSUB_SPACELEFT = "SpaceLeft";
        /// <summary>
        /// 右ーキー
        /// </summary>
        public static string MSG_KEYSUB_SPACERIGHT = "SpaceRight";
        /// <summary>
        /// 用紙設定（縦横設定）キー
        /// </summary>
        public static string MSG_KEYSUB_SHEETDIC = "SheetDirection";
        /// <summary>
        /// 用紙設定（縦設定）キー
        /// </summary>
        public static string MSG_KEYSUB_SHEETDIC_V = "SheetDirectionV";
        /// <summary>
        /// 用紙設定（横設定）キー
        /// </summary>
        public static string MSG_KEYSUB_SHEETDIC_H = "SheetDirectionH";
        /// <summary>
        /// 用紙設定（種類設定）キー
        /// </summary>
        public static string MSG_KEYSUB_SHEETTYPE = "SheetType";
        /// <summary>
        /// 用紙設定（種類の設定：スライド）キー
        /// </summary>
        public static string MSG_KEYSUB_SHEETTYPE_SLIDE = "SheetTypeSlide";
        /// <summary>
        /// 用紙設定（種類の設定：ノート）キー
        /// </summary>
        public static string MSG_KEYSUB_SHEETTYPE_NOTE = "SheetTypeNote";
        /// <summary>
        /// 用紙設定（サイズ設定）キー
        /// </summary>
        public static string MSG_KEYSUB_SHEETSIZE = "SheetSize";
        /// <summary>
        /// OpenSTAGE起動設定画面タイトルキー
        /// </summary>
        public static string MSG_KEYSUB_OPENSTAGE = "MainWindowTitle";
        /// <summary>
        /// OpenSTAGE起動設定画面タスクトレイアイコンキー
        /// </summary>
        public static string MSG_KEYSUB_TASKTRAYICON = "TaskTrayIcon";
        /// <summary>
        /// キャンセルボタンキー
        /// </summary>
        public static string MSG_KEYSUB_BTNCANCEL = "BtnCancel";
        /// <summary>
        /// 適用ボタンキー
        /// </summary>
        public static string MSG_KEYSUB_BTNAPPLY = "BtnApply";
        /// <summary>
        /// 全選択ボタンキー
        /// </summary>
        public static string MSG_KEYSUB_BTNALLCHECK = "BtnAllCheck";
        /// <summary>
        /// 全解除ボタンキー
        /// </summary>
        public static string MSG_KEYSUB_BTNALLCLEAR = "BtnAllClear";
        /// <summary>
        /// 起動するボタンキー
        /// </summary>
        public static string MSG_KEYSUB_BTNSTARTUP = "BtnStartUp";
        /// <summary>
        /// 体験版ボタンキー
        /// </summary>
        public static string MSG_KEYSUB_BTNTRIAL = "BtnTrial";
        /// <summary>
        /// 終了ボタンキー
        /// </summary>
        public static string MSG_KEYSUB_BTNCLOSE = "BtnClose";
        /// <summary>
        /// ライセンス情報キー
        /// </summary>
        public static string MSG_KEYSUB_ABOUTLICENSE = "AboutLicense";
        /// <summary>
        /// シリアル番号入力ボタンキー
        /// </summary>
        public static string MSG_KEYSUB_BTNINPUT = "BtnInput";
        /// <summary>
        /// シリアル番号入力キー
        /// </summary>
        public static string MSG_KEYSUB_INPUTNO = "InputNo";
        /// <summary>
        /// 登録ボタンキー
        /// </summary>
        public static string MSG_KEYSUB_BTNREGISTER = "BtnRegister";
        /// <summary>
        /// 非活性フォーム上に表示するメッセージキー
        /// </summary>
        public static string MSG_KEYSUB_WAIT = "Wait";
        /// <summary>
        /// ペン選択ダイアログキー
        /// </summary>
        public static string MSG_KEYSUB_PENLIST = "PenList";
        /// <summary>
        /// 印刷キー
        /// </summary>
        public static string MSG_KEYSUB_PRINTNAME = "PrintName";
        /// <summary>
        /// 環境設定タイトルキー
        /// </summary>
        public static string MSG_KEYSUB_APPSETTINGSTITLE = "AppSettingTitle";
        /// <summary>
        /// GB表示オプションラベルキー
        /// </summary>
        public static string MSG_KEYSUB_ASGBQUALITY = "ASGBQuality";
        /// <summary>
        /// RB表示オプション（速度優先）キー
        /// </summary>
        public static string MSG_KEYSUB_ASRBSPEED = "ASRBSpeed";
        /// <summary>
        /// RB表示オプション（画質優先）キー
        /// </summary>
        public static string MSG_KEYSUB_ASRBQUALITY = "ASRBQuality";
        /// <summary>
        /// GB表示形式ラベルキー
        /// </summary>
        public static string MSG_KEYSUB_ASGBWINDOW = "ASGBWindow";
        /// <summary>
        /// RB表示形式（全画面）キー
        /// </summary>
        public static string MSG_KEYSUB_ASRBFULL = "ASRBFull";
        /// <summary>
        /// RB表示形式（ウィンドウ）キー
        /// </summary>
        public static string MSG_KEYSUB_ASRBWINDOW = "ASRBWindow";
        /// <summary>
        /// 更新ボタンキー
        /// </summary>
        public static string MSG_KEYSUB_ASBTNUPDATE = "ASBtnUpdate";
        /// <summary>
        /// 閉じるボタンキー
        /// </summary>
        public static string MSG_KEYSUB_ASBTNCLOSE = "ASBtnClose";
        /// <summary>
        /// キャリブレーションタイトルキー
        /// </summary>
        public static string MSG_KEYSUB_CALIBRATION = "Calibration";
        /// <summary>
        /// 自動キャリブレーションボタンキー
        /// </summary>
        public static string MSG_KEYSUB_AUTOCALIBRATION = "AutoCalibration";
        /// <summary>
        /// バージョン情報タイトルキー
        /// </summary>
        public static string MSG_KEYSUB_VERSIONINFO = "VersionInfo";
        /// <summary>
        /// バージョン情報バージョンキー
        /// </summary>
        public static string MSG_KEYSUB_VERSION = "Version";

        /// <summary>
        /// デスクトップ画像の保存時のデフォルトファイル名キー
        /// </summary>
        public static string MSG_KEYSUB_DEFAULTDSTNAME = "DefaultDSTName";

        // INFORMATIONセッションのキー

        /// <summary>
        /// タイトルキー
        /// </summary>
        public static string MSG_KEYINF_TITLE = "InformationTitle";
        /// <summary>
        /// 終了時確認メッセージキー
        /// </summary>
        public static string MSG_KEYINF_CLOSE = "Close";
        /// <summary>
        /// ぷれぜんてーしょん終了時の保存確認メッセージキー
        /// </summary>
        public static string MSG_KEYINF_SAVEPPGBEFORECLOSE = "SavePPGBeforeClose";
        /// <summary>
        /// デスクトップ描画データ終了時の保存確認メッセージキー
        /// </summary>
        public static string MSG_KEYINF_SAVEDSTBEFORECLOSE = "SaveDSTBeforeClose";
        /// <summary>
        /// ファイルを開く前の保存確認メッセージキー
        /// </summary>
        public static string MSG_KEYINF_OPEN = "Open";
        /// <summary>
        /// ページクリア確認メッセージキー
        /// </summary>
        public static string MSG_KEYINF_PAGECLEAR = "PageClear";
        /// <summary>
        /// オールクリア確認メッセージキー
        /// </summary>
        public static string MSG_KEYINF_ALLCLEAR = "AllClear";
        /// <summary>
        /// ページ削除確認メッセージキー
        /// </summary>
        public static string MSG_KEYINF_PAGEDEL = "PageDelete";
        /// <summary>
        /// 画像貼付シート登録確認メッセージキー
        /// </summary>
        public static string MSG_KEYINF_DIAGRAMADDRSET = "DiagramAddrSet";
        /// <summary>
        /// 画像貼付シート登録完了メッセージキー
        /// </summary>
        public static string MSG_KEYINF_DIAGRAMADDRCMP = "DiagramAddrCmp";
        /// <summary>
        /// アプリケーション起動ログメッセージキー
        /// </summary>
        public static string MSG_KEYINF_LOGAPPSTART = "LogAppStart";
        /// <summary>
        /// アプリケーション設定ファイル更新完了メッセージキー
        /// </summary>
        public static string MSG_KEYINF_APPSETTINGUPDATE = "AppSettingUpdate";
        /// <summary>
        /// 更新キャプチャ上限到達確認メッセージキー
        /// </summary>
        public static string MSG_KEYINF_CAPTUREUPDATE = "CaptureUpdate";
        /// <summary>
        /// 越えているページの不表示メッセージキー
        /// </summary>
        public static string MSG_KEYINF_MAXCAPTURE = "MaxCapture";

        // RIGHTCLICKセッションのキー

        /// <summary>
        /// 右クリックメニューのキー：未使用のためEmptyメッセージ
        /// </summary>
        public static string MSG_KEYRC_RIGHTCLICK = "RightClick";

        // ERRORセッションのキー

        /// <summary>
        /// タイトルキー
        /// </summary>
        public static string MSG_KEYERR_TITLE = "ErrorTitle";
        /// <summary>
        /// DSPDがインストールされていないメッセージキー
        /// </summary>
        public static string MSG_KEYERR_DSPD = "Dspd";
        /// <summary>
        /// PPInfo.xml読込みエラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_PPFILE_READ = "PPInfoFileRead";
        /// <summary>
        /// App.xml読込みエラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_APPFILE_READ = "AppFileRead";
        /// <summary>
        /// AFT.PAD読込みエラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_PADFILE_READ = "AftPadFileRead";
        /// <summary>
        /// アプリケーション設定ファイル読込みエラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_ASFILE_READ = "AppSettingsFileRead";
        /// <summary>
        /// Presentation.ini読込みエラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_PREFILE_READ = "PreseIniFileRead";
        /// <summary>
        /// DesktopDrawing.ini読込みエラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_DESKFILE_READ = "DesktopIniFileRead";
        /// <summary>
        /// settings.xml読込みエラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_SETFILE_READ = "SettingsFileRead";
        /// <summary>
        /// settings.xmlファイルが存在しないエラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_SETFILE_EXIST = "SettingsFileExist";
        /// <summary>
        /// シリアル番号が異常エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_INPUTVALUE = "InputValue";
        /// <summary>
        /// 画像貼付失敗エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_PASTEIMAGE = "PasteImage";
        /// <summary>
        /// 操作説明の画像ファイルが見つからないエラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_HELPFILE_EXIST = "HelpFileExist";
        /// <summary>
        /// 各ファイル読込みエラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_FILE_READ = "FileRead";
        /// <summary>
        /// PPGファイル読込みエラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_PPGFILE_READ = "PpgFileRead";
        /// <summary>
        /// DSTファイル読込みエラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_DSTFILE_READ = "DstFileRead";
        /// <summary>
        /// 資料の保存に失敗エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_SAVE = "Save";
        /// <summary>
        /// 資料の印刷に失敗エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_PRINT = "Print";
        /// <summary>
        /// 背景画像処理に失敗エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_BGIMAGE = "Bgimage";
        /// <summary>
        /// 新規ページ作成に失敗エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_NEWPAGE = "NewPage";
        /// <summary>
        /// 書画カメラ用ページ作成に失敗エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_DOCCAMERAPAGE = "DocCameraPage";
        /// <summary>
        /// JPEG画像表示ライブラリ処理エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_IMAGECONTROL = "ImageControl";
        /// <summary>
        /// DLL読込み失敗エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_STARTUP = "StartUp";
        /// <summary>
        /// シリアル番号が不正エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_LICENSE = "License";
        /// <summary>
        /// デスックトップ軌跡描画中に資料を読み込んだ場合のエラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_DRAWING = "Drawing";
        /// <summary>
        /// デスクトップ軌跡描画に失敗エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_DRAWIMAGE = "DrawImage";
        /// <summary>
        /// 追加起動エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_STARTED = "Started";
        /// <summary>
        /// 再描画エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_REDRAW = "Redraw";
        /// <summary>
        /// 別プロセスアプリ起動失敗エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_APPSTARTPROCESS = "AppStartProcess";
        /// <summary>
        /// リモートイベント呼び出しエラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_REMOTING = "Remoting";
        /// <summary>
        /// アプリケーション終了エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_APPCLOSE = "AppClose";
        /// <summary>
        /// Buttonファイル作成失敗エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_CREATEDBUTTON = "CreatedButton";
        /// <summary>
        /// 画像貼付シートデータ不正エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_DIAGRAMSETZIP = "DiagramSetZip";
        /// <summary>
        /// 画像貼付シートデータ読込みエラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_DIAGRAMSET = "DiagramSet";
        /// <summary>
        /// 画像貼付シート最大ページエラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_DIAGRAMPAGEMAX = "DiagramPageMax";
        /// <summary>
        /// 画像貼付シート最大枠エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_DIAGRAMAREAMAX = "DiagramAreaMax";
        /// <summary>
        /// アプリケーション設定ファイル更新失敗エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_APPSETTINGUPDATEERR = "AppSettingUpdateErr";
        /// <summary>
        /// アプリケーション設定ファイル更新アプリ存在エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_APPSETTINGUPDATEEXIST = "AppSettingUpdateExist";
        /// <summary>
        /// ページ表示エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_PAGE_DISPLAY = "PageDisplay";
        /// <summary>
        /// PPInstallエラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_PPINSTALL = "PPInstall";
        /// <summary>
        /// パフォーマンス不足エラーメッセージキー
        /// </summary>
        public static string MSG_KEYERR_PERFORMANCE = "Performance";


        /// <summary>
        /// Iniファイルから取得したメッセージリスト
        /// </summary>
        private static Dictionary<string, MessageSetting> Messages = new Dictionary<string, MessageSetting>();

        /// <summary>
        /// message.iniのパス
        /// </summary>
        private static string Path_Message = null;

        /// <summary>
        /// セッションリスト
        /// </summary>
        private static string[] Sections = new string[] { MSG_SEC_MOUSE, MSG_SEC_SUB, MSG_SEC_INF, MSG_SEC_RC, MSG_SEC_ERR };

        /// <summary>
        /// Logディレクトリのパス
        /// </summary>
        private static string Dir_Log = null;

        /// <summary>
        /// 静的コンストラクタ
        /// </summary>
        static MessageProperties()
        {
            // Static field initializers have already run when this body starts, so Messages is an
            // empty dictionary and Sections already holds the five section names in the order
            // MOUSE, SUBDIALOG, INFORMATION, RIGHTCLICK, ERROR. The ini file is looked for under
            // the machine-wide common program files folder, not under the user's profile.
            string dir_app = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
            // The two CommonProperties names are joined with a backslash before Path.Combine, so
            // they become two nested folder levels under the common program files folder. The same
            // pair of names is reused for the log folder at 521.
            dir_app = System.IO.Path.Combine(dir_app, CommonProperties.COMPANYNAME + "\\" + CommonProperties.FLDNAME);
            // The path is computed once per process and is only read by the ReadIniFile call at
            // 648. A message.ini placed anywhere else is not seen.
            Path_Message = System.IO.Path.Combine(dir_app, "message.ini");

            // 実行ユーザのテンポラリディレクトリのパス取得
            try
            {
                // The log folder sits under the running user's temp path, so each Windows user
                // gets a separate set of log files. If GetTempPath or Combine throws here, Dir_Log
                // stays null and the empty catch lets initialization carry on. writeLog then fails
                // inside its own try at 763 and only traces the error.
                Dir_Log = System.IO.Path.Combine(Path.GetTempPath(), CommonProperties.COMPANYNAME + "\\" + CommonProperties.FLDNAME);
                // ディレクトリがなければ作る
                if (!Directory.Exists(Dir_Log))
                {
                    // CreateDirectory also creates any missing parent folders, so both nested
                    // levels from the combined name appear in one call. Creating the folder here
                    // means writeLog never needs to check for it before opening a file.
                    Directory.CreateDirectory(Dir_Log);
                }
            }
            catch
            {

            }

            // メッセージリストのインスタンスを取る。メッセージを追加
            Messages.Add(MSG_KEYMOUSE_NAME, new MessageSetting(MSG_SEC_MOUSE, MSG_KEYMOUSE_NAME, "MOUSE"));

            // Each Add stores the constant twice, as the dictionary key and as the ini key,
            // together with the section that GetMessage later passes to GetText. Dictionary.Add
            // throws on a repeated key, and an exception escaping a static constructor makes the
            // whole class unusable through TypeInitializationException, so a new constant must not
            // reuse an existing key string. This first group belongs to the SUBDIALOG section.
            Messages.Add(MSG_KEYSUB_DISPSET_TITLE, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_DISPSET_TITLE, "ディスプレイ設定"));
            Messages.Add(MSG_KEYSUB_PAPERSET_TITLE, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_PAPERSET_TITLE, "用紙設定"));
            Messages.Add(MSG_KEYSUB_PAPERDETAILSET_TITLE, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_PAPERDETAILSET_TITLE, "用紙設定（詳細）"));
            // The two range prompts sit above the four short direction labels that follow (up,
            // down, left, right). Each label ends in a full-width colon, so any ini override
            // should keep that colon if the dialog layout relies on it.
            Messages.Add(MSG_KEYSUB_DISPSPACESET, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_DISPSPACESET, "ディスプレイ上のカーソル移動範囲を設定してください。"));
            Messages.Add(MSG_KEYSUB_PAPERDSPACESET, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_PAPERDSPACESET, "紙上のデジタルペン操作範囲を設定してください。"));
            Messages.Add(MSG_KEYSUB_SPACEUP, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_SPACEUP, "上："));
            Messages.Add(MSG_KEYSUB_SPACEDOWN, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_SPACEDOWN, "下："));
            Messages.Add(MSG_KEYSUB_SPACELEFT, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_SPACELEFT, "左："));
            Messages.Add(MSG_KEYSUB_SPACERIGHT, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_SPACERIGHT, "右："));
            Messages.Add(MSG_KEYSUB_SHEETDIC, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_SHEETDIC, "印刷した用紙の向きを選択してください。"));
            // The orientation and sheet-type choices are stored as separate keys (V and H, Slide
            // and Note) rather than as one list. This lets each radio button or item be relabelled
            // on its own from the ini file.
            Messages.Add(MSG_KEYSUB_SHEETDIC_V, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_SHEETDIC_V, "縦"));
            Messages.Add(MSG_KEYSUB_SHEETDIC_H, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_SHEETDIC_H, "横"));
            Messages.Add(MSG_KEYSUB_SHEETTYPE, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_SHEETTYPE, "印刷した用紙のタイプを選択してください。"));
            Messages.Add(MSG_KEYSUB_SHEETTYPE_SLIDE, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_SHEETTYPE_SLIDE, "スライド"));
            Messages.Add(MSG_KEYSUB_SHEETTYPE_NOTE, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_SHEETTYPE_NOTE, "ノート"));
            Messages.Add(MSG_KEYSUB_SHEETSIZE, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_SHEETSIZE, "印刷した用紙のサイズを選択してください。"));
            // The main window title and the tray icon text get the same default but different
            // keys. Because of that, an ini entry can change one of them without touching the
            // other.
            Messages.Add(MSG_KEYSUB_OPENSTAGE, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_OPENSTAGE, "InteractiveWhiteboardforDORDARIO"));
            Messages.Add(MSG_KEYSUB_TASKTRAYICON, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_TASKTRAYICON, "InteractiveWhiteboardforDORDARIO"));
            Messages.Add(MSG_KEYSUB_BTNCANCEL, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_BTNCANCEL, "キャンセル"));
            Messages.Add(MSG_KEYSUB_BTNAPPLY, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_BTNAPPLY, "適用"));
            Messages.Add(MSG_KEYSUB_BTNALLCHECK, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_BTNALLCHECK, "全選択"));
            Messages.Add(MSG_KEYSUB_BTNALLCLEAR, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_BTNALLCLEAR, "全解除"));
            Messages.Add(MSG_KEYSUB_BTNSTARTUP, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_BTNSTARTUP, "起動する"));
            Messages.Add(MSG_KEYSUB_BTNTRIAL, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_BTNTRIAL, "体験版"));
            Messages.Add(MSG_KEYSUB_BTNCLOSE, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_BTNCLOSE, "終了"));
            // The default text may be long and holds a full paragraph of licence wording.
            // GetMessage returns it unchanged, so any line wrapping is left to the control that
            // shows it.
            Messages.Add(MSG_KEYSUB_ABOUTLICENSE, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_ABOUTLICENSE, "本製品のご利用には、製品に付属する使用許諾書に同意の上、シリアルキーの入力が必要です。尚、初回インストール日より30日間に限り、評価目的で試用することができます。"));
            Messages.Add(MSG_KEYSUB_BTNINPUT, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_BTNINPUT, "シリアルキーを入力する"));
            Messages.Add(MSG_KEYSUB_INPUTNO, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_INPUTNO, "シリアルキーを入力してください。"));
            Messages.Add(MSG_KEYSUB_BTNREGISTER, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_BTNREGISTER, "登録"));
            // This text is the notice drawn on a form while it is disabled. Because it is
            // registered like every other entry, it can be overridden in the SUBDIALOG section of
            // message.ini.
            Messages.Add(MSG_KEYSUB_WAIT, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_WAIT, "処理中です。しばらくお待ちください..."));
            Messages.Add(MSG_KEYSUB_PENLIST, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_PENLIST, "表示するペンを選択してください。"));
            Messages.Add(MSG_KEYSUB_PRINTNAME, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_PRINTNAME, "印刷"));
            Messages.Add(MSG_KEYSUB_APPSETTINGSTITLE, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_APPSETTINGSTITLE, "環境設定"));
            // The application-settings group pairs one group-box caption with two radio-button
            // labels, first for image quality versus speed and then for full-screen versus
            // windowed display. Each label has its own key.
            Messages.Add(MSG_KEYSUB_ASGBQUALITY, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_ASGBQUALITY, "背景画像の表示オプションを切り替えます。"));
            Messages.Add(MSG_KEYSUB_ASRBSPEED, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_ASRBSPEED, "速度優先"));
            Messages.Add(MSG_KEYSUB_ASRBQUALITY, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_ASRBQUALITY, "画質優先"));
            Messages.Add(MSG_KEYSUB_ASGBWINDOW, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_ASGBWINDOW, "プレゼンテーションモードの表示形式を切り替えます。"));
            Messages.Add(MSG_KEYSUB_ASRBFULL, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_ASRBFULL, "全画面表示"));
            Messages.Add(MSG_KEYSUB_ASRBWINDOW, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_ASRBWINDOW, "ウィンドウ表示"));
            Messages.Add(MSG_KEYSUB_ASBTNUPDATE, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_ASBTNUPDATE, "更新"));
            Messages.Add(MSG_KEYSUB_ASBTNCLOSE, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_ASBTNCLOSE, "閉じる"));
            Messages.Add(MSG_KEYSUB_CALIBRATION, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_CALIBRATION, "キャリブレーション"));
            Messages.Add(MSG_KEYSUB_AUTOCALIBRATION, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_AUTOCALIBRATION, "毎回キャリブレーションを行う"));
            Messages.Add(MSG_KEYSUB_VERSIONINFO, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_VERSIONINFO, "バージョン情報"));
            // The version line is built into the default text rather than read from the assembly.
            // It changes only when this default or the matching ini entry changes.
            Messages.Add(MSG_KEYSUB_VERSION, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_VERSION, "InteractiveWhiteboardforDORDARIO バージョン 2.0.0"));
            // This entry is a default file name for saving desktop images, not a message for the
            // user. It still goes through GetMessage, so the ini file can change the suggested
            // name.
            Messages.Add(MSG_KEYSUB_DEFAULTDSTNAME, new MessageSetting(MSG_SEC_SUB, MSG_KEYSUB_DEFAULTDSTNAME, "DesktopImage"));

            // This is the start of the INFORMATION section. Its title key is the caption that
            // ShowInfoMessage and both ShowQuestMessage overloads pass to MessageBox.Show.
            Messages.Add(MSG_KEYINF_TITLE, new MessageSetting(MSG_SEC_INF, MSG_KEYINF_TITLE, "確認"));
            Messages.Add(MSG_KEYINF_CLOSE, new MessageSetting(MSG_SEC_INF, MSG_KEYINF_CLOSE, "終了しますか？"));
            Messages.Add(MSG_KEYINF_SAVEPPGBEFORECLOSE, new MessageSetting(MSG_SEC_INF, MSG_KEYINF_SAVEPPGBEFORECLOSE, "終了する前にプレゼンテーションデータを保存しますか？"));
            Messages.Add(MSG_KEYINF_SAVEDSTBEFORECLOSE, new MessageSetting(MSG_SEC_INF, MSG_KEYINF_SAVEDSTBEFORECLOSE, "終了する前にデスクトップ描画データを保存しますか？"));
            Messages.Add(MSG_KEYINF_OPEN, new MessageSetting(MSG_SEC_INF, MSG_KEYINF_OPEN, "別のファイルを開く前にデータを保存しますか？"));
            // The clear and delete prompts are confirmation questions. Callers show them through
            // ShowQuestMessage and act only on the DialogResult they get back.
            Messages.Add(MSG_KEYINF_PAGECLEAR, new MessageSetting(MSG_SEC_INF, MSG_KEYINF_PAGECLEAR, "削除したデータは元に戻せません。表示ページのデータを削除しますか？"));
            Messages.Add(MSG_KEYINF_ALLCLEAR, new MessageSetting(MSG_SEC_INF, MSG_KEYINF_ALLCLEAR, "削除したデータは元に戻せません。全ページのデータを削除しますか？"));
            Messages.Add(MSG_KEYINF_PAGEDEL, new MessageSetting(MSG_SEC_INF, MSG_KEYINF_PAGEDEL, "削除したページは元に戻せません。表示ページを削除しますか？"));
            // The \n inside the default text is a real line break in the C# string, and MessageBox
            // shows it as a second line. An override in the ini file gets a line break only if the
            // reader that processes it produces one.
            Messages.Add(MSG_KEYINF_DIAGRAMADDRSET, new MessageSetting(MSG_SEC_INF, MSG_KEYINF_DIAGRAMADDRSET, "同じドットパターンアドレスの画像挿入シートがすでに登録されています。\n上書きしますか？"));
            Messages.Add(MSG_KEYINF_DIAGRAMADDRCMP, new MessageSetting(MSG_SEC_INF, MSG_KEYINF_DIAGRAMADDRCMP, "画像挿入シートの登録が完了しました。"));
            // This short text is a log entry used when the application starts, not a dialog
            // message. It is meant to be combined with a prefix and written through writeLog.
            Messages.Add(MSG_KEYINF_LOGAPPSTART, new MessageSetting(MSG_SEC_INF, MSG_KEYINF_LOGAPPSTART, "起動"));
            Messages.Add(MSG_KEYINF_APPSETTINGUPDATE, new MessageSetting(MSG_SEC_INF, MSG_KEYINF_APPSETTINGUPDATE, "アプリケーション設定ファイルを更新しました。\n更新した値は、アプリケーション再起動後に反映されます。"));
            Messages.Add(MSG_KEYINF_CAPTUREUPDATE, new MessageSetting(MSG_SEC_INF, MSG_KEYINF_CAPTUREUPDATE, "最大ページ数を超えるため、古いページから削除します。よろしいですか？"));
            // The capture-limit pair splits one warning over two lines with \n, in the same way as
            // the settings-update notice at 594.
            Messages.Add(MSG_KEYINF_MAXCAPTURE, new MessageSetting(MSG_SEC_INF, MSG_KEYINF_MAXCAPTURE, "最大ページ数を超えています。\n超えたページは表示されません。"));

            // The entry is kept even though its default text is empty. It still has a dictionary
            // key, so GetMessage asks GetText for the RIGHTCLICK section instead of taking the
            // unknown-key return at 669.
            Messages.Add(MSG_KEYRC_RIGHTCLICK, new MessageSetting(MSG_SEC_RC, MSG_KEYRC_RIGHTCLICK, ""));

            // This is the start of the ERROR section. Its title key is the caption that
            // ShowErrorMessage uses for every error box, whether or not a core window handle is
            // given.
            Messages.Add(MSG_KEYERR_TITLE, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_TITLE, "エラー"));
            Messages.Add(MSG_KEYERR_DSPD, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_DSPD, "DSPDがインストールされていません。"));
            // The file-read errors name each settings file in their default text. A maintainer who
            // renames one of these files should update both the default here and any ini override.
            Messages.Add(MSG_KEYERR_PPFILE_READ, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_PPFILE_READ, "PPInfo.xmlファイルの読込みに失敗しました。"));
            Messages.Add(MSG_KEYERR_APPFILE_READ, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_APPFILE_READ, "App.xmlファイルの読込みに失敗しました。"));
            Messages.Add(MSG_KEYERR_PADFILE_READ, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_PADFILE_READ, "AFT/PADファイルの読込みに失敗しました。"));
            Messages.Add(MSG_KEYERR_ASFILE_READ, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_ASFILE_READ, "アプリケーション設定ファイルの読込みに失敗しました。"));
            Messages.Add(MSG_KEYERR_PREFILE_READ, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_PREFILE_READ, "Presentation.iniの読込みに失敗しました。"));
            Messages.Add(MSG_KEYERR_DESKFILE_READ, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_DESKFILE_READ, "DesktopDrawing.iniの読込みに失敗しました。"));
            Messages.Add(MSG_KEYERR_SETFILE_READ, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_SETFILE_READ, "動作設定ファイルの読込みに失敗しました。"));
            Messages.Add(MSG_KEYERR_SETFILE_EXIST, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_SETFILE_EXIST, "対応する動作設定ファイルが存在しません。"));
            Messages.Add(MSG_KEYERR_INPUTVALUE, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_INPUTVALUE, "入力された値が不正です。"));
            Messages.Add(MSG_KEYERR_PASTEIMAGE, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_PASTEIMAGE, "画像貼付に失敗しました。"));
            Messages.Add(MSG_KEYERR_HELPFILE_EXIST, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_HELPFILE_EXIST, "ヘルプファイルが見つかりません。"));
            Messages.Add(MSG_KEYERR_PPGFILE_READ, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_PPGFILE_READ, "PPGファイル読込みに失敗しました。"));
            Messages.Add(MSG_KEYERR_DSTFILE_READ, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_DSTFILE_READ, "DSTファイル読込みに失敗しました。"));


            // This is the general load-failure text. It stands alongside the file-specific keys
            // above, so callers can choose a detailed or a generic message.
            Messages.Add(MSG_KEYERR_FILE_READ, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_FILE_READ, "資料の読込みに失敗しました。"));
            Messages.Add(MSG_KEYERR_SAVE, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_SAVE, "保存に失敗しました。"));
            Messages.Add(MSG_KEYERR_PRINT, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_PRINT, "印刷に失敗しました。"));
            Messages.Add(MSG_KEYERR_BGIMAGE, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_BGIMAGE, "背景画像の読込みに失敗しました。"));
            Messages.Add(MSG_KEYERR_NEWPAGE, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_NEWPAGE, "ページ作成に失敗しました。"));
            Messages.Add(MSG_KEYERR_DOCCAMERAPAGE, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_DOCCAMERAPAGE, "書画カメラ用ページ作成に失敗しました。"));
            Messages.Add(MSG_KEYERR_IMAGECONTROL, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_IMAGECONTROL, "JPEG画像表示ライブラリの画像処理に失敗しました。"));

            // This is the failure text used at startup. It is registered in the same way as the
            // others, so it can be shown even when message.ini is missing, as long as GetText
            // returns the default it is given.
            Messages.Add(MSG_KEYERR_STARTUP, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_STARTUP, "アプリケーションの起動に失敗しました。"));
            Messages.Add(MSG_KEYERR_LICENSE, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_LICENSE, "入力されたシリアルキーが間違っています。"));
            Messages.Add(MSG_KEYERR_DRAWING, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_DRAWING, "描画中です。描画処理完了後に行ってください。"));
            Messages.Add(MSG_KEYERR_DRAWIMAGE, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_DRAWIMAGE, "画像の描画に失敗しました。"));
            // This is the text shown when a second instance is started. It is fixed here and does
            // not take the window title from 552, so changing one does not change the other.
            Messages.Add(MSG_KEYERR_STARTED, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_STARTED, "すでにInteractiveWhiteboardforCASIOを起動しています。"));
            Messages.Add(MSG_KEYERR_REDRAW, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_REDRAW, "描画に失敗しました。データを保存してください。"));
            Messages.Add(MSG_KEYERR_APPSTARTPROCESS, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_APPSTARTPROCESS, "ペンデータ送信先アプリケーションの起動に失敗しました。"));
            Messages.Add(MSG_KEYERR_REMOTING, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_REMOTING, "リモートイベントの呼び出しに失敗しました。"));
            Messages.Add(MSG_KEYERR_APPCLOSE, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_APPCLOSE, "アプリケーションの終了に失敗しました。"));
            Messages.Add(MSG_KEYERR_CREATEDBUTTON, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_CREATEDBUTTON, "アプリケーションボタンの作成に失敗しました。"));
            Messages.Add(MSG_KEYERR_DIAGRAMSETZIP, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_DIAGRAMSETZIP, "有効な画像挿入シートデータではありません。"));
            Messages.Add(MSG_KEYERR_DIAGRAMSET, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_DIAGRAMSET, "画像挿入シートの設定に失敗しました。"));
            // The two limit errors for image insert sheets are separate keys, one for the page
            // limit and one for the area limit. Callers can then report which limit was reached.
            Messages.Add(MSG_KEYERR_DIAGRAMPAGEMAX, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_DIAGRAMPAGEMAX, "画像挿入シートのページ数が最大ページ数に達したため、読み込みできません。"));
            Messages.Add(MSG_KEYERR_DIAGRAMAREAMAX, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_DIAGRAMAREAMAX, "画像挿入シートのエリア数が最大数を超えているため、読み込みできません。"));
            Messages.Add(MSG_KEYERR_APPSETTINGUPDATEERR, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_APPSETTINGUPDATEERR, "アプリケーション設定ファイルの更新に失敗しました。"));
            Messages.Add(MSG_KEYERR_APPSETTINGUPDATEEXIST, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_APPSETTINGUPDATEEXIST, "設定ファイル更新アプリケーションが見つかりません。"));
            Messages.Add(MSG_KEYERR_PAGE_DISPLAY, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_PAGE_DISPLAY, "ページの表示に失敗しました。"));
            Messages.Add(MSG_KEYERR_PPINSTALL, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_PPINSTALL, "PowerPointがインストールされていません。"));
            // This is the last registration. The ini read below must come after all entries are
            // added, and everything in this constructor runs before any GetMessage call can take
            // place.
            Messages.Add(MSG_KEYERR_PERFORMANCE, new MessageSetting(MSG_SEC_ERR, MSG_KEYERR_PERFORMANCE, "PCのパフォーマンスが不足しているため、正しく動作しない可能性があります。\nアプリケーションを再起動してください。"));

            // Iniファイルのメッセージ部分の読込み
            try
            {
                // The path from 516 and all five section names are handed over in one call. Any
                // exception is swallowed, so a missing or unreadable message.ini does not stop the
                // class from initializing, and the registered defaults remain available to pass to
                // GetText.
                TextHelper.TextHelper.ReadIniFile(Path_Message, Sections);
            }
            catch
            {

            }
        }

        /// <summary>
        /// メッセージを取得する
        /// </summary>
        /// <param name="key">メッセージID</param>
        /// <returns>メッセージが見つかれば、メッセージ。見つからなければ空文字</returns>
        public static string GetMessage(string key)
        {
            // 存在しているか
            if (Messages.ContainsKey(key))
            {
                // The stored MessageSetting supplies the section, the ini key and the built-in
                // default, and all three go to GetText. The dictionary is indexed three times for
                // the same entry. The key must be a string whose value was registered; passing
                // null makes ContainsKey throw ArgumentNullException.
                return TextHelper.TextHelper.GetText(Messages[key].Section, Messages[key].Key, Messages[key].DefaltMsg);
            }

            // A key never passed to Messages.Add ends here. One example is a MSG_ field whose
            // value was changed after initialization, since the public fields are not readonly and
            // the dictionary still holds the old strings. Another is one of the LOG_NAME_
            // prefixes.
            return "";
        }

        #region エラーメッセージ

        /// <summary>
        /// エラーメッセージを出力する
        /// </summary>
        /// <param name="coreHandle">Coreのウィンドウハンドル</param>
        /// <param name="strMessage">メッセージ</param>
        public static void ShowErrorMessage(IntPtr coreHandle, string strMessage)
        {
            // Nullチェック
            if (coreHandle != IntPtr.Zero)
            {
                // Coreを無効に
                EmulationCtrl.SendMessageDisabled(coreHandle);

                // メッセージを出力
                MessageBox.Show(strMessage, GetMessage(MSG_KEYERR_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                // Coreを有効に
                EmulationCtrl.SendMessageEnabled(coreHandle);
            }
            else
            {
                // メッセージを出力
                MessageBox.Show(strMessage, GetMessage(MSG_KEYERR_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion

        #region インフォメーションメッセージ

        /// <summary>
        /// 確認メッセージを出力する
        /// </summary>
        /// <param name="coreHandle">Coreのウィンドウハンドル</param>
        /// <param name="strMessage">メッセージ</param>
        public static void ShowInfoMessage(IntPtr coreHandle, string strMessage)
        {
            // メッセージを出力
            MessageBox.Show(strMessage, GetMessage(MSG_KEYINF_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region クエッションメッセージ

        /// <summary>
        /// This is the native user32 call used only by the owner-window overload of
        /// ShowQuestMessage. ShowErrorMessage takes a different route and, when the core handle is
        /// non-zero, calls EmulationCtrl.SendMessageDisabled before its box and SendMessageEnabled
        /// after it.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// 確認メッセージを出力する
        /// </summary>
        /// <param name="coreHandle">Coreのウィンドウハンドル</param>
        /// <param name="strMessage">メッセージ</param>
        /// <param name="btn">出力ボタン</param>
        /// <returns>選択結果</returns>
        public static DialogResult ShowQuestMessage(IntPtr coreHandle, string strMessage, MessageBoxButtons btn)
        {
            // メッセージを出力
            return MessageBox.Show(strMessage, GetMessage(MSG_KEYINF_TITLE), btn, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 確認メッセージを出力する()
        /// </summary>
        /// <param name="coreHandle">Coreのウィンドウハンドル</param>
        /// <param name="strMessage">メッセージ</param>
        /// <param name="btn">出力ボタン</param>
        /// <returns>選択結果</returns>
        public static DialogResult ShowQuestMessage(IntPtr coreHandle, string strMessage, MessageBoxButtons btn, Form ownerWIndow)
        {
            // Form implements IWin32Window, so this assignment is a plain reference conversion. If
            // ownerWIndow is null, reading Handle on the next line throws NullReferenceException.
            IWin32Window win = ownerWIndow;
            // The owner window is brought to the front before the modal box opens, so the box
            // appears over it. The bool result is not checked, and the box is shown whether or not
            // Windows allowed the window to become the foreground window.
            SetForegroundWindow(win.Handle);

            // メッセージを出力
            return MessageBox.Show(win, strMessage, GetMessage(MSG_KEYINF_TITLE), btn, MessageBoxIcon.Information);
        }
        #endregion

        #region ログメッセージ

        /// <summary>
        /// ログメッセージを出力する
        /// </summary>
        /// <param name="fileName">ファイル名の頭に付上するロット名</param>
        /// <param name="strMsg">メッセージ</param>
        public static void writeLog(string fileName, string strMsg)
        {
            // All file work is wrapped in this try, so logging never throws back to the caller. A
            // missing folder, a null Dir_Log or a locked file only produces a trace line.
            try
            {
                // The file name is the prefix, then the current year and month as six digits, then
                // .log. For example, prefix core_ gives core_YYYYMM.log, so each prefix starts a
                // new file each month and adds to the same file within that month.
                string logPath = System.IO.Path.Combine(Dir_Log, fileName + System.DateTime.Now.ToString("yyyyMM") + ".log");
                // The true argument opens the file in append mode and creates it if it does not
                // exist. Every line is encoded as Shift-JIS, which keeps the Japanese message
                // texts readable in the log.
                StreamWriter sw = new StreamWriter(logPath, true,
                    System.Text.Encoding.GetEncoding("shift_jis"));
                // Disposing the writer at the end of the using block flushes the line and releases
                // the file. This also happens when WriteLine throws, so the next writeLog call can
                // open the same file again.
                using (sw)
                {
                    // Each entry is a timestamp down to milliseconds, a tab, and the message, all
                    // on one line. A message that contains \n will spread over several lines in
                    // the file.
                    sw.WriteLine(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss:fff") + "\t" + strMsg);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message goes to Trace listeners. The exception is not
                // rethrown, and the log line that failed is lost.
                Trace.Write(ex.Message);
            }
        }

        #endregion
    }
}
