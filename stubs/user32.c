/* Stand-in for Windows' user32.dll: the system-menu calls of Form1's constructor, which have no
   Windows system menu to change here. */
#include <stdint.h>

static int menu;

void *GetSystemMenu(void *hWnd, uint32_t bRevert)
{
    return &menu;
}

uint32_t RemoveMenu(void *hMenu, uint32_t nPosition, uint32_t wFlags)
{
    return 1;
}

uint32_t AppendMenu(void *hMenu, uint32_t uFlags, uint32_t uIdNewItem, const char *lpNewItem)
{
    return 1;
}
