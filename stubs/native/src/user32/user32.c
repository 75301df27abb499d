/* Stand-in for the Windows calls of user32.dll that the parts reach (Mono maps none of them).
   There are no Win32 windows here: no window is found (showing and hiding reach X, below), messages to other windows are
   not delivered, no key is down. Strings may come as ANSI or UTF-16 (CharSet.Auto/Unicode). */
#include "../common/native.h"
#include <dlfcn.h>

typedef void *HWND;

EXPORT int GetScrollPos(HWND w, int bar) { (void)w; (void)bar; return 0; }
EXPORT void *SendMessage(HWND w, uint32_t m, void *wp, void *lp) { (void)w; (void)m; (void)wp; (void)lp; return 0; }
EXPORT BOOL32 PostMessage(HWND w, uint32_t m, void *wp, void *lp) { (void)w; (void)m; (void)wp; (void)lp; return 0; }
EXPORT void *DefWindowProcW(HWND w, uint32_t m, void *wp, void *lp) { (void)w; (void)m; (void)wp; (void)lp; return 0; }
EXPORT BOOL32 LockWindowUpdate(HWND w) { (void)w; return 1; }
EXPORT BOOL32 MessageBeep(int type) { (void)type; return 1; }
EXPORT short GetAsyncKeyState(int key) { (void)key; return 0; }
EXPORT BOOL32 SetForegroundWindow(HWND w) { (void)w; return 0; }
EXPORT BOOL32 IsWindow(HWND w) { (void)w; return 0; }
EXPORT BOOL32 IsIconic(HWND w) { (void)w; return 0; }

/* Showing and hiding another program's window reach the X server (libX11, loaded when first
   needed): a handle that Mono's WinForms hands out is an X window; its top-level window (the
   child of the root) is mapped or unmapped, and the window is visible when it is viewable. */
typedef struct { int x, y, w, h, border, depth; void *visual; unsigned long root; int cls, bitg, wing, bstore;
	unsigned long bplanes, bpixel; int saveunder; unsigned long cmap; int installed, map_state;
	long allmask, yourmask, nopropmask; int override; void *screen; } XATTR;
static struct {
	void *dpy;
	int (*attr)(void *, unsigned long, XATTR *);
	int (*tree)(void *, unsigned long, unsigned long *, unsigned long *, unsigned long **, unsigned *);
	int (*map)(void *, unsigned long), (*unmap)(void *, unsigned long), (*sync)(void *, int), (*xfree)(void *);
	void *(*onerror)(void *);
} x;
static int xerr;
static int xignore(void *d, void *e) { (void)d; (void)e; xerr = 1; return 0; }

/* the top-level window of w, 0 when w is no window or there is no display */
static unsigned long toplevel(HWND hw)
{
	void *l, *(*open)(const char *), *old;
	unsigned long w = (unsigned long)hw, root, parent, *kids;
	unsigned n;
	if (!x.dpy && (l = dlopen("libX11.so.6", RTLD_NOW)) && (open = dlsym(l, "XOpenDisplay"))) {
		x.attr = dlsym(l, "XGetWindowAttributes"); x.tree = dlsym(l, "XQueryTree");
		x.map = dlsym(l, "XMapWindow"); x.unmap = dlsym(l, "XUnmapWindow"); x.sync = dlsym(l, "XSync");
		x.xfree = dlsym(l, "XFree"); x.onerror = dlsym(l, "XSetErrorHandler");
		x.dpy = open(NULL);
	}
	if (!x.dpy || !w) return 0;
	old = x.onerror((void *)xignore);
	xerr = 0;
	while (x.tree(x.dpy, w, &root, &parent, &kids, &n) && !xerr) {
		if (kids) x.xfree(kids);
		if (parent == root) break;
		w = parent;
	}
	x.onerror(old);
	return xerr ? 0 : w;
}

EXPORT BOOL32 IsWindowVisible(HWND w)
{
	XATTR a;
	return toplevel(w) && x.attr(x.dpy, (unsigned long)w, &a) && a.map_state == 2;   /* IsViewable */
}

/* SW_HIDE (0) hides, any other command shows; answers whether the window was visible before */
EXPORT BOOL32 ShowWindow(HWND w, int cmd)
{
	unsigned long top = toplevel(w);
	BOOL32 was = IsWindowVisible(w);
	if (!top) return 0;
	if (cmd == 0) x.unmap(x.dpy, top);
	else x.map(x.dpy, top);
	x.sync(x.dpy, 0);
	return was;
}
EXPORT HWND FindWindow(const void *cls, const void *title) { (void)cls; (void)title; return 0; }
EXPORT HWND FindWindowEx(HWND parent, HWND after, const void *cls, const void *title)
{ (void)parent; (void)after; (void)cls; (void)title; return 0; }

/* a message id per name, in the range Windows uses (0xC000..0xFFFF), the same in every process */
EXPORT uint32_t RegisterWindowMessage(const unsigned char *s)
{
	uint32_t h = 5381;
	int step = s && s[0] && !s[1] ? 2 : 1;         /* UTF-16 text of an ASCII name */
	for (; s && *s; s += step) h = h * 33 + (*s >= 'a' && *s <= 'z' ? *s - 32 : *s);
	return s ? 0xC000 + h % 0x3FFF : 0;
}
