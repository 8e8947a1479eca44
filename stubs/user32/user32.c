/*
 * Stand-in for Windows' user32.dll under Mono on Linux, mapped by MetWeather.exe.config (dllmap).
 * Only the three functions MetWeather calls:
 *   RegisterWindowMessage - each name gets its own message number from 0xC000 up, the same name
 *                           always the same number;
 *   DestroyIcon           - there is no icon handle to free; succeeds;
 *   ShowWindow            - shows (or, with SW_HIDE, hides) the form behind the handle by calling
 *                           Control.FromHandle(hWnd).Visible through Mono's embedding API.
 */
#include <dlfcn.h>
#include <pthread.h>
#include <stdlib.h>
#include <string.h>

#define MAX_MESSAGES 0x3FFF

static char *names[MAX_MESSAGES];
static int count;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

int RegisterWindowMessage(const char *name)
{
    int i, message = 0;
    pthread_mutex_lock(&lock);
    for (i = 0; i < count && strcmp(names[i], name) != 0; i++)
        ;
    if (i == count && count < MAX_MESSAGES)
        names[count++] = strdup(name);
    if (i < count)
        message = 0xC000 + i;
    pthread_mutex_unlock(&lock);
    return message;
}

int DestroyIcon(void *icon)
{
    (void)icon;
    return 1;
}

typedef void *(*image_loaded_fn)(const char *);
typedef void *(*class_from_name_fn)(void *, const char *, const char *);
typedef void *(*method_from_name_fn)(void *, const char *, int);
typedef void *(*runtime_invoke_fn)(void *, void *, void **, void **);

int ShowWindow(void *hwnd, int show)
{
    void *self = dlopen(NULL, RTLD_NOW);
    image_loaded_fn image_loaded = (image_loaded_fn)dlsym(self, "mono_image_loaded");
    class_from_name_fn class_from_name = (class_from_name_fn)dlsym(self, "mono_class_from_name");
    method_from_name_fn method_from_name = (method_from_name_fn)dlsym(self, "mono_class_get_method_from_name");
    runtime_invoke_fn invoke = (runtime_invoke_fn)dlsym(self, "mono_runtime_invoke");
    void *image, *control_class, *control, *args[1];
    unsigned char visible = show != 0; /* SW_HIDE is 0 */

    if (!image_loaded || !class_from_name || !method_from_name || !invoke)
        return 0;
    image = image_loaded("System.Windows.Forms");
    if (!image)
        return 0;
    control_class = class_from_name(image, "System.Windows.Forms", "Control");
    args[0] = &hwnd;
    control = invoke(method_from_name(control_class, "FromHandle", 1), NULL, args, NULL);
    if (!control)
        return 0;
    args[0] = &visible;
    invoke(method_from_name(control_class, "set_Visible", 1), control, args, NULL);
    return 1;
}
