/*
 * Stand-in for libwlanV2.so, the native WLAN driver of the device (the managed side is 060
 * HardwareWLanLibrary, P/Invoke "libwlanV2.so"). This machine has no radio, so it reports the
 * machine's network interfaces from /sys/class/net:
 *
 * - SetCallBackFkt_AddWlanLog / UnSetCallBackFkt_AddWlanLog keep and forget the log callback.
 * - GetWlanLibVersion returns "2.0.0-standin".
 * - ScanWlanV2: no access points in range ({"AP-List": []}).
 * - GetWlanProperties: the adapter with AuthMode 0 and no bands.
 * - GetWlanConnectionState: the adapter's MAC address and a wpa_state taken from the link state
 *   (operstate "up" -> COMPLETED, otherwise DISCONNECTED).
 * Each writes its return code through the result pointer (ReturnCodesHalTypeEnum: 1 Success,
 * 3 ErrorDeviceNotExists for an interface that /sys/class/net does not list) and returns NULL
 * unless it succeeded.
 */
#include <stdio.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

#define RC_SUCCESS 1
#define RC_DEVICE_NOT_EXISTS 3

typedef void (*log_callback)(unsigned int type, const char *message);

static log_callback g_log;
static char g_result[1024];

static void wlan_log(const char *function, const char *dev)
{
    char message[256];
    if (g_log) {
        snprintf(message, sizeof message, "libwlanV2 stand-in: %s '%s'", function, dev ? dev : "");
        g_log(0, message);
    }
}

/* Reads the first line of /sys/class/net/<dev>/<name> into buffer; 0 when there is none. */
static int read_sys(const char *dev, const char *name, char *buffer, size_t size)
{
    char path[256];
    FILE *file;
    if (dev == NULL || *dev == '\0' || strchr(dev, '/') != NULL) {
        return 0;
    }
    snprintf(path, sizeof path, "/sys/class/net/%s/%s", dev, name);
    file = fopen(path, "r");
    if (file == NULL) {
        return 0;
    }
    if (fgets(buffer, (int)size, file) == NULL) {
        buffer[0] = '\0';
    }
    fclose(file);
    buffer[strcspn(buffer, "\r\n")] = '\0';
    return 1;
}

static const char *answer(const char *dev, int *result, const char *json)
{
    if (result) {
        *result = json ? RC_SUCCESS : RC_DEVICE_NOT_EXISTS;
    }
    return json;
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
    return "2.0.0-standin";
}

EXPORT const char *ScanWlanV2(const char *dev, int *result)
{
    char operstate[64];
    wlan_log("ScanWlanV2", dev);
    if (!read_sys(dev, "operstate", operstate, sizeof operstate)) {
        return answer(dev, result, NULL);
    }
    snprintf(g_result, sizeof g_result, "{\"AP-List\": []}");
    return answer(dev, result, g_result);
}

EXPORT const char *GetWlanProperties(const char *dev, int *result)
{
    char operstate[64];
    wlan_log("GetWlanProperties", dev);
    if (!read_sys(dev, "operstate", operstate, sizeof operstate)) {
        return answer(dev, result, NULL);
    }
    snprintf(g_result, sizeof g_result, "{\"Adapter\": \"%s\", \"AuthMode\": 0, \"BandList\": []}", dev);
    return answer(dev, result, g_result);
}

EXPORT const char *GetWlanConnectionState(const char *dev, int *result)
{
    char operstate[64];
    char address[64];
    wlan_log("GetWlanConnectionState", dev);
    if (!read_sys(dev, "operstate", operstate, sizeof operstate)) {
        return answer(dev, result, NULL);
    }
    if (!read_sys(dev, "address", address, sizeof address)) {
        address[0] = '\0';
    }
    snprintf(g_result, sizeof g_result,
             "{\"Adapter\": \"%s\", \"Status\": {\"address\": \"%s\", \"wpa_state\": \"%s\"}}",
             dev, address, strstr(operstate, "up") ? "COMPLETED" : "DISCONNECTED");
    return answer(dev, result, g_result);
}
