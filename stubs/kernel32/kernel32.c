/*
 * Stands in for the three kernel32.dll entries that PROCESSING.cs imports (LoadLibrary,
 * GetProcAddress, FreeLibrary), which do not exist under Mono on Linux. Built as libkernel32.so;
 * src/App.config maps "kernel32.dll" to it. The imports use the default charset, so Mono passes
 * the names as 8-bit strings.
 */
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

/* Loads the library at a Windows-style path such as ".\processing.dll" (backslashes become
 * slashes); NULL when it cannot be loaded. */
void *LoadLibrary(const char *dllToLoad)
{
    char *path, *p;
    void *handle;

    if (dllToLoad == NULL) return NULL;
    path = strdup(dllToLoad);
    if (path == NULL) return NULL;
    for (p = path; *p; p++)
        if (*p == '\\') *p = '/';
    handle = dlopen(path, RTLD_NOW | RTLD_LOCAL);
    free(path);
    return handle;
}

/* Address of an export of a loaded library; NULL when it is missing. */
void *GetProcAddress(void *hModule, const char *procedureName)
{
    if (hModule == NULL || procedureName == NULL) return NULL;
    return dlsym(hModule, procedureName);
}

/* Releases a library; nonzero (TRUE) on success, 0 for a null handle as on Windows. */
int FreeLibrary(void *hModule)
{
    if (hModule == NULL) return 0;
    return dlclose(hModule) == 0;
}
