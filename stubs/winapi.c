/*
 * Stand-in for the Windows calls the updater makes (user32.dll and kernel32.dll), which don't
 * exist off Windows. Each does nothing and returns success; src/App.config maps the DLL names
 * here with Mono's dllmap.
 */
int SetProcessDPIAware(void) { return 1; }
int FreeConsole(void) { return 1; }
int AttachConsole(int processId) { return 1; }
int ReleaseCapture(void) { return 1; }
int SendMessage(void *window, int message, int wParam, int lParam) { return 0; }
