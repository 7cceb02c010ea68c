/* Stand-in for the three user32.dll calls of FrMain (ReleaseCapture, SendMessage,
 * ShowWindowAsync), which Mono cannot reach on Linux. Each answers as Windows does on
 * success and does nothing more. Mapped through the dllmap line of QuaveDex's App.config. */
#include <stdint.h>

int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(intptr_t hwnd, int wMsg, int wParam, int lParam)
{
    return 1;
}

int ShowWindowAsync(intptr_t hWnd, int nCmdShow)
{
    return 1;
}
