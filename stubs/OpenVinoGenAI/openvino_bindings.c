/*
 * Stand-in for the native library Torritix.ModelManagement.Framework.OpenVINOBindings, the
 * project's binding to OpenVINO GenAI (not obtainable here, and no NPU either). It exports the two
 * function tables the managed binding (011 LlmNativeMethodsImpl / WhisperNativeMethodsImpl) reads,
 * in the same order, with the same calling contract: every function returns 0 on success, buffers
 * handed out are freed through the matching Free function.
 *
 * It runs no model. Generation follows a fixed rule so that the managed code around it does real
 * work: the reply to a prompt is the words of the prompt's last text segment (special tags such
 * as <|user|> removed) in reverse order, one word per streamed token. max_new_tokens limits the
 * number of words, stop strings and stop tokens end the reply (the stop string itself is left out
 * unless include_stop_str_in_output is True), and Cancel ends it between two words. Token ids are
 * a hash of each whitespace-separated word. The generation settings are kept as text per model.
 * Whisper "transcribes" by describing the samples it got (count, peak and zero crossings).
 */
#include <math.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#if defined(_WIN32)
#define EXPORT __declspec(dllexport)
#else
#define EXPORT __attribute__((visibility("default")))
#endif

#define VOCABULARY_SIZE 32064
#define MAX_PROPERTIES 32

typedef void (*log_fn)(const char *);
typedef struct { log_fn info; log_fn error; } logging_functions;

typedef struct {
    int count;
    char *names[MAX_PROPERTIES];
    char *values[MAX_PROPERTIES];
    logging_functions log;
    volatile int cancelled;
    char **stop_strings; int stop_string_count;
    int64_t *stop_tokens; int stop_token_count;
    int64_t *begin_suppress; int begin_suppress_count;
    int64_t *suppress; int suppress_count;
    uint16_t **languages; int64_t *language_ids; int language_count;
} model;

static const char *llm_defaults[][2] = {
    {"diversity_penalty", "0"}, {"do_sample", "False"}, {"eos_token_id", "0"}, {"frequency_penalty", "0"},
    {"ignore_eos", "False"}, {"include_stop_str_in_output", "False"}, {"length_penalty", "1"},
    {"max_length", "18446744073709551615"}, {"max_new_tokens", "18446744073709551615"}, {"min_new_tokens", "0"},
    {"no_repeat_ngram_size", "18446744073709551615"}, {"num_beams", "1"}, {"num_beam_groups", "1"},
    {"num_return_sequences", "1"}, {"presence_penalty", "0"}, {"repetition_penalty", "1"}, {"rng_seed", "0"},
    {"stop_criteria", "HEURISTIC"}, {"temperature", "1"}, {"top_k", "18446744073709551615"}, {"top_p", "1"}, {0, 0}};

static const char *whisper_defaults[][2] = {
    {"decoder_start_token_id", "50258"}, {"pad_token_id", "50257"}, {"max_length", "448"}, {"max_new_tokens", "448"},
    {"translate_token_id", "50358"}, {"transcribe_token_id", "50359"}, {"no_timestamps_token_id", "50363"},
    {"max_initial_timestamp_index", "50"}, {"is_multilingual", "True"}, {"language", "<|en|>"}, {"task", "transcribe"},
    {"return_timestamps", "False"}, {"eos_token_id", "50257"}, {0, 0}};

static char *copy_text(const char *text)
{
    size_t length = strlen(text) + 1;
    char *copy = malloc(length);
    memcpy(copy, text, length);
    return copy;
}

static model *create_model(const char *path, logging_functions *log, const char *(*defaults)[2])
{
    struct stat info;
    if (path == NULL || stat(path, &info) != 0 || !S_ISDIR(info.st_mode)) {
        if (log != NULL && log->error != NULL) log->error("The model folder does not exist");
        return NULL;
    }
    model *m = calloc(1, sizeof(model));
    if (log != NULL) m->log = *log;
    for (; defaults[m->count][0] != NULL; m->count++) {
        m->names[m->count] = copy_text(defaults[m->count][0]);
        m->values[m->count] = copy_text(defaults[m->count][1]);
    }
    if (m->log.info != NULL) m->log.info("Stand-in model loaded");
    return m;
}

static int find_property(model *m, const char *name)
{
    for (int i = 0; i < m->count; i++) {
        if (strcmp(m->names[i], name) == 0) return i;
    }
    return -1;
}

static const char *property(model *m, const char *name)
{
    int i = find_property(m, name);
    return i < 0 ? "" : m->values[i];
}

static int release_model(model *m)
{
    if (m == NULL) return 0;
    for (int i = 0; i < m->count; i++) { free(m->names[i]); free(m->values[i]); }
    for (int i = 0; i < m->stop_string_count; i++) free(m->stop_strings[i]);
    for (int i = 0; i < m->language_count; i++) free(m->languages[i]);
    free(m->stop_strings); free(m->stop_tokens); free(m->begin_suppress); free(m->suppress);
    free(m->languages); free(m->language_ids); free(m);
    return 0;
}

static int set_property(model *m, const char *name, const char *value)
{
    int i = m == NULL || name == NULL || value == NULL ? -1 : find_property(m, name);
    if (i < 0) return 1;
    free(m->values[i]);
    m->values[i] = copy_text(value);
    return 0;
}

static int get_property(model *m, const char *name, char **value)
{
    int i = m == NULL || name == NULL ? -1 : find_property(m, name);
    if (i < 0) return 1;
    *value = copy_text(m->values[i]);
    return 0;
}

static int free_pointer(void *p) { free(p); return 0; }

static int set_tokens(int64_t **target, int *target_count, const int64_t *tokens, int count)
{
    if (count < 0 || (count > 0 && tokens == NULL)) return 1;
    free(*target);
    *target = count > 0 ? malloc(sizeof(int64_t) * count) : NULL;
    if (count > 0) memcpy(*target, tokens, sizeof(int64_t) * count);
    *target_count = count;
    return 0;
}

static int get_tokens(const int64_t *source, int source_count, int64_t **tokens, int *count)
{
    *count = source_count;
    *tokens = NULL;
    if (source_count > 0) {
        *tokens = malloc(sizeof(int64_t) * source_count);
        memcpy(*tokens, source, sizeof(int64_t) * source_count);
    }
    return 0;
}

static int64_t token_id(const char *word, size_t length)
{
    uint32_t hash = 2166136261u;
    for (size_t i = 0; i < length; i++) hash = (hash ^ (unsigned char)word[i]) * 16777619u;
    return (int64_t)(hash % VOCABULARY_SIZE);
}

/* Splits text into whitespace-separated words; returns the count, starts and lengths in arrays. */
static int split_words(const char *text, const char ***starts, size_t **lengths)
{
    int count = 0, capacity = 16;
    *starts = malloc(sizeof(char *) * capacity);
    *lengths = malloc(sizeof(size_t) * capacity);
    for (const char *p = text; *p != 0;) {
        while (*p == ' ' || *p == '\t' || *p == '\n' || *p == '\r') p++;
        if (*p == 0) break;
        const char *start = p;
        while (*p != 0 && *p != ' ' && *p != '\t' && *p != '\n' && *p != '\r') p++;
        if (count == capacity) {
            capacity *= 2;
            *starts = realloc((void *)*starts, sizeof(char *) * capacity);
            *lengths = realloc(*lengths, sizeof(size_t) * capacity);
        }
        (*starts)[count] = start;
        (*lengths)[count++] = (size_t)(p - start);
    }
    return count;
}

/* The last stretch of prompt text outside special tags such as <|user|> or [INST]. */
static char *last_segment(const char *prompt)
{
    size_t length = strlen(prompt);
    char *text = malloc(length + 1);
    size_t segment_start = 0, out = 0;
    for (size_t i = 0; i < length;) {
        const char *close = NULL;
        if (prompt[i] == '<' && prompt[i + 1] == '|') close = strstr(prompt + i, "|>");
        else if (prompt[i] == '[' && (strncmp(prompt + i, "[INST]", 6) == 0 || strncmp(prompt + i, "[/INST]", 7) == 0)) close = strchr(prompt + i, ']') - 1;
        if (close != NULL) {
            i = (size_t)(close - prompt) + 2;
            int has_text = 0;
            for (size_t k = segment_start; k < out; k++) if (text[k] != ' ' && text[k] != '\n' && text[k] != '\r' && text[k] != '\t') has_text = 1;
            if (has_text) { memmove(text, text + segment_start, out - segment_start); out -= segment_start; segment_start = 0; text[out] = 0; }
            segment_start = out;
            continue;
        }
        text[out++] = prompt[i++];
    }
    int trailing_text = 0;
    for (size_t k = segment_start; k < out; k++) if (text[k] != ' ' && text[k] != '\n' && text[k] != '\r' && text[k] != '\t') trailing_text = 1;
    if (trailing_text) { memmove(text, text + segment_start, out - segment_start); out -= segment_start; }
    else out = segment_start;
    text[out] = 0;
    return text;
}

/* Generates the reply; each word goes to the streamer when one is given (a non-zero return of the
 * streamer stops generation). The whole reply is returned. */
static char *generate(model *m, const char *prompt, int (*streamer)(const char *))
{
    m->cancelled = 0;
    char *segment = last_segment(prompt);
    const char **starts;
    size_t *lengths;
    int words = split_words(segment, &starts, &lengths);
    unsigned long long max_new_tokens = strtoull(property(m, "max_new_tokens"), NULL, 10);
    int include_stop = strcmp(property(m, "include_stop_str_in_output"), "True") == 0;
    size_t capacity = strlen(segment) + 2, length = 0;
    char *reply = calloc(capacity, 1);
    unsigned long long produced = 0;
    for (int w = words - 1; w >= 0 && produced < max_new_tokens && !m->cancelled; w--, produced++) {
        int stop = 0;
        for (int t = 0; t < m->stop_token_count; t++) {
            if (m->stop_tokens[t] == token_id(starts[w], lengths[w])) stop = 1;
        }
        if (stop) break;
        char piece[lengths[w] + 2];
        snprintf(piece, sizeof piece, "%s%.*s", length > 0 ? " " : "", (int)lengths[w], starts[w]);
        size_t previous = length;
        memcpy(reply + length, piece, strlen(piece) + 1);
        length += strlen(piece);
        for (int s = 0; s < m->stop_string_count && !stop; s++) {
            char *found = m->stop_strings[s][0] != 0 ? strstr(reply, m->stop_strings[s]) : NULL;
            if (found != NULL) {
                stop = 1;
                length = include_stop ? (size_t)(found - reply) + strlen(m->stop_strings[s]) : (size_t)(found - reply);
                while (!include_stop && length > 0 && reply[length - 1] == ' ') length--;
                if (length < previous) previous = length;
                reply[length] = 0;
                strcpy(piece, reply + previous);
            }
        }
        if (streamer != NULL && piece[0] != 0 && streamer(piece) != 0) break;
        if (stop) break;
    }
    free(segment);
    free((void *)starts);
    free(lengths);
    return reply;
}

/* ---- LLM table ---- */

static int llm_initialize(const char *path, int device, int context_length, void **handle, logging_functions *log)
{
    (void)context_length;
    if (device < 0 || device > 2 || handle == NULL) return 1;
    *handle = create_model(path, log, llm_defaults);
    return *handle == NULL ? 2 : 0;
}

static int llm_release(void *h) { return release_model(h); }

static int llm_query(void *h, const char *prompt, char **result)
{
    if (h == NULL || prompt == NULL || result == NULL) return 1;
    *result = generate(h, prompt, NULL);
    return 0;
}

static int llm_stream(void *h, const char *prompt, int (*streamer)(const char *))
{
    if (h == NULL || prompt == NULL || streamer == NULL) return 1;
    free(generate(h, prompt, streamer));
    return 0;
}

static int llm_set_property(void *h, const char *name, const char *value) { return set_property(h, name, value); }
static int llm_get_property(void *h, const char *name, char **value) { return get_property(h, name, value); }

static int llm_set_stop_strings(void *h, const char **strings, int count)
{
    model *m = h;
    if (m == NULL || count < 0) return 1;
    for (int i = 0; i < m->stop_string_count; i++) free(m->stop_strings[i]);
    free(m->stop_strings);
    m->stop_strings = count > 0 ? malloc(sizeof(char *) * count) : NULL;
    for (int i = 0; i < count; i++) m->stop_strings[i] = copy_text(strings[i]);
    m->stop_string_count = count;
    return 0;
}

static int llm_get_stop_strings(void *h, char ***strings, int *count)
{
    model *m = h;
    if (m == NULL) return 1;
    *count = m->stop_string_count;
    *strings = m->stop_string_count > 0 ? malloc(sizeof(char *) * m->stop_string_count) : NULL;
    for (int i = 0; i < m->stop_string_count; i++) (*strings)[i] = copy_text(m->stop_strings[i]);
    return 0;
}

static int llm_free_stop_strings(char **strings, int count)
{
    for (int i = 0; i < count; i++) free(strings[i]);
    free(strings);
    return 0;
}

static int llm_set_stop_tokens(void *h, const int64_t *tokens, int count)
{
    model *m = h;
    return m == NULL ? 1 : set_tokens(&m->stop_tokens, &m->stop_token_count, tokens, count);
}

static int llm_get_stop_tokens(void *h, int64_t **tokens, int *count)
{
    model *m = h;
    return m == NULL ? 1 : get_tokens(m->stop_tokens, m->stop_token_count, tokens, count);
}

static int llm_tokenize(void *h, const char *prompt, int64_t **tokens, int *count)
{
    if (h == NULL || prompt == NULL) return 1;
    const char **starts;
    size_t *lengths;
    *count = split_words(prompt, &starts, &lengths);
    *tokens = *count > 0 ? malloc(sizeof(int64_t) * *count) : NULL;
    for (int i = 0; i < *count; i++) (*tokens)[i] = token_id(starts[i], lengths[i]);
    free((void *)starts);
    free(lengths);
    return 0;
}

static int cancel(void *h)
{
    if (h == NULL) return 1;
    ((model *)h)->cancelled = 1;
    return 0;
}

static int llm_compile(const char *path, int device, int context_length)
{
    struct stat info;
    (void)context_length;
    return device < 0 || device > 2 || path == NULL || stat(path, &info) != 0 || !S_ISDIR(info.st_mode) ? 1 : 0;
}

static void *llm_api[] = {
    llm_initialize, llm_release, llm_query, llm_stream, free_pointer, llm_set_property, llm_get_property, free_pointer,
    llm_set_stop_strings, llm_get_stop_strings, llm_free_stop_strings, llm_set_stop_tokens, llm_get_stop_tokens,
    free_pointer, llm_tokenize, free_pointer, cancel, llm_compile};

EXPORT void *GetLlmApiBase(void) { return llm_api; }

/* ---- Whisper table ---- */

typedef struct { uint16_t *key; int64_t value; } language_pair;

static size_t utf16_length(const uint16_t *text) { size_t n = 0; while (text[n] != 0) n++; return n; }

static int whisper_initialize(const char *path, int device, void **handle, logging_functions *log)
{
    if (device < 0 || device > 2 || handle == NULL) return 1;
    *handle = create_model(path, log, whisper_defaults);
    return *handle == NULL ? 2 : 0;
}

static int whisper_query(void *h, const float *samples, int count, char **result)
{
    model *m = h;
    if (m == NULL || count < 0 || (count > 0 && samples == NULL) || result == NULL) return 1;
    m->cancelled = 0;
    float peak = 0;
    int crossings = 0;
    for (int i = 0; i < count && !m->cancelled; i++) {
        if (fabsf(samples[i]) > peak) peak = fabsf(samples[i]);
        if (i > 0 && (samples[i - 1] < 0) != (samples[i] < 0)) crossings++;
    }
    char text[160];
    snprintf(text, sizeof text, "%d samples, peak %.3f, %d zero crossings", count, peak, crossings);
    *result = copy_text(text);
    return 0;
}

static int whisper_set_property(void *h, const char *name, const char *value) { return set_property(h, name, value); }
static int whisper_get_property(void *h, const char *name, char **value) { return get_property(h, name, value); }

/* Hands out a NULL-terminated array of pointers to pairs, so FreeLangToId needs no count. */
static int whisper_get_languages(void *h, language_pair ***pairs, int *count)
{
    model *m = h;
    if (m == NULL) return 1;
    *count = m->language_count;
    *pairs = calloc((size_t)m->language_count + 1, sizeof(language_pair *));
    for (int i = 0; i < m->language_count; i++) {
        size_t size = (utf16_length(m->languages[i]) + 1) * sizeof(uint16_t);
        (*pairs)[i] = malloc(sizeof(language_pair));
        (*pairs)[i]->key = malloc(size);
        memcpy((*pairs)[i]->key, m->languages[i], size);
        (*pairs)[i]->value = m->language_ids[i];
    }
    return 0;
}

static int whisper_set_languages(void *h, const language_pair *pairs, int count)
{
    model *m = h;
    if (m == NULL || count < 0) return 1;
    for (int i = 0; i < m->language_count; i++) free(m->languages[i]);
    free(m->languages); free(m->language_ids);
    m->languages = malloc(sizeof(uint16_t *) * (size_t)(count + 1));
    m->language_ids = malloc(sizeof(int64_t) * (size_t)(count + 1));
    for (int i = 0; i < count; i++) {
        size_t size = (utf16_length(pairs[i].key) + 1) * sizeof(uint16_t);
        m->languages[i] = malloc(size);
        memcpy(m->languages[i], pairs[i].key, size);
        m->language_ids[i] = pairs[i].value;
    }
    m->language_count = count;
    return 0;
}

static int whisper_free_languages(language_pair **pairs)
{
    for (int i = 0; pairs != NULL && pairs[i] != NULL; i++) { free(pairs[i]->key); free(pairs[i]); }
    free(pairs);
    return 0;
}

static int whisper_get_begin_suppress(void *h, int64_t **tokens, int *count)
{
    model *m = h;
    return m == NULL ? 1 : get_tokens(m->begin_suppress, m->begin_suppress_count, tokens, count);
}

static int whisper_set_begin_suppress(void *h, const int64_t *tokens, int count)
{
    model *m = h;
    return m == NULL ? 1 : set_tokens(&m->begin_suppress, &m->begin_suppress_count, tokens, count);
}

static int whisper_get_suppress(void *h, int64_t **tokens, int *count)
{
    model *m = h;
    return m == NULL ? 1 : get_tokens(m->suppress, m->suppress_count, tokens, count);
}

static int whisper_set_suppress(void *h, const int64_t *tokens, int count)
{
    model *m = h;
    return m == NULL ? 1 : set_tokens(&m->suppress, &m->suppress_count, tokens, count);
}

static void *whisper_api[] = {
    whisper_initialize, llm_release, whisper_query, free_pointer, whisper_set_property, whisper_get_property,
    free_pointer, whisper_get_languages, whisper_set_languages, whisper_free_languages, whisper_get_begin_suppress,
    whisper_set_begin_suppress, free_pointer, whisper_get_suppress, whisper_set_suppress, free_pointer, cancel};

EXPORT void *GetWhisperApiBase(void) { return whisper_api; }
