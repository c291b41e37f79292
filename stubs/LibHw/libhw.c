/*
 * Stand-in for libhw.so, the native driver of the RS485 bus of the door controller (the managed
 * side is 060 HardwareLibrary, P/Invoke "libhw.so"). The bus and its readers and I/O boxes are
 * not here; this library plays a bus whose devices are exactly the ones StartModule configures.
 *
 * - StartModule keeps the configured buses and device addresses, StoppModule forgets them.
 * - ResetBusDevices lets every configured device boot: a ReaderBoot event (type 9) per device
 *   reaches the event callback shortly after the call returns, as from a real bus.
 * - GetHWInfoController reports 2 buses, GetHWInfoBusDevices the configured devices of a bus with
 *   full quality.
 * - ExecAktionBusDevices and WriteCardData_Desfire accept the actions and keep their JSON.
 * - Configuration, runtime status and card reads are not served (result Error).
 *
 * Two extra functions stand for the people at the door:
 * - HwStub_SendEvent(json) delivers an event in the library's event JSON (iEventTyp, iEventSubTyp,
 *   iBusAdr, iDeviceAdr, iPortNr, cData, cCSN_Hex), e.g. a transponder held to a reader, to the
 *   event callback on the library's own thread; it returns 0 when no callback is set.
 * - HwStub_TakeActions() returns the action JSONs received since the last call, one per line.
 * From outside the process, below <ctihomedir>/stub_state/ (environment variable ctihomedir):
 * - a line appended to libhw_events is delivered as HwStub_SendEvent delivers it (read from the
 *   moment the event callback is first set; lines written before are skipped);
 * - every action JSON received is also appended to libhw_actions, one per line.
 *
 * Return codes follow the managed ReturnCodesHalTypeEnum: 0 Error, 1 Success.
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

#define RC_ERROR 0
#define RC_SUCCESS 1
#define MAX_BUSES 8
#define MAX_DEVICES 16

typedef void (*event_callback)(const char *json);
typedef void (*log_callback)(unsigned int type, const char *message);

typedef struct pending_event {
    char *json;
    struct timespec due;
    struct pending_event *next;
} pending_event;

static pthread_mutex_t state_lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_mutex_t delivery_lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t queue_changed = PTHREAD_COND_INITIALIZER;

static event_callback on_event;
static log_callback on_log;
static int started;
static int bus_count;
static int bus_address[MAX_BUSES];
static int device_count[MAX_BUSES];
static int device_address[MAX_BUSES][MAX_DEVICES];

static pending_event *queue_head;
static int worker_running;

static char *actions;
static size_t actions_length;
static char *taken_actions;

static char reply[8192];

static int watching;

/* The path of a file below <ctihomedir>/stub_state, or NULL without a device home. */
static char *state_path(const char *name)
{
    const char *home = getenv("ctihomedir");
    if (!home || !*home) return NULL;
    size_t length = strlen(home) + strlen(name) + 13;
    char *path = malloc(length);
    if (path) snprintf(path, length, "%s/stub_state/%s", home, name);
    return path;
}

static void log_message(unsigned int type, const char *message)
{
    if (on_log) on_log(type, message);
}

static void append_action(const char *json)
{
    size_t length = strlen(json);
    char *grown = realloc(actions, actions_length + length + 2);
    if (!grown) return;
    actions = grown;
    memcpy(actions + actions_length, json, length);
    actions_length += length;
    actions[actions_length++] = '\n';
    actions[actions_length] = '\0';

    static char *path;
    if (!path) path = state_path("libhw_actions");
    FILE *file = path ? fopen(path, "a") : NULL;
    if (file) {
        fprintf(file, "%s\n", json);
        fclose(file);
    }
}

/* Reads the integer that follows position p after the colon of a "key": value pair. */
static int read_int(const char *p)
{
    while (*p && *p != ':') p++;
    return *p ? atoi(p + 1) : 0;
}

/*
 * Reads {"Busse":[{"Addresse":1,...,"Devices":[{"Addresse":2},...]},...],...}: an "Addresse" at
 * depth 3 is a bus, at depth 5 a device of the current bus.
 */
static void parse_configuration(const char *json)
{
    int depth = 0, in_string = 0;
    bus_count = 0;
    for (const char *p = json; *p; p++) {
        if (in_string) {
            if (*p == '\\' && p[1]) p++;
            else if (*p == '"') in_string = 0;
            continue;
        }
        if (*p == '{' || *p == '[') depth++;
        else if (*p == '}' || *p == ']') depth--;
        else if (*p == '"') {
            if (strncmp(p, "\"Addresse\"", 10) == 0) {
                int value = read_int(p + 10);
                if (depth == 3 && bus_count < MAX_BUSES) {
                    bus_address[bus_count] = value;
                    device_count[bus_count++] = 0;
                } else if (depth == 5 && bus_count > 0 && device_count[bus_count - 1] < MAX_DEVICES) {
                    device_address[bus_count - 1][device_count[bus_count - 1]++] = value;
                }
                p += 9;
            } else {
                in_string = 1;
            }
        }
    }
}

static void *deliver_events(void *unused)
{
    (void)unused;
    pthread_mutex_lock(&state_lock);
    for (;;) {
        while (!queue_head) pthread_cond_wait(&queue_changed, &state_lock);
        struct timespec now;
        clock_gettime(CLOCK_REALTIME, &now);
        if (now.tv_sec < queue_head->due.tv_sec ||
            (now.tv_sec == queue_head->due.tv_sec && now.tv_nsec < queue_head->due.tv_nsec)) {
            pthread_cond_timedwait(&queue_changed, &state_lock, &queue_head->due);
            continue;
        }
        pending_event *event = queue_head;
        queue_head = event->next;
        pthread_mutex_unlock(&state_lock);

        /* Unsetting the callback waits for a delivery that is under way. */
        pthread_mutex_lock(&delivery_lock);
        if (on_event) on_event(event->json);
        pthread_mutex_unlock(&delivery_lock);
        free(event->json);
        free(event);

        pthread_mutex_lock(&state_lock);
    }
    return NULL;
}

/* Queues an event for the callback, delivered after delay_ms; called with state_lock held. */
static void queue_event(const char *json, long delay_ms)
{
    pending_event *event = calloc(1, sizeof *event);
    if (!event) return;
    event->json = strdup(json);
    clock_gettime(CLOCK_REALTIME, &event->due);
    event->due.tv_sec += delay_ms / 1000;
    event->due.tv_nsec += (delay_ms % 1000) * 1000000L;
    if (event->due.tv_nsec >= 1000000000L) { event->due.tv_sec++; event->due.tv_nsec -= 1000000000L; }

    pending_event **tail = &queue_head;
    while (*tail) tail = &(*tail)->next;
    *tail = event;

    if (!worker_running) {
        pthread_t worker;
        if (pthread_create(&worker, NULL, deliver_events, NULL) == 0) {
            pthread_detach(worker);
            worker_running = 1;
        }
    }
    pthread_cond_broadcast(&queue_changed);
}

EXPORT int HwStub_SendEvent(const char *json);

/* Follows libhw_events like tail -f: each complete line goes to HwStub_SendEvent. */
static void *watch_events(void *path)
{
    char line[4096];
    size_t used = 0;
    long offset = -1;
    for (;; usleep(100000)) {
        FILE *file = fopen(path, "r");
        if (!file) { offset = 0; continue; }
        fseek(file, 0, SEEK_END);
        long size = ftell(file);
        if (offset < 0) offset = size;
        if (size < offset) { offset = 0; used = 0; }
        fseek(file, offset, SEEK_SET);
        for (int c; (c = fgetc(file)) != EOF; offset++) {
            if (c != '\n') { if (used < sizeof line - 1) line[used++] = (char)c; continue; }
            line[used] = '\0';
            if (used && !HwStub_SendEvent(line)) log_message(3, "libhw_events: no event callback, line dropped");
            used = 0;
        }
        fclose(file);
    }
    return NULL;
}

EXPORT void SetCallBackFkt_AddLog(log_callback callback) { on_log = callback; }
EXPORT void UnSetCallBackFkt_AddLog(log_callback callback) { (void)callback; on_log = NULL; }

EXPORT void SetCallBackFkt_HandleEreignisJson(event_callback callback)
{
    pthread_mutex_lock(&delivery_lock);
    on_event = callback;
    pthread_mutex_unlock(&delivery_lock);

    pthread_mutex_lock(&state_lock);
    char *path = watching ? NULL : state_path("libhw_events");
    pthread_t watcher;
    if (path && pthread_create(&watcher, NULL, watch_events, path) == 0) {
        pthread_detach(watcher);
        watching = 1;
    }
    pthread_mutex_unlock(&state_lock);
}

EXPORT void UnSetCallBackFkt_HandleEreignisJson(event_callback callback)
{
    (void)callback;
    pthread_mutex_lock(&delivery_lock);
    on_event = NULL;
    pthread_mutex_unlock(&delivery_lock);
}

EXPORT int SetFrontendPageProperty(const char *property, const char *value)
{
    (void)property; (void)value;
    return RC_SUCCESS;
}

EXPORT const char *GetLibVersion(void) { return "libhw stand-in 1.0"; }

EXPORT int StartModule(const char *json)
{
    pthread_mutex_lock(&state_lock);
    parse_configuration(json ? json : "");
    started = 1;
    pthread_mutex_unlock(&state_lock);
    log_message(4, "StartModule");
    return RC_SUCCESS;
}

EXPORT int StoppModule(void)
{
    pthread_mutex_lock(&state_lock);
    started = 0;
    bus_count = 0;
    pthread_mutex_unlock(&state_lock);
    return RC_SUCCESS;
}

EXPORT int ResetBusDevices(void)
{
    pthread_mutex_lock(&state_lock);
    if (!started) { pthread_mutex_unlock(&state_lock); return RC_ERROR; }
    char json[256];
    for (int b = 0; b < bus_count; b++) {
        for (int d = 0; d < device_count[b]; d++) {
            snprintf(json, sizeof json,
                     "{\"iEventTyp\":9,\"iEventSubTyp\":0,\"iBusAdr\":%d,\"iDeviceAdr\":%d,\"iPortNr\":0,\"cData\":\"\",\"cCSN_Hex\":\"\"}",
                     bus_address[b], device_address[b][d]);
            queue_event(json, 200);
        }
    }
    pthread_mutex_unlock(&state_lock);
    return RC_SUCCESS;
}

EXPORT const char *GetConfiguration(int type, int *result)
{
    (void)type;
    if (result) *result = RC_ERROR;
    return NULL;
}

EXPORT int SetConfiguration(int type, const char *json, int timeout_ms)
{
    (void)type; (void)json; (void)timeout_ms;
    return RC_SUCCESS;
}

EXPORT int ExecAktionBusDevices(const char *json)
{
    pthread_mutex_lock(&state_lock);
    int rc = started ? RC_SUCCESS : RC_ERROR;
    if (started && json) append_action(json);
    pthread_mutex_unlock(&state_lock);
    return rc;
}

EXPORT int WriteCardData_Desfire(int bus, const char *json)
{
    (void)bus;
    return ExecAktionBusDevices(json);
}

EXPORT const char *ReadCardData_Desfire(int bus, int *result, const char *json)
{
    (void)bus; (void)json;
    if (result) *result = RC_ERROR;
    return NULL;
}

EXPORT const char *GetHWInfoBusDevices(int bus, int *result)
{
    pthread_mutex_lock(&state_lock);
    size_t used = (size_t)snprintf(reply, sizeof reply, "{\"iBusAdr\":%d,\"Devices\":[", bus);
    for (int b = 0; b < bus_count; b++) {
        if (bus_address[b] != bus) continue;
        for (int d = 0; d < device_count[b] && used < sizeof reply - 200; d++) {
            used += (size_t)snprintf(reply + used, sizeof reply - used,
                "%s{\"iDeviceAdr\":%d,\"iHW_Typ\":241,\"iRFID\":5,\"iTastatur\":false,\"iIO_Box\":2,\"cSoftware_Version\":\"stand-in\",\"iQuality\":100}",
                d ? "," : "", device_address[b][d]);
        }
    }
    snprintf(reply + used, sizeof reply - used, "]}");
    pthread_mutex_unlock(&state_lock);
    if (result) *result = RC_SUCCESS;
    return reply;
}

EXPORT const char *GetHWInfoController(int *result)
{
    if (result) *result = RC_SUCCESS;
    return "{\"DisplayTyp\":0,\"Anzahl_Busse\":2}";
}

EXPORT const char *GetStatusRuntime(int type, int timeout_ms, int *result)
{
    (void)type; (void)timeout_ms;
    if (result) *result = RC_ERROR;
    return NULL;
}

EXPORT const char *GetStatusStartModule(int *result)
{
    if (result) *result = RC_SUCCESS;
    return "{\"Busse\":[]}";
}

EXPORT int HwStub_SendEvent(const char *json)
{
    pthread_mutex_lock(&delivery_lock);
    int has_callback = on_event != NULL;
    pthread_mutex_unlock(&delivery_lock);
    if (!has_callback || !json) return 0;
    pthread_mutex_lock(&state_lock);
    queue_event(json, 0);
    pthread_mutex_unlock(&state_lock);
    return 1;
}

EXPORT const char *HwStub_TakeActions(void)
{
    pthread_mutex_lock(&state_lock);
    free(taken_actions);
    taken_actions = actions ? actions : strdup("");
    actions = NULL;
    actions_length = 0;
    pthread_mutex_unlock(&state_lock);
    return taken_actions;
}
