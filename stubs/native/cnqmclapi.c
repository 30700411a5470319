/* Stand-in for the cloud sign-in library (CNQMCLAPI.dll): there is no sign-in service here, so nothing opens and no user is registered; the saved login information is kept in a local file. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wchar16; /* strings cross as UTF-16 */

enum { CLAPI_NULL = 0, CLAPI_SUCCESS = 1 };

/* The login information file: $QM_CLAPI_STORE, else clapi_user.dat in the working folder. */
static const char *store_path(void)
{
    const char *path = getenv("QM_CLAPI_STORE");
    return path ? path : "clapi_user.dat";
}

static uint32_t length16(const wchar16 *text)
{
    uint32_t length = 0;
    while (text && text[length])
        length++;
    return length;
}

static int write_text(FILE *file, const wchar16 *text)
{
    uint32_t length = length16(text);
    return fwrite(&length, sizeof length, 1, file) == 1 && fwrite(text, sizeof(wchar16), length, file) == length;
}

static wchar16 *read_text(FILE *file, uint32_t *length)
{
    if (fread(length, sizeof *length, 1, file) != 1 || *length > 4096)
        return NULL;
    wchar16 *text = malloc((*length + 1) * sizeof(wchar16));
    if (text && fread(text, sizeof(wchar16), *length, file) != *length) {
        free(text);
        return NULL;
    }
    if (text)
        text[*length] = 0;
    return text;
}

uint32_t GetClApiStatus(void *self, void *reserved) { return CLAPI_NULL; }
uint32_t GetClApiState(void *self, void *reserved) { return CLAPI_NULL; }
uint32_t GetClApiStrings(void *self, wchar16 **strings, uint32_t *count, void *reserved) { return CLAPI_NULL; }
uint32_t ClApiOpen(void *self, wchar16 *client, wchar16 *url, void *reserved) { return CLAPI_NULL; }
uint32_t ClApiOpenWithFlags(void *self, wchar16 *client, wchar16 *url, int flags, void *reserved) { return CLAPI_NULL; }
uint32_t ClApiOpenWithOptions(void *self, wchar16 *client, wchar16 *url, uint32_t options, uint8_t show, void *reserved) { return CLAPI_NULL; }

void *ClApiCopy(void *self)
{
    void *copy = calloc(1, 16);
    if (copy && self)
        memcpy(copy, self, 16);
    return copy;
}

/* Without an object it answers whether a user is registered: none is, with no service here. */
uint32_t ClApiClose(void *self)
{
    if (!self)
        return CLAPI_NULL;
    free(self);
    return CLAPI_SUCCESS;
}

/* Saves the login information; when it is not to be remembered, what was saved is removed. */
uint32_t ClApiCompare(wchar16 *user, wchar16 *password, uint32_t save, void *reserved)
{
    if (!save) {
        remove(store_path());
        return CLAPI_SUCCESS;
    }
    FILE *file = fopen(store_path(), "wb");
    if (!file)
        return CLAPI_NULL;
    int written = fwrite(&save, sizeof save, 1, file) == 1 && write_text(file, user) && write_text(file, password);
    return fclose(file) == 0 && written ? CLAPI_SUCCESS : CLAPI_NULL;
}

/* Reads the saved login information; the strings are the caller's to free. */
uint32_t ClApiQueryInfo(wchar16 **user, uint32_t *user_length, wchar16 **password, uint32_t *password_length, uint32_t *save, void *reserved)
{
    FILE *file = fopen(store_path(), "rb");
    if (!file)
        return CLAPI_NULL;
    int read = fread(save, sizeof *save, 1, file) == 1
        && (*user = read_text(file, user_length)) != NULL
        && (*password = read_text(file, password_length)) != NULL;
    fclose(file);
    return read ? CLAPI_SUCCESS : CLAPI_NULL;
}
