/* Stand-in for Windows' user32.dll SendMessage, which nothing answers under Mono.
   JcTreeView sends native tree-view messages to its handle; here they are ignored. */
void *SendMessage(void *hWnd, int msg, void *wParam, void *lParam)
{
    (void)hWnd; (void)msg; (void)wParam; (void)lParam;
    return 0;
}
