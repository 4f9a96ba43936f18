/*
 * Stand-in for user32.dll's RegisterHotKey and UnregisterHotKey, for running ColorVeil under
 * Mono on X11, where there is no user32.dll. Built into libuser32.so, which Mono loads for
 * DllImport("user32.dll"). A hotkey is a key grab on the root window of $DISPLAY; a listener
 * thread posts WM_HOTKEY to the registering window as the ClientMessage
 * ("_SWF_PostMessageAtom") that Mono's Windows Forms reads as a posted message.
 */
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>

#define WM_HOTKEY 0x0312
#define MOD_ALT 0x1
#define MOD_CONTROL 0x2
#define MOD_SHIFT 0x4
#define MAX_HOTKEYS 64
#define X_MODIFIERS (ShiftMask | ControlMask | Mod1Mask)

typedef struct { intptr_t hwnd; int id; int mods; unsigned vk; KeyCode keycode; unsigned xmods; } HotKey;

static HotKey hotkeys[MAX_HOTKEYS];
static int count;
static Display *display;
static Atom post_message_atom;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int grab_failed;
static XErrorHandler previous_handler;
/* Caps Lock and Num Lock must not stop a hotkey, so each one is grabbed with them too. */
static const unsigned lock_masks[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };

static void post_hotkey(const HotKey *hotkey)
{
    XEvent event = { 0 };
    event.xclient.type = ClientMessage;
    event.xclient.window = (Window)hotkey->hwnd;
    event.xclient.message_type = post_message_atom;
    event.xclient.format = 32;
    event.xclient.data.l[0] = hotkey->hwnd;
    event.xclient.data.l[1] = WM_HOTKEY;
    event.xclient.data.l[2] = hotkey->id;
    event.xclient.data.l[3] = (long)(hotkey->vk << 16 | hotkey->mods);
    XSendEvent(display, (Window)hotkey->hwnd, False, NoEventMask, &event);
    XFlush(display);
}

static void *listen_for_keys(void *unused)
{
    struct pollfd fd = { ConnectionNumber(display), POLLIN, 0 };
    for (;;)
    {
        pthread_mutex_lock(&lock);
        while (XPending(display))
        {
            XEvent event;
            XNextEvent(display, &event);
            if (event.type != KeyPress)
                continue;
            for (int i = 0; i < count; i++)
                if (hotkeys[i].keycode == event.xkey.keycode && hotkeys[i].xmods == (event.xkey.state & X_MODIFIERS))
                    post_hotkey(&hotkeys[i]);
        }
        pthread_mutex_unlock(&lock);
        poll(&fd, 1, 100);
    }
    return unused;
}

/* Opens the stand-in's own X connection and starts its listener once; the caller holds the lock. */
static int connect_display(void)
{
    pthread_t thread;
    if (display)
        return 1;
    display = XOpenDisplay(NULL);
    if (!display)
        return 0;
    post_message_atom = XInternAtom(display, "_SWF_PostMessageAtom", False);
    if (pthread_create(&thread, NULL, listen_for_keys, NULL) != 0)
        return 0;
    pthread_detach(thread);
    return 1;
}

/* Errors of this connection mark a failed grab; other connections' errors go to their handler. */
static int on_x_error(Display *source, XErrorEvent *error)
{
    if (source != display)
        return previous_handler ? previous_handler(source, error) : 0;
    grab_failed = 1;
    return 0;
}

static KeySym keysym_from_virtual_key(unsigned vk)
{
    if (vk >= 'A' && vk <= 'Z')
        return XK_a + (vk - 'A');
    if (vk >= '0' && vk <= '9')
        return XK_0 + (vk - '0');
    if (vk >= 0x70 && vk <= 0x87)
        return XK_F1 + (vk - 0x70);
    return NoSymbol;
}

static void ungrab(const HotKey *hotkey)
{
    Window root = DefaultRootWindow(display);
    for (int i = 0; i < 4; i++)
        XUngrabKey(display, hotkey->keycode, hotkey->xmods | lock_masks[i], root);
    XFlush(display);
}

int RegisterHotKey(intptr_t hWnd, int id, unsigned fsModifiers, unsigned vk)
{
    int result = 0;
    pthread_mutex_lock(&lock);
    KeySym keysym = keysym_from_virtual_key(vk);
    if (count < MAX_HOTKEYS && keysym != NoSymbol && connect_display())
    {
        HotKey hotkey = { hWnd, id, (int)fsModifiers, vk, XKeysymToKeycode(display, keysym), 0 };
        if (fsModifiers & MOD_ALT)
            hotkey.xmods |= Mod1Mask;
        if (fsModifiers & MOD_CONTROL)
            hotkey.xmods |= ControlMask;
        if (fsModifiers & MOD_SHIFT)
            hotkey.xmods |= ShiftMask;
        int taken = hotkey.keycode == 0;
        for (int i = 0; i < count && !taken; i++)
            taken = hotkeys[i].keycode == hotkey.keycode && hotkeys[i].xmods == hotkey.xmods;
        if (!taken)
        {
            Window root = DefaultRootWindow(display);
            grab_failed = 0;
            previous_handler = XSetErrorHandler(on_x_error);
            for (int i = 0; i < 4; i++)
                XGrabKey(display, hotkey.keycode, hotkey.xmods | lock_masks[i], root, False, GrabModeAsync, GrabModeAsync);
            XSync(display, False);
            XSetErrorHandler(previous_handler);
            if (grab_failed)
                ungrab(&hotkey);
            else
            {
                hotkeys[count++] = hotkey;
                result = 1;
            }
        }
    }
    pthread_mutex_unlock(&lock);
    return result;
}

int UnregisterHotKey(intptr_t hWnd, int id)
{
    int result = 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < count; i++)
    {
        if (hotkeys[i].hwnd == hWnd && hotkeys[i].id == id)
        {
            ungrab(&hotkeys[i]);
            hotkeys[i] = hotkeys[--count];
            result = 1;
            break;
        }
    }
    pthread_mutex_unlock(&lock);
    return result;
}
