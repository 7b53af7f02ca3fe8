/* Stand-in for the Windows host's User32.dll, the three window-manager functions GarsaTo imports
 * (MainForm.Status.cs, IMControl.cs). There is no Windows window manager here: the window that
 * the program brings forward is already shown and restored by the program itself, no other
 * program's window is found, and no message is delivered. */
#include <stddef.h>

int SetForegroundWindow(void *hWnd)
{
    return hWnd != NULL;
}

void *FindWindow(const char *lpClassName, const char *lpWindowName)
{
    return NULL;
}

void *SendMessage(void *hWnd, int Msg, int wParam, int lParam)
{
    return NULL;
}
