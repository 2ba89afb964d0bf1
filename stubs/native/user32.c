/* Stand-in for the user32.dll window functions that the help viewer's frames call (through the
 * project's Win32 class) and the clipboard messages the downloaded-transactions windows send to an edit
 * box. Mono's WinForms windows are X11 windows, so each function does its work on the window through
 * libX11 (loaded at run time): ownership becomes the transient-for hint, position, size, stacking and
 * visibility act on the top-level window, key messages (and the clipboard messages, as their keys) are
 * sent as X key events and the keyboard state is read from the server. X has no system menus, so the
 * menu functions find none. */
#include <dlfcn.h>
#include <stdint.h>
#include <string.h>

typedef void Display;
typedef unsigned long Window;
typedef struct { int x, y, width, height, border_width, depth; void *visual; Window root; int rest[32]; } XWindowAttributes;
typedef struct { int type; unsigned long serial; int send_event; Display *display; Window window, root, subwindow;
                 unsigned long time; int x, y, x_root, y_root; unsigned int state, keycode; int same_screen; } XKeyEvent;
typedef struct { int left, top, right, bottom; } RECT;

static void *x11;
static Display *dpy;
#define X(name, ret, args) static ret (*name) args
X(pXOpenDisplay, Display *, (const char *));
X(pXGetWindowAttributes, int, (Display *, Window, XWindowAttributes *));
X(pXQueryTree, int, (Display *, Window, Window *, Window *, Window **, unsigned int *));
X(pXTranslateCoordinates, int, (Display *, Window, Window, int, int, int *, int *, Window *));
X(pXSetTransientForHint, int, (Display *, Window, Window));
X(pXGetTransientForHint, int, (Display *, Window, Window *));
X(pXMoveWindow, int, (Display *, Window, int, int));
X(pXResizeWindow, int, (Display *, Window, unsigned int, unsigned int));
X(pXRaiseWindow, int, (Display *, Window));
X(pXLowerWindow, int, (Display *, Window));
X(pXMapWindow, int, (Display *, Window));
X(pXUnmapWindow, int, (Display *, Window));
X(pXSendEvent, int, (Display *, Window, int, long, void *));
X(pXKeysymToKeycode, unsigned char, (Display *, unsigned long));
X(pXQueryKeymap, int, (Display *, char *));
X(pXSync, int, (Display *, int));
X(pXFree, int, (void *));
X(pXSetErrorHandler, void *, (int (*)(Display *, void *)));

static int failed;
static int on_error(Display *d, void *e) { (void)d; (void)e; failed = 1; return 0; }

static int open_x(void)
{
    if (dpy)
        return 1;
    if (!x11 && !(x11 = dlopen("libX11.so.6", RTLD_LAZY)))
        return 0;
#define L(name) if (!(p##name = dlsym(x11, #name))) return 0
    L(XOpenDisplay); L(XGetWindowAttributes); L(XQueryTree); L(XTranslateCoordinates); L(XSetTransientForHint);
    L(XGetTransientForHint); L(XMoveWindow); L(XResizeWindow); L(XRaiseWindow); L(XLowerWindow); L(XMapWindow);
    L(XUnmapWindow); L(XSendEvent); L(XKeysymToKeycode); L(XQueryKeymap); L(XSync); L(XFree); L(XSetErrorHandler);
    dpy = pXOpenDisplay(NULL);
    return dpy != NULL;
}

/* Runs after each request batch: reports whether the server refused one. */
static int done(void)
{
    void *old = pXSetErrorHandler(on_error);
    pXSync(dpy, 0);
    pXSetErrorHandler(old);
    int ok = !failed;
    failed = 0;
    return ok;
}

static int exists(Window w)
{
    XWindowAttributes a;
    if (!w || !open_x())
        return 0;
    void *old = pXSetErrorHandler(on_error);
    int ok = pXGetWindowAttributes(dpy, w, &a) && !failed;
    pXSetErrorHandler(old);
    failed = 0;
    return ok;
}

/* The top-level window (a child of the root) that holds w. */
static Window top_level(Window w)
{
    Window root, parent, *children;
    unsigned int n;
    while (pXQueryTree(dpy, w, &root, &parent, &children, &n)) {
        if (children)
            pXFree(children);
        if (parent == root || !parent)
            break;
        w = parent;
    }
    return w;
}

int IsWindow(intptr_t hWnd) { return exists((Window)hWnd); }

int SetWindowLong(intptr_t hWnd, int nIndex, int dwNewLong)
{
    Window previous = 0;
    if (nIndex != -8 || !exists((Window)hWnd))   /* only GWL_HWNDPARENT: the owner window */
        return 0;
    Window w = top_level((Window)hWnd);
    pXGetTransientForHint(dpy, w, &previous);
    if (dwNewLong && exists((Window)(uint32_t)dwNewLong))
        pXSetTransientForHint(dpy, w, top_level((Window)(uint32_t)dwNewLong));
    done();
    return (int)previous;
}

int SetForegroundWindow(int hWnd)
{
    if (!exists((Window)(uint32_t)hWnd))
        return 0;
    pXRaiseWindow(dpy, top_level((Window)(uint32_t)hWnd));
    return done();
}

int SetWindowPos(intptr_t hWnd, intptr_t after, int x, int y, int cx, int cy, unsigned int flags)
{
    if (!exists((Window)hWnd))
        return 0;
    Window w = top_level((Window)hWnd);
    if (!(flags & 0x0002))                      /* SWP_NOMOVE */
        pXMoveWindow(dpy, w, x, y);
    if (!(flags & 0x0001) && cx > 0 && cy > 0)  /* SWP_NOSIZE */
        pXResizeWindow(dpy, w, cx, cy);
    if (!(flags & 0x0004)) {                    /* SWP_NOZORDER: HWND_TOP (0) raises, HWND_BOTTOM (1) lowers */
        if (after == 1)
            pXLowerWindow(dpy, w);
        else if (after == 0 || after == -1)
            pXRaiseWindow(dpy, w);
    }
    if (flags & 0x0040)                         /* SWP_SHOWWINDOW */
        pXMapWindow(dpy, w);
    if (flags & 0x0080)                         /* SWP_HIDEWINDOW */
        pXUnmapWindow(dpy, w);
    return done();
}

int GetWindowRect(intptr_t hWnd, RECT *rect)
{
    XWindowAttributes a;
    Window child;
    int x, y;
    if (!exists((Window)hWnd))
        return 0;
    Window w = top_level((Window)hWnd);
    pXGetWindowAttributes(dpy, w, &a);
    pXTranslateCoordinates(dpy, w, a.root, 0, 0, &x, &y, &child);
    rect->left = x;
    rect->top = y;
    rect->right = x + a.width + 2 * a.border_width;
    rect->bottom = y + a.height + 2 * a.border_width;
    return done();
}

/* Virtual-key codes and the X keysyms that stand for them. */
static const struct { int vk; unsigned long sym[2]; } keys[] = {
    { 0x09, { 0xff09, 0xff09 } },   /* VK_TAB */
    { 0x0d, { 0xff0d, 0xff0d } },   /* VK_RETURN */
    { 0x10, { 0xffe1, 0xffe2 } },   /* VK_SHIFT */
    { 0x11, { 0xffe3, 0xffe4 } },   /* VK_CONTROL */
    { 0x12, { 0xffe9, 0xffea } },   /* VK_MENU */
};

int PostMessage(intptr_t hWnd, unsigned int msg, intptr_t wParam, intptr_t lParam)
{
    union { XKeyEvent k; long pad[24]; } ev;   /* XSendEvent takes a whole XEvent */
    XKeyEvent *ep = &ev.k;
    (void)lParam;
    if ((msg != 0x0100 && msg != 0x0101) || !exists((Window)hWnd))   /* WM_KEYDOWN, WM_KEYUP */
        return 0;
    memset(&ev, 0, sizeof ev);
    ep->type = msg == 0x0100 ? 2 : 3;                                  /* KeyPress, KeyRelease */
    ep->display = dpy;
    ep->window = (Window)hWnd;
    ep->same_screen = 1;
    for (unsigned i = 0; i < sizeof keys / sizeof keys[0]; i++)
        if (keys[i].vk == wParam)
            ep->keycode = pXKeysymToKeycode(dpy, keys[i].sym[0]);
    if (!ep->keycode && wParam >= '0' && wParam <= 'Z')
        ep->keycode = pXKeysymToKeycode(dpy, (unsigned long)(wParam | 0x20));
    if (!ep->keycode)
        return 0;
    pXSendEvent(dpy, ep->window, 1, ep->type == 2 ? 1L : 2L, ep);       /* KeyPressMask, KeyReleaseMask */
    return done();
}

/* WM_CUT, WM_COPY and WM_PASTE to an edit box: sent as the keys that do them there (Ctrl+X, Ctrl+C,
 * Ctrl+V, with Ctrl held), which the box acts on as it reads its queue. Other messages are not sent. */
int SendMessage(intptr_t hWnd, unsigned int msg, intptr_t wParam, intptr_t lParam)
{
    static const unsigned long letters[] = { 'x', 'c', 'v' };
    union { XKeyEvent k; long pad[24]; } ev;
    (void)wParam;
    (void)lParam;
    if (msg < 0x0300 || msg > 0x0302 || !exists((Window)hWnd))
        return 0;
    unsigned char ctrl = pXKeysymToKeycode(dpy, 0xffe3), key = pXKeysymToKeycode(dpy, letters[msg - 0x0300]);
    unsigned char codes[4] = { ctrl, key, key, ctrl };
    for (int i = 0; i < 4; i++) {
        memset(&ev, 0, sizeof ev);
        ev.k.type = i < 2 ? 2 : 3;                                          /* KeyPress, KeyRelease */
        ev.k.display = dpy;
        ev.k.window = (Window)hWnd;
        ev.k.same_screen = 1;
        ev.k.keycode = codes[i];
        ev.k.state = i == 0 ? 0 : 4;                                        /* ControlMask once Ctrl is down */
        pXSendEvent(dpy, ev.k.window, 1, ev.k.type == 2 ? 1L : 2L, &ev);
    }
    done();
    return 0;
}

int GetKeyboardState(unsigned char *state)
{
    char map[32];
    memset(state, 0, 256);
    if (!open_x())
        return 0;
    pXQueryKeymap(dpy, map);
    for (unsigned i = 0; i < sizeof keys / sizeof keys[0]; i++)
        for (int j = 0; j < 2; j++) {
            unsigned char code = pXKeysymToKeycode(dpy, keys[i].sym[j]);
            if (code && (map[code / 8] & (1 << (code % 8))))
                state[keys[i].vk] = 0x80;
        }
    return 1;
}

intptr_t GetSystemMenu(intptr_t hWnd, int bRevert) { (void)hWnd; (void)bRevert; return 0; }

int GetMenuItemCount(intptr_t hMenu) { return hMenu ? 0 : -1; }

int EnableMenuItem(intptr_t hMenu, unsigned int item, unsigned int enable) { (void)hMenu; (void)item; (void)enable; return -1; }
