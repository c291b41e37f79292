/*
 * Stand-in for libwlanV2.so, the native WLAN driver of the device (the managed side is 060
 * HardwareWLanLibrary, P/Invoke "libwlanV2.so"). It plays a device whose board has no WLAN radio,
 * as this machine has none:
 *
 * - SetCallBackFkt_AddWlanLog / UnSetCallBackFkt_AddWlanLog keep and forget the log callback.
 * - GetWlanLibVersion names the stand-in.
 * - ScanWlanV2, GetWlanProperties and GetWlanConnectionState write the return code through their
 *   result pointer and return no JSON: Error (0) for an interface that does not exist or is no
 *   wireless interface (no /sys/class/net/<dev>/wireless), which is every interface here.
 *
 * Return codes follow the managed ReturnCodesHalTypeEnum: 0 Error, 1 Success.
 */
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>

#define EXPORT __attribute__((visibility("default")))

#define RC_ERROR 0

typedef void (*log_callback)(unsigned int type, const char *message);

static log_callback g_log;

static void wlan_log(const char *message)
{
    if (g_log) {
        g_log(0, message);
    }
}

/* The interface has a radio when the kernel lists it as wireless. */
static int is_wireless(const char *dev)
{
    char path[256];
    struct stat st;
    if (dev == NULL || *dev == '\0' || strchr(dev, '/') != NULL) {
        return 0;
    }
    snprintf(path, sizeof path, "/sys/class/net/%s/wireless", dev);
    return stat(path, &st) == 0;
}

static const char *no_radio(const char *dev, int *result)
{
    char message[256];
    snprintf(message, sizeof message, "libwlanV2 stand-in: '%s' is no WLAN interface", dev ? dev : "");
    wlan_log(message);
    if (result) {
        *result = RC_ERROR;
    }
    return NULL;
}

EXPORT void SetCallBackFkt_AddWlanLog(log_callback callback)
{
    g_log = callback;
}

EXPORT void UnSetCallBackFkt_AddWlanLog(log_callback callback)
{
    if (g_log == callback) {
        g_log = NULL;
    }
}

EXPORT const char *GetWlanLibVersion(void)
{
    return "libwlanV2 stand-in 1.0";
}

/* Without a radio nothing can be scanned or queried; with one, the stand-in still has no driver. */
EXPORT const char *ScanWlanV2(const char *dev, int *result)
{
    if (is_wireless(dev)) {
        wlan_log("libwlanV2 stand-in: no nl80211 driver, scan not served");
    }
    return no_radio(dev, result);
}

EXPORT const char *GetWlanProperties(const char *dev, int *result)
{
    return no_radio(dev, result);
}

EXPORT const char *GetWlanConnectionState(const char *dev, int *result)
{
    return no_radio(dev, result);
}
