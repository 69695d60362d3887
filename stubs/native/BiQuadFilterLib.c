/* Stand-in for BiQuadFilterLib.dll: fixed-point biquad sections (transposed direct form II) as BiQuadFilter.BiQuad calls them. */
#include <math.h>
#include <stdint.h>

/* Coefficients are held in Q28 (|a| reaches 2 for a squared 2nd-order section); the delay registers in Q28 too. */
#define COEF_Q 28
#define COEF_ONE ((double)(1 << COEF_Q))

typedef struct raldaren_biquad_filter_param {
    int32_t a[2]; /* feedback terms, stored so that the process step subtracts them */
    int32_t b[3]; /* feed-forward terms */
} raldaren_biquad_filter_param;

struct raldaren_biquad_filter_state;
typedef int (*filterPtr)(int x, struct raldaren_biquad_filter_state *s, raldaren_biquad_filter_param *p);

typedef struct raldaren_biquad_filter_state {
    int64_t state[2];
    int32_t y_prev[2];
    uint8_t y_trailing_buffer_flag; /* bit 0: keep the last two outputs; bits 1-2: the next step (STEP_*) */
    filterPtr filter;               /* the caller's callback, run by FilterLib_ProcessDummy */
} raldaren_biquad_filter_state;

/* The step lives in the flag byte: a native function pointer written into 'filter' does not come back
   unchanged through the managed marshaler, so it cannot tell which step is next. */
#define TRAILING 0x01
#define STEP_MASK 0x06
#define STEP_PRIME 0x00
#define STEP_PROCESS 0x02
#define STEP_TRAILING 0x04

static void set_step(raldaren_biquad_filter_state *s, uint8_t step)
{
    s->y_trailing_buffer_flag = (uint8_t)((s->y_trailing_buffer_flag & ~STEP_MASK) | step);
}

static int32_t to_q(double c)
{
    return (int32_t)lround(c * COEF_ONE);
}

static int from_q(int64_t v)
{
    return (int)((v + ((int64_t)1 << (COEF_Q - 1))) >> COEF_Q);
}

static void set_param(raldaren_biquad_filter_param *p, double b0, double b1, double b2, double a0, double a1)
{
    p->b[0] = to_q(b0);
    p->b[1] = to_q(b1);
    p->b[2] = to_q(b2);
    p->a[0] = to_q(a0);
    p->a[1] = to_q(a1);
}

/* prime 1/2: start by priming (2 also keeps the last two outputs); 3: prime again, flag kept; other: plain processing. */
void FilterLib_Reset(raldaren_biquad_filter_state *s, unsigned short prime)
{
    s->state[0] = 0;
    s->state[1] = 0;
    switch (prime) {
    case 1:
    case 2:
        s->y_prev[0] = 0;
        s->y_prev[1] = 0;
        s->y_trailing_buffer_flag = (prime == 2) ? TRAILING : 0;
        set_step(s, STEP_PRIME);
        break;
    case 3:
        set_step(s, STEP_PRIME);
        break;
    default:
        set_step(s, STEP_PROCESS);
        break;
    }
}

void FilterLib_ComputeHighPass_1stOrd(double freq, double sample_rate, raldaren_biquad_filter_param *p)
{
    double e = exp(-2.0 * M_PI * freq / sample_rate);
    double g = (1.0 + e) / 2.0;
    set_param(p, g, -g, 0.0, -e, 0.0);
}

void FilterLib_ComputeHighPass_2ndOrd(float freq, float sample_rate, raldaren_biquad_filter_param *p)
{
    double e = exp(-2.0 * M_PI * freq / sample_rate);
    double g = (1.0 + e) / 2.0;
    /* the first-order section squared */
    set_param(p, g * g, -2.0 * g * g, g * g, -2.0 * e, e * e);
}

void FilterLib_ComputeLowPass_2ndOrd(float freq, float sample_rate, raldaren_biquad_filter_param *p)
{
    double e = exp(-2.0 * M_PI * freq / sample_rate);
    double d = 1.0 - e;
    set_param(p, d * d, 0.0, 0.0, -2.0 * e, e * e);
}

int FilterLib_Process(int x, raldaren_biquad_filter_state *s, raldaren_biquad_filter_param *p)
{
    int y = from_q((int64_t)p->b[0] * x + s->state[0]);
    s->state[0] = (int64_t)p->b[1] * x - (int64_t)p->a[0] * y + s->state[1];
    s->state[1] = (int64_t)p->b[2] * x - (int64_t)p->a[1] * y;
    return y;
}

int FilterLib_ProcessTrailingBuffer(int x, raldaren_biquad_filter_state *s, raldaren_biquad_filter_param *p)
{
    int y = FilterLib_Process(x, s, p);
    s->y_prev[1] = s->y_prev[0];
    s->y_prev[0] = y;
    return y;
}

/* One sample that extrapolates the output from the last two and loads the delay registers for the input level x. */
int FilterLib_Prime(int x, raldaren_biquad_filter_state *s, raldaren_biquad_filter_param *p)
{
    int64_t one = (int64_t)1 << COEF_Q;
    int y = 2 * s->y_prev[0] - s->y_prev[1];
    int64_t next;
    s->y_prev[1] = s->y_prev[0];
    s->y_prev[0] = y;
    next = 2 * (int64_t)y - s->y_prev[1];
    s->state[0] = -(int64_t)p->b[0] * x + next * one;
    s->state[1] = -((int64_t)p->b[0] + p->b[1]) * x + (int64_t)p->a[0] * next + (2 * ((int64_t)y - s->y_prev[1]) + y) * one;
    set_step(s, (s->y_trailing_buffer_flag & TRAILING) ? STEP_TRAILING : STEP_PROCESS);
    return y;
}

int FilterLib_StagePrime(int x, raldaren_biquad_filter_state *s, raldaren_biquad_filter_param *p)
{
    if ((s->y_trailing_buffer_flag & STEP_MASK) == STEP_PROCESS)
        return FilterLib_Process(x, s, p);
    return FilterLib_Prime(x, s, p);
}

int FilterLib_StagePrime2Samples(int x, raldaren_biquad_filter_state *s, raldaren_biquad_filter_param *p)
{
    if ((s->y_trailing_buffer_flag & STEP_MASK) == STEP_TRAILING)
        return FilterLib_ProcessTrailingBuffer(x, s, p);
    return FilterLib_Prime(x, s, p);
}

/* Runs the callback the caller installed in the state. */
int FilterLib_ProcessDummy(int x, raldaren_biquad_filter_state *s, raldaren_biquad_filter_param *p)
{
    return s->filter ? s->filter(x, s, p) : 0;
}
