/*
 * Stand-in for the Windows API functions of the program's core (helper "core"): the last-input
 * time (GetLastInputInfo, answered from the X server's idle time through the MIT-SCREEN-SAVER
 * extension), GetTickCount, and global hot keys (RegisterHotKey/UnregisterHotKey: the key is
 * grabbed on the root window by a thread with its own X connection, and each press is posted to
 * the registering window as WM_HOTKEY through Mono's own posted-message client message).
 */
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <X11/extensions/scrnsaver.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <time.h>

Display *win32stub_display(void);

typedef struct { uint32_t cbSize, dwTime; } LASTINPUTINFO;

/* kernel32: milliseconds since an arbitrary start (the monotonic clock), wrapping as Windows'. */
uint32_t GetTickCount(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return (uint32_t)((uint64_t)ts.tv_sec * 1000 + ts.tv_nsec / 1000000);
}

/* user32: the tick count of the last keyboard or mouse input. */
int GetLastInputInfo(LASTINPUTINFO *info)
{
	Display *d = win32stub_display();
	XScreenSaverInfo *ss;
	int event_base, error_base;
	if (d == NULL || !XScreenSaverQueryExtension(d, &event_base, &error_base) || (ss = XScreenSaverAllocInfo()) == NULL)
		return 0;
	XScreenSaverQueryInfo(d, DefaultRootWindow(d), ss);
	info->dwTime = GetTickCount() - (uint32_t)ss->idle;
	XFree(ss);
	return 1;
}

#define WM_HOTKEY 0x0312
#define MAX_HOTKEYS 32
static struct { intptr_t hwnd; int id; KeyCode key; unsigned int mods, vk, fs; } hotkeys[MAX_HOTKEYS];
static int hotkey_count;
static Display *hk_display;
static pthread_mutex_t hk_lock = PTHREAD_MUTEX_INITIALIZER;
static int grab_failed;
/* NumLock and CapsLock must not stop a hot key, so each grab is made with every combination. */
static const unsigned int lock_masks[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };

static int grab_error(Display *d, XErrorEvent *e) { (void)d; (void)e; grab_failed = 1; return 0; }

/* Posts a message the way Mono's X11 driver posts its own: a client message of the atom
 * _SWF_PostMessageAtom carrying hwnd, message, wParam and lParam, which its message loop hands to
 * the window procedure. */
static void post_message(Display *d, intptr_t hwnd, long msg, long wparam, long lparam)
{
	XEvent ev = { 0 };
	ev.xclient.type = ClientMessage;
	ev.xclient.window = (Window)hwnd;
	ev.xclient.message_type = XInternAtom(d, "_SWF_PostMessageAtom", False);
	ev.xclient.format = 32;
	ev.xclient.data.l[0] = hwnd;
	ev.xclient.data.l[1] = msg;
	ev.xclient.data.l[2] = wparam;
	ev.xclient.data.l[3] = lparam;
	XSendEvent(d, (Window)hwnd, False, NoEventMask, &ev);
	XFlush(d);
}

static void *hotkey_thread(void *arg)
{
	(void)arg;
	for (;;) {
		XEvent ev;
		/* Events are read only under hk_lock: a read here while RegisterHotKey syncs could
		 * take its grab's BadAccess away from it. The timeout picks up what its XSync queued. */
		struct pollfd pfd = { ConnectionNumber(hk_display), POLLIN, 0 };
		poll(&pfd, 1, 100);
		pthread_mutex_lock(&hk_lock);
		while (XPending(hk_display)) {
			XNextEvent(hk_display, &ev);
			for (int i = 0; ev.type == KeyPress && i < hotkey_count; i++)
				if (hotkeys[i].key == ev.xkey.keycode && hotkeys[i].mods == (ev.xkey.state & (ShiftMask | ControlMask | Mod1Mask | Mod4Mask)))
					post_message(hk_display, hotkeys[i].hwnd, WM_HOTKEY, hotkeys[i].id, (long)(hotkeys[i].fs | (hotkeys[i].vk << 16)));
		}
		pthread_mutex_unlock(&hk_lock);
	}
	return NULL;
}

/* Windows virtual-key codes of letters, digits and F1-F24 as X key symbols. */
static KeySym vk_to_keysym(unsigned int vk)
{
	if (vk >= 'A' && vk <= 'Z') return XK_a + (vk - 'A');
	if (vk >= '0' && vk <= '9') return XK_0 + (vk - '0');
	if (vk >= 0x70 && vk <= 0x87) return XK_F1 + (vk - 0x70);
	return NoSymbol;
}

static void grab(KeyCode key, unsigned int mods, int on)
{
	Window root = DefaultRootWindow(hk_display);
	for (unsigned int i = 0; i < sizeof lock_masks / sizeof lock_masks[0]; i++)
		if (on)
			XGrabKey(hk_display, key, mods | lock_masks[i], root, False, GrabModeAsync, GrabModeAsync);
		else
			XUngrabKey(hk_display, key, mods | lock_masks[i], root);
}

/* user32: fsModifiers MOD_ALT 1, MOD_CONTROL 2, MOD_SHIFT 4, MOD_WIN 8. Fails, as on Windows, when
 * another program holds the key. */
int RegisterHotKey(intptr_t hwnd, int id, uint32_t fs, uint32_t vk)
{
	int ok = 0;
	KeySym sym = vk_to_keysym(vk);
	if (sym == NoSymbol || win32stub_display() == NULL)
		return 0;
	pthread_mutex_lock(&hk_lock);
	if (hk_display == NULL && (hk_display = XOpenDisplay(NULL)) != NULL) {
		pthread_t thread;
		XSelectInput(hk_display, DefaultRootWindow(hk_display), KeyPressMask);
		pthread_create(&thread, NULL, hotkey_thread, NULL);
		pthread_detach(thread);
	}
	if (hk_display != NULL && hotkey_count < MAX_HOTKEYS) {
		unsigned int mods = (fs & 1 ? Mod1Mask : 0) | (fs & 2 ? ControlMask : 0) | (fs & 4 ? ShiftMask : 0) | (fs & 8 ? Mod4Mask : 0);
		KeyCode key = XKeysymToKeycode(hk_display, sym);
		XErrorHandler previous;
		XLockDisplay(hk_display);
		previous = XSetErrorHandler(grab_error);
		grab_failed = 0;
		grab(key, mods, 1);
		XSync(hk_display, False);
		XSetErrorHandler(previous);
		if (grab_failed)
			grab(key, mods, 0);
		XFlush(hk_display);
		XUnlockDisplay(hk_display);
		if (!grab_failed && key != 0) {
			hotkeys[hotkey_count].hwnd = hwnd;
			hotkeys[hotkey_count].id = id;
			hotkeys[hotkey_count].key = key;
			hotkeys[hotkey_count].mods = mods;
			hotkeys[hotkey_count].vk = vk;
			hotkeys[hotkey_count].fs = fs;
			hotkey_count++;
			ok = 1;
		}
	}
	pthread_mutex_unlock(&hk_lock);
	return ok;
}

int UnregisterHotKey(intptr_t hwnd, int id)
{
	int ok = 0;
	pthread_mutex_lock(&hk_lock);
	for (int i = 0; i < hotkey_count; i++)
		if (hotkeys[i].hwnd == hwnd && hotkeys[i].id == id) {
			XLockDisplay(hk_display);
			grab(hotkeys[i].key, hotkeys[i].mods, 0);
			XFlush(hk_display);
			XUnlockDisplay(hk_display);
			hotkeys[i] = hotkeys[--hotkey_count];
			ok = 1;
			break;
		}
	pthread_mutex_unlock(&hk_lock);
	return ok;
}
