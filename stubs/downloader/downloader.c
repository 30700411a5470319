/* Stand-in for the vendor download libraries PreparationDLL.dll and MainDLL.dll (both built from this file): fetches files over HTTP with WinINet. */
#include <windows.h>
#include <wininet.h>

#define E_UNKNOWN_ERROR     ((int)0x80000000)
#define E_CANCELED          ((int)0x80000001)
#define E_PROXY_LOGON       ((int)0x8000000D)
#define WM_DOWNLOAD_START   0x8001
#define WM_DOWNLOAD_RUNNING 0x8002
#define WM_DOWNLOAD_END     0x8003

static volatile LONG canceled;

static DWORD status_code(HINTERNET request)
{
    DWORD status = 0, length = sizeof status;
    HttpQueryInfoW(request, HTTP_QUERY_STATUS_CODE | HTTP_QUERY_FLAG_NUMBER, &status, &length, NULL);
    return status;
}

/* Saves url to path; progress goes to notify (when given) as the bytes received so far. */
static int fetch(const wchar_t *url, const wchar_t *path, HWND notify, const wchar_t *user, const wchar_t *password)
{
    int result = E_UNKNOWN_ERROR;
    HINTERNET session = InternetOpenW(L"Quick Menu", INTERNET_OPEN_TYPE_PRECONFIG, NULL, NULL, 0);
    HINTERNET request = session ? InternetOpenUrlW(session, url, NULL, 0, INTERNET_FLAG_RELOAD | INTERNET_FLAG_NO_CACHE_WRITE, 0) : NULL;
    if (!request)
        goto done;

    /* A proxy that asks for a logon gets the credentials given, once. */
    if (status_code(request) == HTTP_STATUS_PROXY_AUTH_REQ && user && *user) {
        InternetSetOptionW(request, INTERNET_OPTION_PROXY_USERNAME, (void *)user, (DWORD)lstrlenW(user));
        InternetSetOptionW(request, INTERNET_OPTION_PROXY_PASSWORD, (void *)(password ? password : L""), password ? (DWORD)lstrlenW(password) : 0);
        HttpSendRequestW(request, NULL, 0, NULL, 0);
    }
    DWORD status = status_code(request);
    if (status == HTTP_STATUS_PROXY_AUTH_REQ) {
        result = E_PROXY_LOGON;
        goto done;
    }
    if (status != HTTP_STATUS_OK)
        goto done;

    HANDLE file = CreateFileW(path, GENERIC_WRITE, 0, NULL, CREATE_ALWAYS, FILE_ATTRIBUTE_NORMAL, NULL);
    if (file == INVALID_HANDLE_VALUE)
        goto done;
    if (notify)
        PostMessageW(notify, WM_DOWNLOAD_START, 0, 0);

    char buffer[65536];
    DWORD read = 0, written = 0;
    ULONGLONG total = 0;
    BOOL received;
    result = 0;
    while ((received = InternetReadFile(request, buffer, sizeof buffer, &read)) && read > 0) {
        if (canceled) {
            result = E_CANCELED;
            break;
        }
        if (!WriteFile(file, buffer, read, &written, NULL) || written != read) {
            result = E_UNKNOWN_ERROR;
            break;
        }
        total += read;
        if (notify)
            PostMessageW(notify, WM_DOWNLOAD_RUNNING, (WPARAM)total, 0);
    }
    /* A read that fails leaves the file cut off. */
    if (!received)
        result = E_UNKNOWN_ERROR;
    CloseHandle(file);
    if (result != 0)
        DeleteFileW(path);
    if (notify)
        PostMessageW(notify, WM_DOWNLOAD_END, 0, 0);

done:
    if (request)
        InternetCloseHandle(request);
    if (session)
        InternetCloseHandle(session);
    return result;
}

#ifdef PREPARATION_DLL
/* Fetches the application management information file. */
__declspec(dllexport) int __stdcall PrepGetFile(const wchar_t *url, const wchar_t *path, const wchar_t *user, const wchar_t *password)
{
    canceled = 0;
    return fetch(url, path, NULL, user, password);
}
#else
/* Fetches the setup program, posting its progress to notify. */
__declspec(dllexport) int __stdcall MainDownload(const wchar_t *url, const wchar_t *path, HWND notify, const wchar_t *user, const wchar_t *password)
{
    canceled = 0;
    return fetch(url, path, notify, user, password);
}

/* Stops a running MainDownload. */
__declspec(dllexport) void __stdcall MainCancel(void)
{
    InterlockedExchange(&canceled, 1);
}
#endif
