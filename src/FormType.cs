/*
 * Computes the pixel size of a tool window for each of four button layouts and moves a window
 * location so it stays on a screen. The constructor fixes the content length (splitter distance)
 * and the counts of normal and small buttons. getFormSize turns those counts and a layout into a
 * width and height. The two getNext methods advance the shared CurrentControlType through a cycle
 * of layouts. getFormLocation shifts a rectangle's location against the connected screens.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;

namespace calrivex.OpenSTAGE.Common
{
	/// <summary>
	/// フォームのタイプを変更する
	/// </summary>
	public class FormType
	{
		/// <summary>
		/// 通常ボタン幅
		/// </summary>
		public const int BTNWIDTH_NORMAL = 40;
		/// <summary>
		/// 通常ボタン高さ
		/// </summary>
		public const int BTNHEIGHT_NORMAL = 40;
		/// <summary>
		/// 通常ボタン間隔
		/// </summary>
		public const int DISTANCE_NORMAL = 4;

		/// <summary>
		/// 最小化ボタン幅
		/// </summary>
		public const int BTNWIDTH_MIN = 18;
		/// <summary>
		/// 最小化ボタン高さ
		/// </summary>
		public const int BTNHEIGHT_MIN = 18;
		/// <summary>
		/// 最小化ボタン間隔
		/// </summary>
		public const int DISTANCE_MIN = 4;

		/// <summary>
		/// フォームの外枠の幅 縦/横
		/// </summary>
		public const int DISTANCE_BOUNDS = 4;

		/// <summary>
		/// 2分割するジョイント幅
		/// </summary>
		public const int SPLITERWIDTH = 4;


		/// <summary>
		/// フォームの状態を取得する
		/// </summary>
		public enum ControlType
		{
			V1, V2, H1, H2
		}
		/// <summary>
		/// V2 is the starting layout. Both getNext methods advance from whatever value is stored
		/// here, and the property setter can overwrite it.
		/// </summary>
		ControlType _currentControlType = ControlType.V2;

		/// <summary>
		/// 現在の配置を取得・設定する
		/// </summary>
		public ControlType CurrentControlType
		{
			get{ return _currentControlType; }
			set{ _currentControlType = value; }
		}
		

		int _splitterDistance;
		/// <summary>
		/// 第2コンテナの高さ
		/// </summary>
		public int SplitterDistance
		{
			get{ return _splitterDistance; }
		}

		/// <summary>
		/// 通常ボタンの数
		/// </summary>
		int _normalCount;

		/// <summary>
		/// 最小ボタンの数
		/// </summary>
		int _minCount;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="splitterDistance">第2コンテナの高さ</param>
		/// <param name="normalCount">通常ボタンの数</param>
		/// <param name="minCount">最小ボタンの数</param>
		public FormType(int splitterDistance, int normalCount, int minCount)
		{
			_splitterDistance = splitterDistance;
			_normalCount = normalCount;
			_minCount = minCount;
		}

		/// <summary>
		/// 次に遷移すべきフォームのタイプを返す
		/// </summary>
		/// <returns></returns>
		public ControlType getNextformType()
		{
			// Full cycle: H1 → H2 → V2 → V1 → H1. Starting from the default V2, three calls give
			// V1, H1 and H2, and the fourth returns to V2.
			if(_currentControlType.Equals(ControlType.H1))
			{
				_currentControlType = ControlType.H2;
			}
			else if(_currentControlType.Equals(ControlType.H2))
			{
				_currentControlType = ControlType.V2;
			}
			else if(_currentControlType.Equals(ControlType.V2))
			{
				_currentControlType = ControlType.V1;
			}
			else
			{
				_currentControlType = ControlType.H1;
			}
			return _currentControlType;
		}

		/// <summary>
		/// 次に遷移すべきフォームのタイプを返す
		/// </summary>
		/// <returns></returns>
		public ControlType getNextformType_2pattern()
		{
			// Toggles only between H2 and V2. If the current type is H1 or V1, it is left
			// unchanged and returned as is.
			if(_currentControlType.Equals(ControlType.H2))
			{
				_currentControlType = ControlType.V2;
			}
			else if(_currentControlType.Equals(ControlType.V2))
			{
				_currentControlType = ControlType.H2;
			}
			return _currentControlType;
		}

		/// <summary>
		/// 現在のサイズを取得します
		/// </summary>
		/// <param name="ct"></param>
		/// <returns></returns>
		public System.Drawing.Size getFormSize(ControlType ct)
		{
			// 返還値格納所
			Size s = new Size();

				// 横長：タイプ1
			if(ct == ControlType.H1)
			{
				// 一段表示・内容が表示され横長
				s.Height = 4+BTNHEIGHT_NORMAL+DISTANCE_NORMAL*2;
				// Example with splitterDistance 200, normalCount 5 and minCount 4. Height is
				// 4+40+8=52. Width is 4+200+(4+8)+5*40+4*4+2*18+1*4 = 472. Integer division halves
				// minCount, so an odd count such as 5 counts as 2 small buttons.
				s.Width = 4+_splitterDistance+(SPLITERWIDTH+DISTANCE_NORMAL*2)+_normalCount*BTNWIDTH_NORMAL + (_normalCount-1)*DISTANCE_NORMAL + _minCount/2*BTNWIDTH_MIN + (_minCount/2-1)*DISTANCE_MIN;
			}
				// 横長：タイプ2
			else if(ct == ControlType.H2)
			{
				// 二段表示・内容が表示され横長
				s.Width = _splitterDistance + 4 + (BTNWIDTH_NORMAL + DISTANCE_NORMAL)*((_normalCount+1)/2) + (BTNWIDTH_MIN + DISTANCE_MIN)*((_minCount+1)/4) + 4;
				// With the same inputs, H2 gives width 200+4+44*3+22*1+4 = 362 and height 96.
				// (5+1)/2 rounds the normal buttons up into two rows. (4+1)/4 gives 1 column for
				// the small buttons.
				s.Height = 4 + (BTNWIDTH_NORMAL + DISTANCE_NORMAL)*2 + 4;
			}
				// 縦長：タイプ1
			else if(ct == ControlType.V1)
			{
				// 一段表示・内容が表示され縦長
				s.Width = 4+BTNWIDTH_NORMAL+DISTANCE_NORMAL*2;
				// V1 is H1 with width and height swapped. The same inputs give width 52 and height
				// 472.
				s.Height = 4+_splitterDistance+(SPLITERWIDTH+DISTANCE_NORMAL*2)+_normalCount*BTNHEIGHT_NORMAL + (_normalCount-1)*DISTANCE_NORMAL + _minCount/2*BTNHEIGHT_MIN + (_minCount/2-1)*DISTANCE_MIN;
			}
				// 縦長：タイプ2
			else if(ct == ControlType.V2)
			{
				// 二段表示・内容が表示され縦長
				s.Width = 4 + (BTNWIDTH_NORMAL + DISTANCE_NORMAL)*2 + 4;
				// V2 mirrors H2. The same inputs give width 96 and height 362.
				s.Height = _splitterDistance + 4 + (BTNHEIGHT_NORMAL + DISTANCE_NORMAL)*((_normalCount+1)/2) + (BTNHEIGHT_MIN + DISTANCE_MIN)*((_minCount+1)/4) + 4;
			}
			// A value outside the four enum members matches no branch, so the size stays 0x0.
			return s;
		}

		/// <summary>
		/// バウンドがスクリーンの範囲内に収まるように調整する
		/// </summary>
		/// <param name="bounds"></param>
		/// <returns></returns>
		public Point getFormLocation(Rectangle bounds)
		{
			// The returned point starts as the given location. It is changed only by the
			// right/bottom pull-back on a screen that holds it, or by the primary-screen clamp at
			// the end.
			Point ret = bounds.Location;
			//- 各スクリーンについて位置を確認する
			foreach (Screen scr in System.Windows.Forms.Screen.AllScreens)
			{
				// 処理をスキップする条件
				if(scr.Bounds.Contains(bounds))
				{
					// The first screen in AllScreens order that fully contains the rectangle ends
					// the search, and the location is returned unchanged.
					return ret;
				}
				else if(scr.Bounds.Contains(ret))
				{
					// 幅調整
					if(bounds.X + bounds.Width > scr.Bounds.X + scr.Bounds.Width)
					{
						// Only the right and bottom edges are pulled back here. With a screen at
						// 0,0,1920,1080, bounds (1800,1000,300,200) become location (1620,880).
						// The left and top edges are not checked.
						ret.X = scr.Bounds.X + scr.Bounds.Width - bounds.Width;
					}
					// 高さ調整
					if(bounds.Y + bounds.Height > scr.Bounds.Y + scr.Bounds.Height)
					{
						ret.Y = scr.Bounds.Y + scr.Bounds.Height - bounds.Height;
					}
					return ret;
				}
			}
			// プライマリスクリーンを取得
			Rectangle primaryScr = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
			// X座標がスクリーンの左端より小さい場合は、左端に合わせる
			if(bounds.X < primaryScr.X )
			{
				// This runs only when the top-left point lies on no screen. With primary
				// 0,0,1920,1080, bounds (2000,-50,300,200) give X=1620 from the right-edge rule
				// and Y=0 from the top rule. Because of the else-if, a too-left X is snapped to
				// the left edge even when the window is wider than the screen.
				ret.X = primaryScr.X;
			}
			// スクリーンをはみ出した場合は、X座標をスクリーンの右端にあわせる
			else if(bounds.X + bounds.Width > primaryScr.X + primaryScr.Width )
			{
				ret.X = primaryScr.X + primaryScr.Width - bounds.Width;
			}

			// Y座標がスクリーンの上端より小さい場合は、上端に合わせる
			if(bounds.Y < primaryScr.Y )
			{
				ret.Y = primaryScr.Y;
			}
			// スクリーンをはみ出した場合は、Y座標をスクリーンの下端にあわせる
			else if(bounds.Y + bounds.Height > primaryScr.Y + primaryScr.Height )
			{
				ret.Y = primaryScr.Y + primaryScr.Height - bounds.Height;
			}
			return ret;
		}
	}
}
