/* Stand-in for gen4_sdk.dll (CSharpSdkWrapper): the file-system calls of Get Log File (fsapp_ls, fsapp_get) and of the logging window (fsapp_status, fsapp_find_config_file) over the link initializesdk hands it, resetTimeout, and the AD7156 and battery stream callbacks. */
#include <pthread.h>
#include <stdint.h>
#include <string.h>
#include <time.h>

#define ADDR_TOOL 0xC703         /* RALDAREN_MAIL_ADDR_APP_WT: the requests' source */
#define ADDR_FS 0xC501           /* RALDAREN_MAIL_ADDR_SYS_FS */
#define FS_LS_REQ 0x48
#define FS_LS_RESP 0x49
#define FS_GET_STREAM_REQ 0x4C
#define FS_STATUS_REQ 0x50       /* its reply 0x51: FS_STATUS_RESP_GEN4 */
#define FS_FIND_CONFIG_REQ 0x6C  /* its reply 0x6D: FS_FIND_CONFIG_RESP */
#define FS_CONFIG_FILE_FOUND 75
#define SDK_OK 0
#define SDK_ERR 1
#define FS_STATUS_OK 65          /* FSSTATUS */
#define FS_END_OF_DIR 68
#define LS_NAME_LEN 40           /* file name field of an LS reply: name, NUL padded */
#define LS_WAIT_MS 5000

#define ADDR_AD7156_STREAM 0xC815 /* RALDAREN_MAIL_ADDR_MED_AD7156_STREAM */
#define SENSOR_AD7156 19          /* Sensors.AD7156 */
#define ADDR_BATT_STREAM 0xC691   /* RALDAREN_MAIL_ADDR_SYS_BATT_STREAM */
#define BATINFO_RESP 0x28         /* RALDAREN_MAIL_APPLICATION_COMMON_CMD_BATINFO_RESP */
#define SENSOR_PM 0               /* Sensors.PM: the battery callback's */

typedef void (*tx_cb_t)(const uint8_t *packet, int length);
typedef void (*sys_alert_cb_t)(int alert);

/* CSharpSdkWrapper.fs_ls_data (sequential layout) */
typedef struct {
    uint8_t status;
    char filename[80];
    uint8_t filetype;
    uint32_t filesize;
} fs_ls_data;

typedef struct fs_stream_cb_data fs_stream_cb_data;
typedef void (*fs_ls_cb_t)(fs_ls_data *data);
typedef void (*fs_stream_cb_t)(fs_stream_cb_data *data);

/* CSharpSdkWrapper.ad7156_stream_cb_data (sequential layout) */
typedef struct {
    uint16_t seqNum;
    double timestamp;
    uint16_t CH1_cap;
    uint16_t CH2_cap;
} ad7156_stream_cb_data;
typedef void (*ad7156_cb_t)(ad7156_stream_cb_data *data);

static ad7156_cb_t ad7156_cb;

/* CSharpSdkWrapper.adp5360_bat_info (sequential layout) */
typedef struct {
    double timestamp;
    uint8_t bat_chrg_stat;
    uint8_t bat_lvl;
    uint16_t bat_mv;
} adp5360_bat_info;
typedef void (*battery_cb_t)(adp5360_bat_info *info);
static battery_cb_t battery_cb;
static tx_cb_t tx;
static sys_alert_cb_t sys_alert;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t ls_done_cond = PTHREAD_COND_INITIALIZER;
static fs_ls_cb_t ls_cb;         /* set while an fsapp_ls waits for its replies */
static int ls_done;
static uint8_t reply_cmd;        /* set while a request waits for its one reply */
static int reply_status;         /* that reply's status, -1 until it arrives */
static int wait_ms = LS_WAIT_MS; /* how long a request waits for its replies */

void initializesdk(tx_cb_t fn, sys_alert_cb_t sys_fn)
{
    tx = fn;
    sys_alert = sys_fn;
}

/* Builds a request from the tool to the file system: header (src, dest, length big-endian, checksum 0), command, status OK, payload. */
static void send_fs(uint8_t cmd, const uint8_t *payload, int n)
{
    uint8_t pkt[10 + 256];
    int len;
    if (!tx || n > 256)
        return;
    len = 10 + n;
    pkt[0] = ADDR_TOOL >> 8; pkt[1] = ADDR_TOOL & 0xFF;
    pkt[2] = ADDR_FS >> 8; pkt[3] = ADDR_FS & 0xFF;
    pkt[4] = len >> 8; pkt[5] = len & 0xFF;
    pkt[6] = 0; pkt[7] = 0;
    pkt[8] = cmd; pkt[9] = 0;
    if (n)
        memcpy(pkt + 10, payload, n);
    tx(pkt, len);
}

/* An LS reply: status FS_STATUS_OK with name[40], type u8, size u32 (little-endian), or FS_END_OF_DIR after the last file. */
static void on_ls_resp(const uint8_t *pkt, int length)
{
    fs_ls_data d;
    uint8_t status = pkt[9];
    pthread_mutex_lock(&lock);
    if (ls_cb && status == FS_STATUS_OK && length >= 10 + LS_NAME_LEN + 5) {
        memset(&d, 0, sizeof d);
        d.status = status;
        memcpy(d.filename, pkt + 10, LS_NAME_LEN);
        d.filetype = pkt[10 + LS_NAME_LEN];
        d.filesize = (uint32_t)pkt[11 + LS_NAME_LEN] | (uint32_t)pkt[12 + LS_NAME_LEN] << 8
                   | (uint32_t)pkt[13 + LS_NAME_LEN] << 16 | (uint32_t)pkt[14 + LS_NAME_LEN] << 24;
        ls_cb(&d);
    } else if (status != FS_STATUS_OK) {
        ls_done = 1;
        pthread_cond_broadcast(&ls_done_cond);
    }
    pthread_mutex_unlock(&lock);
}

/* The reply a request waits for: its status. */
static void on_reply(const uint8_t *pkt)
{
    pthread_mutex_lock(&lock);
    if (reply_cmd && pkt[8] == reply_cmd) {
        reply_status = pkt[9];
        pthread_cond_broadcast(&ls_done_cond);
    }
    pthread_mutex_unlock(&lock);
}

void set_ad7156_callback(ad7156_cb_t cb)
{
    ad7156_cb = cb;
}

void set_battery_callback(battery_cb_t cb)
{
    battery_cb = cb;
}

void reset_callback(int sensor)
{
    if (sensor == SENSOR_AD7156)
        ad7156_cb = 0;
    else if (sensor == SENSOR_PM)
        battery_cb = 0;
}

static uint16_t le16(const uint8_t *p) { return (uint16_t)(p[0] | p[1] << 8); }

/* An AD7156 stream frame: sequence number, time stamp (32 kHz ticks, u32), the CH1 and CH2 capacitance codes (all little-endian). */
static void on_ad7156(const uint8_t *pkt)
{
    ad7156_stream_cb_data d;
    d.seqNum = le16(pkt + 10);
    d.timestamp = (double)((uint32_t)le16(pkt + 12) | (uint32_t)le16(pkt + 14) << 16);
    d.CH1_cap = le16(pkt + 16);
    d.CH2_cap = le16(pkt + 18);
    if (ad7156_cb)
        ad7156_cb(&d);
}

/* A battery stream frame, the GET_BAT_INFO reply's record: time stamp (u32), charge state, level %, mV (u16), temperature (u16). */
static void on_battery(const uint8_t *pkt)
{
    adp5360_bat_info d;
    d.timestamp = (double)((uint32_t)le16(pkt + 10) | (uint32_t)le16(pkt + 12) << 16);
    d.bat_chrg_stat = pkt[14];
    d.bat_lvl = pkt[15];
    d.bat_mv = le16(pkt + 16);
    if (battery_cb)
        battery_cb(&d);
}

/* Every frame the link receives comes here; the SDK takes the file-system replies it waits for and decodes the AD7156 and battery streams. */
void dispatch_SDK(const uint8_t *pkt, int length)
{
    uint16_t src;
    if (!pkt || length < 10)
        return;
    src = (uint16_t)(pkt[0] << 8 | pkt[1]);
    if (src == ADDR_FS && pkt[8] == FS_LS_RESP)
        on_ls_resp(pkt, length);
    else if (src == ADDR_FS)
        on_reply(pkt);
    else if (src == ADDR_AD7156_STREAM && length >= 20)
        on_ad7156(pkt);
    else if (src == ADDR_BATT_STREAM && pkt[8] == BATINFO_RESP && length >= 20)
        on_battery(pkt);
}

/* Lists the board's files: one callback per file; returns after the end of the directory (or the wait). */
void fsapp_ls(fs_ls_cb_t cb)
{
    static const uint8_t payload[2] = { 1, 1 };
    struct timespec until;
    pthread_mutex_lock(&lock);
    ls_cb = cb;
    ls_done = 0;
    pthread_mutex_unlock(&lock);
    send_fs(FS_LS_REQ, payload, 2);
    clock_gettime(CLOCK_REALTIME, &until);
    until.tv_sec += wait_ms / 1000;
    pthread_mutex_lock(&lock);
    while (!ls_done)
        if (pthread_cond_timedwait(&ls_done_cond, &lock, &until) != 0)
            break;
    ls_cb = 0;
    pthread_mutex_unlock(&lock);
}

/* Asks the board to stream a file; its chunks (0x4D) go to the transport's own parser. */
void fsapp_get(const char *filename, fs_stream_cb_t cb)
{
    (void)cb;
    if (filename)
        send_fs(FS_GET_STREAM_REQ, (const uint8_t *)filename, (int)strlen(filename));
}

/* Sends a request without payload to the file system; returns its reply's status, or -1 when none came within the wait. */
static int fs_request(uint8_t cmd)
{
    struct timespec until;
    int status;
    pthread_mutex_lock(&lock);
    reply_cmd = cmd + 1;
    reply_status = -1;
    pthread_mutex_unlock(&lock);
    send_fs(cmd, 0, 0);
    clock_gettime(CLOCK_REALTIME, &until);
    until.tv_sec += wait_ms / 1000;
    pthread_mutex_lock(&lock);
    while (reply_status < 0)
        if (pthread_cond_timedwait(&ls_done_cond, &lock, &until) != 0)
            break;
    status = reply_status;
    reply_cmd = 0;
    pthread_mutex_unlock(&lock);
    return status;
}

/* The board's logging state: FS_STATUS_LOGGING_IN_PROGRESS (78) or FS_STATUS_LOGGING_NOT_STARTED (80); 0xFF (FS_ERR_NOT_CHKD) without a reply. */
uint8_t fsapp_status(void)
{
    return (uint8_t)fs_request(FS_STATUS_REQ);
}

/* SDK_OK when the board holds the low-touch configuration file (FS_CONFIG_FILE_FOUND), else SDK_ERR. */
int fsapp_find_config_file(void)
{
    return fs_request(FS_FIND_CONFIG_REQ) == FS_CONFIG_FILE_FOUND ? SDK_OK : SDK_ERR;
}

/* Puts the requests' wait back to its default. */
void resetTimeout(void)
{
    wait_ms = LS_WAIT_MS;
}
