/*
 * Stand-in for the Windows API function of the Task List's lists (helper "tasklist"):
 * GetAsyncKeyState, answered from the X server's pointer and modifier state (XQueryPointer).
 * ModifiedListView reads it because Mono raises drag events with DragEventArgs.KeyState 0.
 */
#include <X11/Xlib.h>
#include <stdint.h>

Display *win32stub_display(void);

/* user32: the high bit is set while the mouse button or modifier key with this virtual-key code
 * is down; only the buttons, Shift, Ctrl and Alt are known. */
int16_t GetAsyncKeyState(int vk)
{
	Display *d = win32stub_display();
	Window root, child;
	int root_x, root_y, x, y;
	unsigned int mask = 0, bit;
	if (d == NULL)
		return 0;
	switch (vk) {
	case 0x01: bit = Button1Mask; break;   /* VK_LBUTTON */
	case 0x02: bit = Button3Mask; break;   /* VK_RBUTTON */
	case 0x04: bit = Button2Mask; break;   /* VK_MBUTTON */
	case 0x10: bit = ShiftMask; break;     /* VK_SHIFT */
	case 0x11: bit = ControlMask; break;   /* VK_CONTROL */
	case 0x12: bit = Mod1Mask; break;      /* VK_MENU */
	default: return 0;
	}
	XLockDisplay(d);
	XQueryPointer(d, DefaultRootWindow(d), &root, &child, &root_x, &root_y, &x, &y, &mask);
	XUnlockDisplay(d);
	return (mask & bit) ? (int16_t)0x8000 : 0;
}
