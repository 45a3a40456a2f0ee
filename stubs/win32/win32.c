/*
 * Stand-in for the Windows API functions that Quasavex P/Invokes (user32.dll, kernel32.dll,
 * dwmapi.dll). Mono has no Windows behind these DLL names; Quasavex.exe.config maps them with
 * <dllmap> to this library (libwin32stub.so), built by the program's build from every .c file in
 * this folder. Each function answers from the X server where X knows the answer (focus window,
 * its _NET_WM_PID, geometry, raising a window) and otherwise as Windows would on a plain desktop.
 */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/extensions/XRes.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

static Display *display;
static pthread_mutex_t display_lock = PTHREAD_MUTEX_INITIALIZER;

static int ignore_errors(Display *d, XErrorEvent *e) { (void)d; (void)e; return 0; }

/* The stand-in's own connection to the X server; NULL where there is none. */
Display *win32stub_display(void)
{
	pthread_mutex_lock(&display_lock);
	if (display == NULL) {
		XInitThreads();
		display = XOpenDisplay(NULL);
		if (display != NULL)
			XSetErrorHandler(ignore_errors);
	}
	pthread_mutex_unlock(&display_lock);
	return display;
}

typedef struct { int32_t left, top, right, bottom; } RECT;

/* kernel32: a login session is an X display here, so display :N is session N + 1 (session 1
   without a display). */
int ProcessIdToSessionId(uint32_t process_id, uint32_t *session_id)
{
	const char *name = getenv("DISPLAY");
	const char *colon = name != NULL ? strchr(name, ':') : NULL;
	(void)process_id;
	*session_id = colon != NULL ? (uint32_t)strtoul(colon + 1, NULL, 10) + 1 : 1;
	return 1;
}

/* user32: the window with the input focus, or the root window when none has it. */
intptr_t GetForegroundWindow(void)
{
	Display *d = win32stub_display();
	Window focus = 0;
	int revert;
	if (d == NULL)
		return 0;
	XGetInputFocus(d, &focus, &revert);
	if (focus == None || focus == PointerRoot)
		return (intptr_t)DefaultRootWindow(d);
	return (intptr_t)focus;
}

intptr_t GetDesktopWindow(void)
{
	Display *d = win32stub_display();
	return d == NULL ? 0 : (intptr_t)DefaultRootWindow(d);
}

intptr_t GetShellWindow(void)
{
	return GetDesktopWindow();
}

/* The _NET_WM_PID of the window or of its nearest ancestor that has one; for windows without
   one (Mono sets none), the process of the X client that made the window (X-Resource). */
int GetWindowThreadProcessId(intptr_t hwnd, int *pid)
{
	Display *d = win32stub_display();
	Window w = (Window)hwnd, root, parent, *children;
	unsigned int count;
	XResClientIdSpec spec = { (XID)hwnd, XRES_CLIENT_ID_PID_MASK };
	XResClientIdValue *values;
	long found, i;
	*pid = 0;
	if (d == NULL)
		return 0;
	if (XResQueryClientIds(d, 1, &spec, &found, &values) == Success) {
		for (i = 0; i < found; i++)
			if (XResGetClientPid(&values[i]) > 0)
				*pid = XResGetClientPid(&values[i]);
		XResClientIdsDestroy(found, values);
	}
	Atom net_wm_pid = XInternAtom(d, "_NET_WM_PID", False);
	while (w != 0) {
		Atom type;
		int format;
		unsigned long items, after;
		unsigned char *data = NULL;
		if (XGetWindowProperty(d, w, net_wm_pid, 0, 1, False, XA_CARDINAL, &type, &format, &items, &after, &data) == Success && data != NULL) {
			int net_wm_pid_value = items == 1 ? (int)*(unsigned long *)data : 0;
			XFree(data);
			if (net_wm_pid_value != 0) {
				*pid = net_wm_pid_value;
				return 1;
			}
		}
		if (!XQueryTree(d, w, &root, &parent, &children, &count))
			break;
		if (children != NULL)
			XFree(children);
		if (w == root)
			break;
		w = parent;
	}
	return *pid != 0;
}

int GetWindowRect(intptr_t hwnd, RECT *rect)
{
	Display *d = win32stub_display();
	XWindowAttributes attributes;
	Window child;
	int x, y;
	if (d == NULL || !XGetWindowAttributes(d, (Window)hwnd, &attributes))
		return 0;
	XTranslateCoordinates(d, (Window)hwnd, DefaultRootWindow(d), 0, 0, &x, &y, &child);
	rect->left = x;
	rect->top = y;
	rect->right = x + attributes.width;
	rect->bottom = y + attributes.height;
	return 1;
}

int SetForegroundWindow(intptr_t hwnd)
{
	Display *d = win32stub_display();
	if (d == NULL || hwnd == 0)
		return 0;
	XRaiseWindow(d, (Window)hwnd);
	XSetInputFocus(d, (Window)hwnd, RevertToParent, CurrentTime);
	XFlush(d);
	return 1;
}

/* dwmapi: X has no desktop composition that the program could extend into. */
void DwmIsCompositionEnabled(int *enabled)
{
	*enabled = 0;
}

void DwmExtendFrameIntoClientArea(intptr_t hwnd, void *margins)
{
	(void)hwnd;
	(void)margins;
}
