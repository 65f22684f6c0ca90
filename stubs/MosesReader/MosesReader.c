/*
 * MosesReader stand-in
 * ====================
 * Plain replacement for the vendor's MosesReader.dll, the native library of the USB paper
 * sensor ("Moses"). It drives no device: it reports the sensor connected and answers a scan
 * with the values it reads from a small text file, so a run chooses what the sensor "sees".
 * It exports the functions MosesWrapper (Com.Ralvirix.Obdavia.Service src/MosesWrapper.cs) imports, with the struct
 * layouts of the model's MOSES_DATA, SCORE_PARAM, MOSES_PAPER_INFO and MOSES_PAPER_PARAM
 * (Com.Ralvirix.Obdavia.Model src/Common) and the callback values of MoseCallbackType (Com.Ralvirix.Obdavia.Model src/Enums).
 *
 * Build: stubs/MosesReader/build.sh <output folder>  (gcc -shared -fPIC -> libMosesReader.so)
 *
 * Scan file
 * ---------
 * The path is taken from the environment variable MOSES_SCAN_FILE and the file is read again
 * at every call, so it may be changed between scans. One setting per line, "key value...",
 * separated by blanks; '#' starts a comment; unknown keys are ignored; numbers use '.' as the
 * decimal point. Every key is optional:
 *
 *   connected 1          1 (default): MosesConnectionCheck answers 0 (connected); 0: answers 1
 *   info 0               MOSES_DATA.info (unsigned 32 bit)
 *   sns 1200 800 ...     MOSES_DATA.sns[0..27], up to 28 unsigned 16 bit values, the rest 0
 *   param <base64>       alternative to info/sns: the 60-byte parameter exactly as stored with
 *                        a media (Control.MosesParam / customPaperTypeAutoAnalysisParameter),
 *                        little-endian info u32 + 28 x u16
 *   result 0             return value of GetMosesScanData (default 0; 1 means failure)
 *   states 4 2           callback values given in this order during GetMosesScanData
 *                        (default "4 2": NotifyMosesParamSearchOnlyOnePaperInSensor,
 *                        STATE_MEDIA_DETECTED)
 *   delay_ms 0           pause after each of those callbacks, in ms (a cancel is seen during it)
 *   weight sigma3 enc_range th_SN170 coef_A coef_B coef_C wt0_range dst_score
 *                        SCORE_PARAM arrays, up to 8 floats each (one per channel)
 *   filt_margin 3.0      SCORE_PARAM scalars
 *   th_plain_glossy 0
 *   th_black 0
 *
 * Score defaults (usable for a match): weight 1, sigma3 500 (5 %), dst_score 0.5,
 * filt_margin 3, every other value 0.
 *
 * When MOSES_SCAN_FILE is unset or the file cannot be read, GetMosesScanData calls back
 * STATE_MISMATCH_ORIGINAL_ERROR (3) and returns 1; MosesConnectionCheck still answers 0.
 *
 * MosesScanCancel during a scan makes GetMosesScanData call back NotifyMosesParamSearchCanceled
 * (5) and return 1; outside a scan it calls the last callback with 5 itself, so a caller
 * waiting for the cancel notice is released.
 *
 * MosesScanStart / MosesScanStartParam (not called by the program) rank the given papers
 * against the scan of the file with the same score formula as MosesWrapper.CalcScore and write
 * the conformability (0..10000) per paper.
 *
 * InitLogger(configFile, logFile) ignores the log4cplus configuration and appends one line per
 * call to logFile when that file can be opened.
 */

#define _GNU_SOURCE
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdarg.h>
#include <math.h>
#include <time.h>

#ifdef _WIN32
#include <windows.h>
#define MOSES_EXPORT __declspec(dllexport)
#define MOSES_CALL __stdcall
static void sleep_ms(int ms) { Sleep(ms); }
#else
#include <locale.h>
#include <unistd.h>
#define MOSES_EXPORT __attribute__((visibility("default")))
#if defined(__i386__)
#define MOSES_CALL __attribute__((stdcall))
#else
#define MOSES_CALL
#endif
static void sleep_ms(int ms) { usleep((useconds_t)ms * 1000); }
#endif

/* ---- data layouts (sequential, as the C# structs marshal them) ---- */

#define MOSES_SNS_NUM 28
#define CHANNEL_NUM 8

typedef struct {
    uint32_t info;
    uint16_t sns[MOSES_SNS_NUM];
} MOSES_DATA;                         /* 60 bytes */

typedef MOSES_DATA MOSES_PAPER_INFO;  /* same layout */

typedef struct {
    float weight[CHANNEL_NUM];
    float sigma3[CHANNEL_NUM];
    float enc_range[CHANNEL_NUM];
    float th_SN170[CHANNEL_NUM];
    float coef_A[CHANNEL_NUM];
    float coef_B[CHANNEL_NUM];
    float coef_C[CHANNEL_NUM];
    float wt0_range[CHANNEL_NUM];
    float filt_margin;
    float th_plain_glossy;
    float th_black;
    float dst_score[CHANNEL_NUM];
} SCORE_PARAM;                        /* 76 floats, 304 bytes */

typedef struct {
    MOSES_PAPER_INFO *inputData;
    int *conformability;
    int data_num;
} MOSES_PAPER_PARAM;

typedef void (MOSES_CALL *ProgressCallback)(int value);

/* MoseCallbackType */
enum {
    STATE_USB_DISCONNECT = 0,
    STATE_SENSOR_OFF = 1,
    STATE_MEDIA_DETECTED = 2,
    STATE_MISMATCH_ORIGINAL_ERROR = 3,
    NotifyMosesParamSearchOnlyOnePaperInSensor = 4,
    NotifyMosesParamSearchCanceled = 5
};

/* ---- state ---- */

static char g_log_file[4096];
static volatile int g_cancel = 0;
static volatile int g_scanning = 0;
static volatile ProgressCallback g_last_callback = 0;

#define MAX_STATES 32

typedef struct {
    int connected;
    MOSES_DATA data;
    SCORE_PARAM score;
    int result;
    int states[MAX_STATES];
    int state_count;
    int delay_ms;
} SCAN_FILE;

static void log_line(const char *fmt, ...)
{
    FILE *f;
    va_list ap;
    time_t now;
    char stamp[32];

    if (g_log_file[0] == '\0') return;
    f = fopen(g_log_file, "a");
    if (!f) return;
    now = time(NULL);
    strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", localtime(&now));
    fprintf(f, "%s MosesReader(stand-in) ", stamp);
    va_start(ap, fmt);
    vfprintf(f, fmt, ap);
    va_end(ap);
    fputc('\n', f);
    fclose(f);
}

/* Locale-independent number parsing ('.' decimal point whatever the process locale is). */
static double parse_number(const char *s, char **end)
{
#ifdef _WIN32
    return strtod(s, end);
#else
    static locale_t c_locale = (locale_t)0;
    locale_t old;
    double v;
    if (c_locale == (locale_t)0) c_locale = newlocale(LC_NUMERIC_MASK, "C", (locale_t)0);
    if (c_locale == (locale_t)0) return strtod(s, end);
    old = uselocale(c_locale);
    v = strtod(s, end);
    uselocale(old);
    return v;
#endif
}

/* Reads up to max numbers following the key; returns how many were read. */
static int parse_list(char *p, double *out, int max)
{
    int n = 0;
    while (n < max) {
        char *end;
        double v;
        while (*p == ' ' || *p == '\t') p++;
        if (*p == '\0') break;
        v = parse_number(p, &end);
        if (end == p) break;
        out[n++] = v;
        p = end;
    }
    return n;
}

static int b64_value(int c)
{
    if (c >= 'A' && c <= 'Z') return c - 'A';
    if (c >= 'a' && c <= 'z') return c - 'a' + 26;
    if (c >= '0' && c <= '9') return c - '0' + 52;
    if (c == '+' || c == '-') return 62;
    if (c == '/' || c == '_') return 63;
    return -1;
}

/* Decodes base64 into out (at most max bytes); returns the number of bytes. */
static int b64_decode(const char *s, unsigned char *out, int max)
{
    unsigned int acc = 0;
    int bits = 0, n = 0;
    for (; *s; s++) {
        int v = b64_value((unsigned char)*s);
        if (v < 0) continue;  /* blanks and '=' padding */
        acc = (acc << 6) | (unsigned int)v;
        bits += 6;
        if (bits >= 8) {
            bits -= 8;
            if (n < max) out[n] = (unsigned char)((acc >> bits) & 0xFF);
            n++;
        }
    }
    return n < max ? n : max;
}

static void set_floats(float *dst, const double *src, int n)
{
    int i;
    for (i = 0; i < n; i++) dst[i] = (float)src[i];
}

static void scan_file_defaults(SCAN_FILE *sf)
{
    int i;
    memset(sf, 0, sizeof *sf);
    sf->connected = 1;
    for (i = 0; i < CHANNEL_NUM; i++) {
        sf->score.weight[i] = 1.0f;
        sf->score.sigma3[i] = 500.0f;
        sf->score.dst_score[i] = 0.5f;
    }
    sf->score.filt_margin = 3.0f;
    sf->states[0] = NotifyMosesParamSearchOnlyOnePaperInSensor;
    sf->states[1] = STATE_MEDIA_DETECTED;
    sf->state_count = 2;
}

/* Returns 1 when the file was read, 0 when MOSES_SCAN_FILE is unset or unreadable. */
static int read_scan_file(SCAN_FILE *sf)
{
    const char *path = getenv("MOSES_SCAN_FILE");
    FILE *f;
    char line[4096];

    scan_file_defaults(sf);
    if (!path || !*path) return 0;
    f = fopen(path, "r");
    if (!f) return 0;

    while (fgets(line, sizeof line, f)) {
        char *p = line, *key, *hash;
        double v[MOSES_SNS_NUM];
        int n, i;

        hash = strchr(line, '#');
        if (hash) *hash = '\0';
        line[strcspn(line, "\r\n")] = '\0';
        while (*p == ' ' || *p == '\t') p++;
        if (*p == '\0') continue;
        key = p;
        while (*p && *p != ' ' && *p != '\t') p++;
        if (*p) *p++ = '\0';

        if (strcmp(key, "param") == 0) {
            unsigned char raw[60];
            memset(raw, 0, sizeof raw);
            b64_decode(p, raw, 60);
            sf->data.info = (uint32_t)raw[0] | ((uint32_t)raw[1] << 8) |
                            ((uint32_t)raw[2] << 16) | ((uint32_t)raw[3] << 24);
            for (i = 0; i < MOSES_SNS_NUM; i++)
                sf->data.sns[i] = (uint16_t)(raw[4 + 2 * i] | (raw[5 + 2 * i] << 8));
            continue;
        }

        n = parse_list(p, v, MOSES_SNS_NUM);
        if (strcmp(key, "connected") == 0 && n > 0) sf->connected = v[0] != 0;
        else if (strcmp(key, "info") == 0 && n > 0) sf->data.info = (uint32_t)v[0];
        else if (strcmp(key, "sns") == 0) {
            memset(sf->data.sns, 0, sizeof sf->data.sns);
            for (i = 0; i < n; i++) sf->data.sns[i] = (uint16_t)v[i];
        }
        else if (strcmp(key, "result") == 0 && n > 0) sf->result = (int)v[0];
        else if (strcmp(key, "delay_ms") == 0 && n > 0) sf->delay_ms = (int)v[0];
        else if (strcmp(key, "states") == 0) {
            sf->state_count = n < MAX_STATES ? n : MAX_STATES;
            for (i = 0; i < sf->state_count; i++) sf->states[i] = (int)v[i];
        }
        else if (strcmp(key, "weight") == 0) set_floats(sf->score.weight, v, n < CHANNEL_NUM ? n : CHANNEL_NUM);
        else if (strcmp(key, "sigma3") == 0) set_floats(sf->score.sigma3, v, n < CHANNEL_NUM ? n : CHANNEL_NUM);
        else if (strcmp(key, "enc_range") == 0) set_floats(sf->score.enc_range, v, n < CHANNEL_NUM ? n : CHANNEL_NUM);
        else if (strcmp(key, "th_SN170") == 0) set_floats(sf->score.th_SN170, v, n < CHANNEL_NUM ? n : CHANNEL_NUM);
        else if (strcmp(key, "coef_A") == 0) set_floats(sf->score.coef_A, v, n < CHANNEL_NUM ? n : CHANNEL_NUM);
        else if (strcmp(key, "coef_B") == 0) set_floats(sf->score.coef_B, v, n < CHANNEL_NUM ? n : CHANNEL_NUM);
        else if (strcmp(key, "coef_C") == 0) set_floats(sf->score.coef_C, v, n < CHANNEL_NUM ? n : CHANNEL_NUM);
        else if (strcmp(key, "wt0_range") == 0) set_floats(sf->score.wt0_range, v, n < CHANNEL_NUM ? n : CHANNEL_NUM);
        else if (strcmp(key, "dst_score") == 0) set_floats(sf->score.dst_score, v, n < CHANNEL_NUM ? n : CHANNEL_NUM);
        else if (strcmp(key, "filt_margin") == 0 && n > 0) sf->score.filt_margin = (float)v[0];
        else if (strcmp(key, "th_plain_glossy") == 0 && n > 0) sf->score.th_plain_glossy = (float)v[0];
        else if (strcmp(key, "th_black") == 0 && n > 0) sf->score.th_black = (float)v[0];
    }
    fclose(f);
    return 1;
}

/* Pauses ms milliseconds in steps, returning 1 as soon as a cancel was asked for. */
static int wait_or_cancel(int ms)
{
    while (ms > 0) {
        int step = ms < 20 ? ms : 20;
        if (g_cancel) return 1;
        sleep_ms(step);
        ms -= step;
    }
    return g_cancel ? 1 : 0;
}

/* Same formula as MosesWrapper.CalcScore: conformability 0..10000 of master against scan. */
static int calc_score(const MOSES_DATA *master, const MOSES_DATA *scan, const SCORE_PARAM *ps)
{
    static const int sensch[6] = { 0, 1, 2, 3, 4, 5 }; /* SN170 SP150 SN120 SP90 ST90 THICKNESS */
    const int CH_THICKNESS = 5, STD_SNS_NUM = 21;
    float score = 0.0f;
    int data_ch;

    for (data_ch = 0; data_ch < 5; data_ch++) {
        int start = data_ch < 4 ? 5 * data_ch : STD_SNS_NUM;
        int first = 0, i, cnt;
        float sum_score = 1.0f;

        for (i = 0; i < 5; i++)
            if (master->sns[start + i] > 0) first = 1;
        if (!first) continue;

        for (cnt = 0; cnt < 6; cnt++) {
            int ch = sensch[cnt];
            float m, s, sigma3, dst_max, w;
            i = start + cnt;
            if (ch == CH_THICKNESS) i = data_ch < 4 ? 20 : 26;
            m = master->sns[i];
            s = scan->sns[ch];
            if (ch == CH_THICKNESS) {
                if (m < 200) sigma3 = 18;
                else sigma3 = (float)(0.00002f * pow(m, 2) + 0.0041f * m + 16.53f);
                dst_max = (1.0f - ps->dst_score[ch]) * (2.0f * m + sigma3) / sigma3;
            } else {
                sigma3 = ps->sigma3[ch] / 100.0f;
                dst_max = (1.0f - ps->dst_score[ch]) * (2.0f + sigma3) / sigma3;
            }
            if (m < ps->th_black && s < ps->th_black) continue;
            w = fabsf(s - m) / m;
            sum_score *= 1.0f - dst_max * (w / (2.0f + w));
            if (ch == CH_THICKNESS) {
                if (fabsf(s - m) > sigma3 * ps->filt_margin) sum_score = 0.0f;
            } else {
                if (100.0f * fabsf(s - m) / m > ps->sigma3[ch] * ps->filt_margin) sum_score = 0.0f;
            }
        }
        if (sum_score > score) score = sum_score;
    }
    return (int)(score * 10000);
}

/* ---- exports ---- */

MOSES_EXPORT void MOSES_CALL InitLogger(const char *configFile, const char *logFile)
{
    g_log_file[0] = '\0';
    if (logFile) {
        strncpy(g_log_file, logFile, sizeof g_log_file - 1);
        g_log_file[sizeof g_log_file - 1] = '\0';
    }
    log_line("InitLogger config=%s log=%s scanfile=%s", configFile ? configFile : "(null)",
             logFile ? logFile : "(null)",
             getenv("MOSES_SCAN_FILE") ? getenv("MOSES_SCAN_FILE") : "(unset)");
}

MOSES_EXPORT int MOSES_CALL MosesConnectionCheck(void)
{
    SCAN_FILE sf;
    read_scan_file(&sf);
    return sf.connected ? 0 : 1;
}

MOSES_EXPORT int MOSES_CALL MosesScanCancel(void)
{
    log_line("MosesScanCancel scanning=%d", g_scanning);
    if (g_scanning) {
        g_cancel = 1;
    } else if (g_last_callback) {
        g_last_callback(NotifyMosesParamSearchCanceled);
    }
    return 0;
}

/* Gives the file's callbacks and checks for a cancel. Returns 1 when cancelled. */
static int run_scan(const SCAN_FILE *sf, ProgressCallback cb)
{
    int i;
    for (i = 0; i < sf->state_count; i++) {
        if (g_cancel) return 1;
        if (cb) cb(sf->states[i]);
        if (wait_or_cancel(sf->delay_ms)) return 1;
    }
    return g_cancel ? 1 : 0;
}

MOSES_EXPORT int MOSES_CALL GetMosesScanData(MOSES_DATA *pScanData, SCORE_PARAM *pScore,
                                             ProgressCallback cb)
{
    SCAN_FILE sf;
    int have_file;

    g_last_callback = cb;
    g_cancel = 0;
    g_scanning = 1;
    have_file = read_scan_file(&sf);
    if (!have_file) {
        log_line("GetMosesScanData: MOSES_SCAN_FILE unset or unreadable");
        g_scanning = 0;
        if (cb) cb(STATE_MISMATCH_ORIGINAL_ERROR);
        return 1;
    }
    if (run_scan(&sf, cb)) {
        log_line("GetMosesScanData: cancelled");
        g_scanning = 0;
        g_cancel = 0;
        if (cb) cb(NotifyMosesParamSearchCanceled);
        return 1;
    }
    if (pScanData) *pScanData = sf.data;
    if (pScore) *pScore = sf.score;
    g_scanning = 0;
    log_line("GetMosesScanData: info=%u sns0..5=%u %u %u %u %u %u result=%d", sf.data.info,
             sf.data.sns[0], sf.data.sns[1], sf.data.sns[2], sf.data.sns[3], sf.data.sns[4],
             sf.data.sns[5], sf.result);
    return sf.result;
}

MOSES_EXPORT int MOSES_CALL MosesScanStart(MOSES_PAPER_INFO *inputData, int *conformability,
                                           int data_num, ProgressCallback cb)
{
    SCAN_FILE sf;
    int i;

    g_last_callback = cb;
    g_cancel = 0;
    g_scanning = 1;
    if (!read_scan_file(&sf)) {
        g_scanning = 0;
        if (cb) cb(STATE_MISMATCH_ORIGINAL_ERROR);
        return 1;
    }
    if (run_scan(&sf, cb)) {
        g_scanning = 0;
        g_cancel = 0;
        if (cb) cb(NotifyMosesParamSearchCanceled);
        return 1;
    }
    for (i = 0; i < data_num && inputData && conformability; i++)
        conformability[i] = calc_score(&inputData[i], &sf.data, &sf.score);
    g_scanning = 0;
    log_line("MosesScanStart: %d papers ranked", data_num);
    return sf.result;
}

MOSES_EXPORT int MOSES_CALL MosesScanStartParam(MOSES_PAPER_PARAM *param, ProgressCallback cb)
{
    if (!param) return 1;
    return MosesScanStart(param->inputData, param->conformability, param->data_num, cb);
}
