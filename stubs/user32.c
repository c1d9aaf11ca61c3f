/* Stand-in for Windows' user32.dll: one window, whose state ShowWindow sets and
   IsIconic and IsZoomed report. Built by Stubs.csproj with gcc. */
#define SW_SHOWMINIMIZED 2
#define SW_SHOWMAXIMIZED 3

static int window = 1;
static int state = 0;
static int visible = 1;

void *GetActiveWindow(void)
{
    return &window;
}

int ShowWindow(void *hwnd, int nCmdShow)
{
    int was = visible;
    if (hwnd != &window)
        return 0;
    state = nCmdShow == SW_SHOWMINIMIZED || nCmdShow == SW_SHOWMAXIMIZED ? nCmdShow : 0;
    visible = nCmdShow != 0;
    return was;
}

int IsIconic(void *hwnd)
{
    return hwnd == &window && state == SW_SHOWMINIMIZED;
}

int IsZoomed(void *hwnd)
{
    return hwnd == &window && state == SW_SHOWMAXIMIZED;
}
