/*
 * Stand-in for the maker's pen and mouse library (calrivex.MouseControl), with only the members
 * that calrivex.OpenSTAGE.Common calls. EmulationCtrl disables and enables a window of this
 * process by its handle; any other handle is left alone.
 */
using System;
using System.Windows.Forms;

namespace calrivex.MouseControl
{
    /// <summary>
    /// 印刷方向
    /// </summary>
    public enum PRINT_DIRECTION
    {
        LANDSCAPE
    }

    /// <summary>
    /// 印刷タイプ
    /// </summary>
    public enum PRINT_TYPE
    {
        SHEET_1
    }

    /// <summary>
    /// ウィンドウ制御クラス
    /// </summary>
    public class EmulationCtrl
    {
        /// <summary>
        /// ウィンドウを無効にする
        /// </summary>
        /// <param name="hWnd">ウィンドウハンドル</param>
        public static void SendMessageDisabled(IntPtr hWnd)
        {
            SetEnabled(hWnd, false);
        }

        /// <summary>
        /// ウィンドウを有効にする
        /// </summary>
        /// <param name="hWnd">ウィンドウハンドル</param>
        public static void SendMessageEnabled(IntPtr hWnd)
        {
            SetEnabled(hWnd, true);
        }

        /// <summary>
        /// このプロセスのウィンドウであれば有効・無効を設定する
        /// </summary>
        private static void SetEnabled(IntPtr hWnd, bool enabled)
        {
            Control ctrl = Control.FromHandle(hWnd);
            if (ctrl != null)
            {
                ctrl.Enabled = enabled;
            }
        }
    }
}
