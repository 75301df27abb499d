/* Stand-in for the Windows calls of user32.dll that the parts reach (Mono maps none of them).
   There are no Win32 windows here: no window is found or shown, messages to other windows are
   not delivered, no key is down. Strings may come as ANSI or UTF-16 (CharSet.Auto/Unicode). */
#include "../common/native.h"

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
EXPORT BOOL32 IsWindowVisible(HWND w) { (void)w; return 0; }
EXPORT BOOL32 IsIconic(HWND w) { (void)w; return 0; }
EXPORT BOOL32 ShowWindow(HWND w, int cmd) { (void)w; (void)cmd; return 0; }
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
