/*
 * Stand-in for Windows' user32.dll under Mono on Linux: a native libuser32.so that exports only
 * SetForegroundWindow, which calrivex.OpenSTAGE.Common calls. It brings no window forward; it
 * reports success for a non-null handle, as Windows does for a window it can raise.
 */
int SetForegroundWindow(void *hWnd)
{
	return hWnd != 0;
}
