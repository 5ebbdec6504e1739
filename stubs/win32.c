/*
 * STAND-IN for the two Windows libraries the code imports (kernel32.dll, user32.dll), which
 * these machines lack. The .dll.config files map both names to this library.
 * kernel32: GlobalAlloc/GlobalLock/GlobalUnlock/GlobalFree over a table of small handles, since
 * the callers carry handles through 32-bit ints. user32: GetClientRect from Xlib's XGetGeometry.
 */
#include <stdlib.h>
#include <stdint.h>
#include <X11/Xlib.h>

static void **blocks;
static size_t count;

/* Handles are table index + 1, so 0 stays the failure value. */
uintptr_t GlobalAlloc(unsigned flags, size_t bytes)
{
    size_t i;
    void *p = calloc(1, bytes ? bytes : 1);
    (void)flags;
    if (!p) return 0;
    for (i = 0; i < count && blocks[i]; i++) ;
    if (i == count) {
        void **grown = realloc(blocks, (count + 16) * sizeof *blocks);
        if (!grown) { free(p); return 0; }
        blocks = grown;
        for (; count < i + 16; count++) blocks[count] = NULL;
    }
    blocks[i] = p;
    return i + 1;
}

void *GlobalLock(uintptr_t h)
{
    return (h && h <= count) ? blocks[h - 1] : NULL;
}

int GlobalUnlock(uintptr_t h)
{
    (void)h;
    return 0;
}

uintptr_t GlobalFree(uintptr_t h)
{
    if (!h || h > count || !blocks[h - 1]) return h;
    free(blocks[h - 1]);
    blocks[h - 1] = NULL;
    return 0;
}

typedef struct { int32_t left, top, right, bottom; } RECT;

static int ignore_error(Display *d, XErrorEvent *e) { (void)d; (void)e; return 0; }

int GetClientRect(uintptr_t hwnd, RECT *rect)
{
    static Display *display;
    Window root;
    int x, y, ok;
    unsigned int width, height, border, depth;
    XErrorHandler previous;
    if (!display && !(display = XOpenDisplay(NULL))) return 0;
    /* A bad handle must not end the process through Xlib's default error handler. */
    previous = XSetErrorHandler(ignore_error);
    ok = XGetGeometry(display, (Window)hwnd, &root, &x, &y, &width, &height, &border, &depth);
    XSync(display, False);
    XSetErrorHandler(previous);
    if (!ok) return 0;
    rect->left = rect->top = 0;
    rect->right = (int32_t)width;
    rect->bottom = (int32_t)height;
    return 1;
}
