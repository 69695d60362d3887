/* Stand-in for ECGLib.dll: a derivative/threshold QRS detector giving the RR interval (in samples) and the heart rate. */
#include <stdint.h>
#include <string.h>

#define ECG_FREQUENCY 0   /* config address: sampling frequency in Hz */
#define ECG_MEDIAN_SIZE 1 /* config address: number of RR intervals the rate is the median of */
#define MAX_MEDIAN 16
#define MAX_WINDOW 256

static uint32_t cfg_frequency = 250;
static uint32_t cfg_median = 3;

static struct {
    uint32_t n;                 /* samples seen since ecg_Init */
    double x1, x2;              /* the last two samples */
    double win[MAX_WINDOW];     /* squared slopes of the integration window */
    double win_sum;
    uint32_t win_len;
    double peak_level;          /* running level of the QRS peaks of the integrated signal */
    int in_qrs;
    double qrs_max;
    uint32_t qrs_at;
    uint32_t last_beat;         /* sample index of the last R peak, 0 = none yet */
    uint32_t rr[MAX_MEDIAN];
    uint32_t rr_count;
    uint32_t bpm;
} det;

static void reset_detector(void)
{
    memset(&det, 0, sizeof det);
    det.win_len = cfg_frequency * 8 / 100; /* 80 ms */
    if (det.win_len < 1)
        det.win_len = 1;
    if (det.win_len > MAX_WINDOW)
        det.win_len = MAX_WINDOW;
}

static uint32_t median_rr(uint32_t count)
{
    uint32_t v[MAX_MEDIAN], i, j, t;
    for (i = 0; i < count; i++)
        v[i] = det.rr[(det.rr_count - 1 - i) % MAX_MEDIAN];
    for (i = 1; i < count; i++)
        for (j = i; j > 0 && v[j - 1] > v[j]; j--) {
            t = v[j]; v[j] = v[j - 1]; v[j - 1] = t;
        }
    return v[count / 2];
}

/* Feeds one sample; returns 1 when it closes a QRS complex (rr and bpm then hold the new values), else 0. */
static int detect(uint32_t value, uint32_t refractory_ms, uint32_t median_count, uint32_t *rr, uint32_t *bpm)
{
    double x = (double)value, slope, e, mwi, threshold;
    uint32_t slot, count, beat;
    int found = 0;

    if (det.win_len == 0)
        reset_detector();
    if (det.n == 0)
        det.x1 = det.x2 = x;
    slope = x - det.x2;
    e = slope * slope;
    slot = det.n % det.win_len;
    det.win_sum += e - det.win[slot];
    det.win[slot] = e;
    mwi = det.win_sum / det.win_len;
    det.x2 = det.x1;
    det.x1 = x;
    det.n++;

    /* the first two seconds only learn the peak level */
    if (det.n <= 2 * cfg_frequency) {
        if (mwi > det.peak_level)
            det.peak_level = mwi;
        return 0;
    }
    /* no beat for three seconds: the level was too high, let it sink */
    if (det.last_beat != 0 && det.n - det.last_beat > 3 * cfg_frequency && !det.in_qrs)
        det.peak_level *= 0.999;

    threshold = 0.3 * det.peak_level;
    if (!det.in_qrs) {
        if (mwi > threshold && (det.last_beat == 0 || det.n - det.last_beat > refractory_ms * cfg_frequency / 1000)) {
            det.in_qrs = 1;
            det.qrs_max = mwi;
            det.qrs_at = det.n;
        }
    } else if (mwi > det.qrs_max) {
        det.qrs_max = mwi;
        det.qrs_at = det.n;
    } else if (mwi < threshold) {
        det.in_qrs = 0;
        det.peak_level = 0.875 * det.peak_level + 0.125 * det.qrs_max;
        beat = det.qrs_at;
        if (det.last_beat != 0) {
            det.rr[det.rr_count % MAX_MEDIAN] = beat - det.last_beat;
            det.rr_count++;
            count = det.rr_count < median_count ? det.rr_count : median_count;
            *rr = median_rr(count);
            det.bpm = (60 * cfg_frequency + *rr / 2) / *rr;
            found = 1;
        }
        det.last_beat = beat;
    }
    *bpm = det.bpm;
    return found;
}

/* Monitor: a 300 ms refractory period, the rate from the median of the configured number of RR intervals. */
int ECGLib_QRSdetector_Monitor(uint32_t value, uint32_t *rr, uint32_t *bpm)
{
    return detect(value, 300, cfg_median, rr, bpm);
}

/* Sport: a 200 ms refractory period (rates up to 300 bpm) and the rate from the last RR interval alone. */
int ECGLib_QRSDetector_Sport(uint32_t value, uint32_t *rr, uint32_t *bpm)
{
    return detect(value, 200, 1, rr, bpm);
}

int ECGLib_ConfigRead(uint32_t address, uint32_t *value)
{
    switch (address) {
    case ECG_FREQUENCY: *value = cfg_frequency; return 0;
    case ECG_MEDIAN_SIZE: *value = cfg_median; return 0;
    default: return -1;
    }
}

/* Out-of-range values are clamped, and the value taken is written back. */
int ECGLib_ConfigWrite(uint32_t address, uint32_t *value)
{
    switch (address) {
    case ECG_FREQUENCY:
        if (*value < 10)
            *value = 10;
        cfg_frequency = *value;
        return 0;
    case ECG_MEDIAN_SIZE:
        if (*value < 1)
            *value = 1;
        if (*value > MAX_MEDIAN)
            *value = MAX_MEDIAN;
        cfg_median = *value;
        return 0;
    default:
        return -1;
    }
}

int ECGLib_Init(void)
{
    reset_detector();
    return 1;
}

int ECGLib_DeInit(void)
{
    reset_detector();
    return 1;
}
