/*
 * Stand-in for libfp.so, the native driver of the fingerprint sensor of the time terminal (the
 * managed side is 060 FingerprintLibrary, P/Invoke "libfp.so"). The sensor is not here: this
 * library keeps the templates it is given and compares them as text.
 *
 * - fp_Start opens the "sensor" (any device path) and fp_Stop closes it; both answer Success (1).
 * - fp_match scores two templates: 100 when they are the same text, otherwise 0.
 * - fp_addFingerprintToCache keeps a template under an identifier (a new one replaces the old),
 *   fp_clearFingerprintCache forgets all, fp_cacheMatch1ToN returns the identifier of the first
 *   cached template whose score reaches the minimum, or "" when none does.
 * - fp_setSysParameter / fp_setDefaultSysParameters accept their values.
 *
 * One extra function stands for the person at the sensor: FpStub_PlaceFinger(json) hands the
 * template to the finger-read callback while the sensor is started and enabled; it returns 0 when
 * the template was not delivered.
 */
#include <pthread.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

#define RC_ERROR 0
#define RC_SUCCESS 1
#define MAX_CACHE 4096

typedef void (*finger_callback)(const char *json);
typedef void (*log_callback)(unsigned int type, const char *message);

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static finger_callback g_finger;
static log_callback g_log;
static int g_started, g_enabled = 1;
static char *g_ids[MAX_CACHE], *g_templates[MAX_CACHE];
static int g_count;

static void log_line(const char *message)
{
    if (g_log)
        g_log(1, message);
}

static int score(const char *a, const char *b) { return a && b && strcmp(a, b) == 0 ? 100 : 0; }

EXPORT void fp_SetCallBackFkt_FingerReaded(finger_callback callback) { g_finger = callback; }

EXPORT void fp_UnsetCallBackFkt_FingerReaded(finger_callback callback)
{
    if (g_finger == callback)
        g_finger = NULL;
}

EXPORT void fp_SetCallBackFkt_AddLog(log_callback callback) { g_log = callback; }

EXPORT void fp_UnSetCallBackFkt_AddLog(log_callback callback)
{
    if (g_log == callback)
        g_log = NULL;
}

EXPORT const char *fp_GetLibVersion(void) { return "1.0.0-standin"; }

EXPORT int fp_Start(const char *device)
{
    g_started = 1;
    log_line("libfp stand-in: sensor started");
    return RC_SUCCESS;
}

EXPORT int fp_Stop(void)
{
    g_started = 0;
    log_line("libfp stand-in: sensor stopped");
    return RC_SUCCESS;
}

EXPORT void fp_setSensorEnable(int enable) { g_enabled = enable != 0; }

EXPORT int fp_match(const char *json1, const char *json2) { return score(json1, json2); }

EXPORT int fp_addFingerprintToCache(const char *identifier, const char *json)
{
    int i, rc = RC_ERROR;
    if (!identifier || !json)
        return RC_ERROR;
    pthread_mutex_lock(&g_lock);
    for (i = 0; i < g_count && strcmp(g_ids[i], identifier) != 0; i++)
        ;
    if (i < g_count) {
        free(g_templates[i]);
        g_templates[i] = strdup(json);
        rc = RC_SUCCESS;
    } else if (g_count < MAX_CACHE) {
        g_ids[g_count] = strdup(identifier);
        g_templates[g_count++] = strdup(json);
        rc = RC_SUCCESS;
    }
    pthread_mutex_unlock(&g_lock);
    return rc;
}

EXPORT void fp_clearFingerprintCache(void)
{
    pthread_mutex_lock(&g_lock);
    while (g_count > 0) {
        g_count--;
        free(g_ids[g_count]);
        free(g_templates[g_count]);
    }
    pthread_mutex_unlock(&g_lock);
}

EXPORT const char *fp_cacheMatch1ToN(const char *json, int minimumScore)
{
    static char found[256];
    int i;
    found[0] = 0;
    pthread_mutex_lock(&g_lock);
    for (i = 0; i < g_count; i++) {
        if (score(json, g_templates[i]) >= minimumScore) {
            strncpy(found, g_ids[i], sizeof found - 1);
            found[sizeof found - 1] = 0;
            break;
        }
    }
    pthread_mutex_unlock(&g_lock);
    return found;
}

EXPORT int fp_setSysParameter(unsigned int code, unsigned int value) { return RC_SUCCESS; }

EXPORT int fp_setDefaultSysParameters(void) { return RC_SUCCESS; }

EXPORT int FpStub_PlaceFinger(const char *json)
{
    if (!g_started || !g_enabled || !g_finger || !json)
        return 0;
    g_finger(json);
    return 1;
}
