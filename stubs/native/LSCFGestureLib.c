/* Stand-in for LSCFGestureLib.dll: decides a swipe or click from how the light moves across the four channels it is fed. */
#include <math.h>
#include <stdint.h>

/* gesture IDs as GestureLSCFControl numbers them (GestureID_t) */
#define GESTURE_NONE 0
#define GESTURE_LR 1
#define GESTURE_RL 2
#define GESTURE_BT 3
#define GESTURE_TB 4
#define GESTURE_SW 5
#define GESTURE_SE 6
#define GESTURE_NW 7
#define GESTURE_NE 8
#define GESTURE_CLK 13

#define MODE_DIAGONAL 2   /* MODE_2 of the control */
#define CAL_SAMPLES 16

/* the settings the control writes and reads back, with its defaults */
static int didt_threshold = 200, threshold_diagonal = 45, background_calibration = 0, mode = 1;
static int transpose_xy = 0, invert_x = 0, invert_y = 0;
static int click_threshold = 8, hover_threshold = 15, tilt_threshold = 15, zoom_threshold = 40;
static int hover_initial_time = 800, dclick_timeout = 200, min_gesture_length = 3, gesture_detect_length = 6;
static int click_sensitivity = 0, angle_threshold = 5;

static double background[4];
static int cal_left;             /* samples still to average for a forced calibration, 0 = done */
static double cal_sum[4];

static int count;                /* samples of the gesture in progress */
static double first_x, first_y, last_x, last_y;
static int peak;
static int last_length, last_peak;
static uint32_t gesture_id;

#define SETGET(name, var) \
    void GestureLib_set##name(int v) { var = v; } \
    int GestureLib_get##name(void) { return var; }

SETGET(DIDTThreshold, didt_threshold)
SETGET(ThresholdDiagonal, threshold_diagonal)
SETGET(BackgroundCalibration, background_calibration)
SETGET(Mode, mode)
SETGET(TransposeXY, transpose_xy)
SETGET(InvertX, invert_x)
SETGET(InvertY, invert_y)
SETGET(ClickThreshold, click_threshold)
SETGET(HoverThreshold, hover_threshold)
SETGET(TiltThreshold, tilt_threshold)
SETGET(ZoomThreshold, zoom_threshold)
SETGET(HoverInitialTime, hover_initial_time)
SETGET(DClickTimeOut, dclick_timeout)
SETGET(MinGestureLength, min_gesture_length)
SETGET(GestureDetectLength, gesture_detect_length)
SETGET(ClickSensitivity, click_sensitivity)
SETGET(AngleThreshold, angle_threshold)

void GestureLib_Init(void)
{
    int i;
    for (i = 0; i < 4; i++)
        background[i] = 0;
    cal_left = 0;
    count = 0;
    last_length = last_peak = peak = 0;
    gesture_id = GESTURE_NONE;
}

void GestureLib_DeInit(void)
{
    GestureLib_Init();
}

/* The next CAL_SAMPLES samples become the background of each channel. */
void GestureLib_forceCalibration(void)
{
    int i;
    for (i = 0; i < 4; i++)
        cal_sum[i] = 0;
    cal_left = CAL_SAMPLES;
}

/* 0 once calibrated, 1 while a forced calibration is still collecting samples. */
int GestureLib_checkCalibration(void)
{
    return cal_left > 0;
}

int GestureLib_getGestureVersion(void)
{
    return 1;
}

int GestureLib_getPeakIntensity(void)
{
    return count > 0 ? peak : last_peak;
}

int GestureLib_getGestureLength(void)
{
    return count > 0 ? count : last_length;
}

/* The gesture the last sample closed, GESTURE_NONE if it closed none. */
uint32_t GestureLib_GetGestureID(void)
{
    return gesture_id;
}

static uint32_t decide(double dx, double dy)
{
    double t, ax, ay, angle;
    if (transpose_xy) {
        t = dx; dx = dy; dy = t;
    }
    if (invert_x)
        dx = -dx;
    if (invert_y)
        dy = -dy;
    ax = fabs(dx);
    ay = fabs(dy);
    if (ax < click_threshold && ay < click_threshold)
        return GESTURE_CLK;
    angle = atan2(ay, ax) * 180.0 / M_PI;
    if ((mode & MODE_DIAGONAL) && fabs(angle - 45.0) < threshold_diagonal / 2.0) {
        if (dx > 0)
            return dy > 0 ? GESTURE_NE : GESTURE_SE;
        return dy > 0 ? GESTURE_NW : GESTURE_SW;
    }
    if (ax >= ay)
        return dx > 0 ? GESTURE_LR : GESTURE_RL;
    return dy > 0 ? GESTURE_BT : GESTURE_TB;
}

/* One sample of the four channels (x0 west, x1 east, y0 south, y1 north). The light's position on each
   axis, in percent, is the channel difference over the channel sum; a gesture lasts while the summed
   intensity stays above the trigger threshold, and its direction is where the position went. */
int GestureLib_ParseData(int x0, int x1, int y0, int y1)
{
    int raw[4] = { x0, x1, y0, y1 };
    double v[4], x, y;
    int i, intensity = 0;

    if (cal_left > 0) {
        for (i = 0; i < 4; i++)
            cal_sum[i] += raw[i];
        if (--cal_left == 0)
            for (i = 0; i < 4; i++)
                background[i] = cal_sum[i] / CAL_SAMPLES;
    }
    for (i = 0; i < 4; i++) {
        v[i] = raw[i] - background[i];
        if (v[i] < 0)
            v[i] = 0;
        intensity += (int)v[i];
    }
    gesture_id = GESTURE_NONE;

    if (intensity > didt_threshold) {
        x = 100.0 * (v[1] - v[0]) / (v[0] + v[1] + 1.0);
        y = 100.0 * (v[3] - v[2]) / (v[2] + v[3] + 1.0);
        if (count == 0) {
            first_x = x;
            first_y = y;
            peak = 0;
        }
        last_x = x;
        last_y = y;
        if (intensity > peak)
            peak = intensity;
        count++;
        return 0;
    }

    if (count > 0) {
        last_length = count;
        last_peak = peak;
        if (count >= min_gesture_length)
            gesture_id = decide(last_x - first_x, last_y - first_y);
        count = 0;
    } else if (background_calibration) {
        for (i = 0; i < 4; i++)
            background[i] += (raw[i] - background[i]) / 64.0;
    }
    return gesture_id != GESTURE_NONE;
}
