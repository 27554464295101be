/*
 * winstub: a stand-in for the few user32.dll and comctl32.dll functions that the main window calls
 * (drag image and window raising). These Windows libraries do not exist here; the library
 * LansaNoBriterelMiroviaCommon.dll maps both names to this one with a dllmap. There is no drag image
 * and no window to raise on this host: each function does nothing and answers as Windows does when
 * nothing had to be done.
 */
#include <stdint.h>

/* The desktop window: any non-zero handle; the drag image calls below take it and ignore it. */
intptr_t GetDesktopWindow(void) { return 1; }

/* A window handed in by the program is never minimized here. */
int IsIconic(intptr_t hwnd) { (void)hwnd; return 0; }

/* Returns whether the window was visible before: the programs ignore it. */
int ShowWindowAsync(intptr_t hwnd, int cmd) { (void)hwnd; (void)cmd; return 0; }

int BringWindowToTop(intptr_t hwnd) { (void)hwnd; return 1; }

int ImageList_DragEnter(intptr_t hwnd, int x, int y) { (void)hwnd; (void)x; (void)y; return 1; }

int ImageList_DragLeave(intptr_t hwnd) { (void)hwnd; return 1; }

int ImageList_DragMove(int x, int y) { (void)x; (void)y; return 1; }
