#!/usr/bin/env python3
# Stand-in for the wearable sensor board: answers M2M2 packets on a serial link (stdin/stdout, joined to a pty by socat).
"""
Tool -> board: COBS-encoded M2M2 packets, each ended by one 0x00 byte.
Board -> tool: raw M2M2 frames back to back, not encoded.
Frame: src(2) dest(2) length(2, whole frame) checksum(2, 0), all big-endian; command(1) status(1); payload
(payload fields little-endian, as the project's serializers and parsers read them).
A reply goes from the request's dest to the request's src, with command = request command + 1 and status OK.
Everything the board answers is computed from the request and the simulated state below; what it receives
is logged (one line per packet) to stderr or to the log file given with --log.
"""
import argparse
import datetime
import math
import os
import select
import signal
import struct
import sys
import time

TOOL = 0xC703
STATUS_OK = 0x00
STREAM_DATA = 0x27     # RALDAREN_MAIL_SENSOR_COMMON_CMD_STREAM_DATA: what Data_splitter takes as stream data from the other sources
TICKS_PER_S = 32000          # stream timestamps: 32 kHz ticks (the log parsers divide by FreqFactor 32000)

PM, PS, FS = 0xC500, 0xC580, 0xC501
ADPD, ADXL, ADPD4000, AD7156, ADP5360 = 0xC101, 0xC102, 0xC110, 0xC80B, 0xC106
PPG, ECG, EDA, PED, TEMP = 0xC300, 0xC301, 0xC302, 0xC304, 0xC306

# application address -> the stream it feeds (serialize_Other_COMMON_APPLICATION_TASK pairs them the same way)
APP_STREAM = {ADPD: 0xC201, ADXL: 0xC202, PPG: 0xC400, ECG: 0xC401, EDA: 0xC402, PED: 0xC404, TEMP: 0xC406,
              0xC305: 0xC405, 0xC307: 0xC407, ADPD4000: 0xC216, AD7156: 0xC815}

# stream -> (samples per second, samples per frame); the frame sizes match the lengths the log parser knows
# (M2M2toJSON's M2M2Packet lenInfo: 0xC201 57, 0xC202 55, 0xC400 46, 0xC401 61, 0xC406 20)
# (0xC402 61: the EDA stream's 6 samples)
STREAM_RATE = {0xC201: (50, 7), 0xC202: (50, 5), 0xC400: (1, 1), 0xC401: (250, 11), 0xC402: (30, 6), 0xC406: (1, 1)}
# the AD7156 capacitance stream: 50 Hz, one sample a frame (20 bytes, as M2M2toJSON's lenInfo)
STREAM_RATE[0xC815] = (50, 1)
# ADPD4000 slot streams 0xC211 (slot A) .. 0xC21C (slot L), fed by the ADPD4000 application: 44-byte frames
SLOT_STREAMS = range(0xC211, 0xC21D)
STREAM_RATE.update({s: (50, 6) for s in SLOT_STREAMS})
# the SpO2 application: once its settings are written (0x50 initial SpO2, 0x52 window size, 0x54 motion threshold,
# 0x56 PD select, 0x58/0x5A calibration slope/shift) it runs on the ADPD4000 slots that stream: per slot a SpO2 stream
# 0xC21E (slot A) .. 0xC229 with the slot's PPG (slot A the red LED, slot B the IR LED) in the slot streams' 44-byte
# frame; and once a second its debug record on 0xC408 as 15 frames of one 16-bit value
# each (timestamp, library state, HR, SpO2, ten debug words, RR interval), the SpO2 computed from the last window of
# red and IR samples (ratio of ratios R = (AC/DC red) / (AC/DC IR), SpO2 = 110 - 25 R)
SPO2_APP, SPO2_DEBUG = 0xC308, 0xC408
SPO2_STREAMS = range(0xC21E, 0xC22A)
SPO2_SETTINGS = {0x50: ("initial", "<H"), 0x52: ("window", "<H"), 0x54: ("motion", "<i"), 0x56: ("pd", "<H"),
                 0x58: ("slope", "<f"), 0x5A: ("shift", "<f")}
STREAM_RATE.update({s: (50, 6) for s in SPO2_STREAMS})
STREAM_RATE[SPO2_DEBUG] = (1, 1)
# the BCM application (0xC307): its stream 0xC407 carries the impedance of a body segment at the excitation frequency
# (BCM WRITE_LCFG 0x46 field 0, 50 kHz at start), or once the sweep is enabled (0x42; 0x44 ends it) at its 100 sweep
# points in turn, one a sample, 10 kHz to 150 kHz log-spaced (the point's index goes out, 0xFF without the sweep):
# a Cole model R0 600, Rinf 400 ohm, fc 50 kHz, alpha 0.8, breathing +-0.5 ohm at 0.25 Hz; type, info, then ts(4),
# real, imaginary (i32, 1/1024 ohm), index (i32) each, 4 per frame, 20 Hz
BCM, BCM_STREAM = 0xC307, 0xC407
STREAM_RATE[BCM_STREAM] = (20, 4)
# the PM's battery stream: while subscribed (no start), once a second the GET_BAT_INFO record as command 0x28
# (RALDAREN_MAIL_APPLICATION_COMMON_CMD_BATINFO_RESP), 20 bytes (M2M2toJSON's lenInfo), no sequence number
BATT_STREAM, BATINFO_RESP = 0xC691, 0x28
STREAM_RATE[BATT_STREAM] = (1, 1)

# ADPD slot mode (SET_SLOT) -> raw data type byte of the slot A stream frame (slot B adds 8)
SLOT_TO_TYPE = {0x01: 0x00, 0x04: 0x01, 0x11: 0x02, 0x14: 0x03}
# raw data type (low 2 bits) -> samples per 0xC201 frame: 4 channels of 16 bit 4 (55 bytes) and of 32 bit 2 (51 bytes),
# the lengths M2M2toJSON's lenInfo takes for them (first sample, then dts(2) + sample each); the sums 7 (SUM 32 bit: 57 bytes)
ADPD_FRAME_SAMPLES = {0x00: 4, 0x01: 2, 0x02: 7, 0x03: 7}


def cobs_decode(data):
    out = bytearray()
    i = 0
    while i < len(data):
        code = data[i]
        if code == 0 or i + code > len(data):
            raise ValueError("bad COBS block at %d" % i)
        out += data[i + 1:i + code]
        i += code
        if code < 0xFF and i < len(data):
            out.append(0)
    return bytes(out)


def frame(src, dest, cmd, status, payload=b""):
    return struct.pack(">HHHH", src, dest, 10 + len(payload), 0) + bytes([cmd & 0xFF, status]) + bytes(payload)


def version_payload(major, minor, patch, verstr, build):
    # major/minor/patch (u16 each), then the 10-byte name (e.g. "-HC") and the 40-byte build string: 66-byte frame
    return struct.pack("<HHH", major, minor, patch) + verstr.encode()[:10].ljust(10, b"\0") + build.encode()[:40].ljust(40, b"\0")


class Board:
    def __init__(self, args, log):
        self.log = log
        self.t0 = time.monotonic()
        self.pm_version = tuple(int(x) for x in args.pm_version.split("."))
        self.ps_version = tuple(int(x) for x in args.ps_version.split("."))
        self.watch_name = args.watch_name
        self.hw_id, self.bom_id, self.batch = args.hw_id, args.bom_id, args.batch
        self.mac = bytes.fromhex(args.mac.replace(":", "").replace("-", ""))
        self.board_type = args.board_type
        self.swipe = getattr(args, "adpd_4ch_swipe", False)
        # --ecg-slot: the ADPD4000 slot (1 = A) whose stream carries the AD8233 ECG instead of the pulse
        self.ecg_slot = " ABCDEFGHIJKL".find((getattr(args, "ecg_slot", None) or "?").upper()[-1])
        # clock: the last SET_DATE_TIME (or the host clock at start) and when it was set
        now = datetime.datetime.now()
        self.clock_base = now.replace(microsecond=0)
        self.clock_tz = int(now.astimezone().utcoffset().total_seconds())
        self.clock_set_at = time.monotonic()
        self.bat_level0 = args.battery
        self.bat_charging = args.charging
        self.bat_rate = args.charge_rate
        self.bat_thr_mv = 0
        self.pwr_state = 0
        self.usb_power = True
        self.eeprom = bytearray(b"\xFF" * 256)
        self.regs = {ADPD: {0x0008: args.adpd_chip_id, 0x0012: 0x0028},  # 0x12 FSAMPLE at the chip's reset value (200 Hz)
                     ADPD4000: {0x0008: args.adpd4000_chip_id},
                     ADXL: {0x0000: 0x00AD, 0x0001: 0x001D, 0x0002: 0x00F2}, AD7156: {0x0016: 0x0000}}
        self.lcfg = {}                 # address -> {field: value}
        self.lcfg_id = {}              # address -> id from SET_LCFG
        self.loaded_cfg = {}           # address -> device id from LOAD_CFG
        self.com_type = 1              # the ADPD sits on I2C
        self.slots = [0x14, 0x00]      # ADPD slot A, slot B modes (SET_SLOT): slot A sum 32 bit
        # ADPD4000 time slots A..L (per-slot SET_SLOT/GET_SLOT): enable, format (dark, signal, lit, impulse
        # size in its nibbles), channels, powered; slots A and B run with a 4-byte signal on one channel
        self.cl_slots = [[1 if i < 2 else 0, 0x0400, 1, 1 if i < 2 else 0] for i in range(12)]
        # ADPD4000 registers: OPMODE (last enabled slot B), TS_FREQ 640 ticks of 32 kHz (50 Hz), one
        # pulse per slot (COUNTS), no decimation
        self.regs[ADPD4000].update({0x0010: 0x0100, 0x000D: 640, 0x000E: 0, 0x000F: 0x0001})
        for i in range(12):
            self.regs[ADPD4000][0x0107 + 0x20 * i] = 0x0101
        self.decimation = {}           # stream -> factor
        self.started = {}              # application address -> start requests
        self.subs = {}                 # stream -> subscribers
        self.paused = set()
        self.seq = {}                  # stream -> sequence number
        self.sample = {}               # stream -> samples sent; (0xC201, type) -> minus its samples left over
        self.next_due = {}             # stream -> monotonic time of its next frame
        self.power = {"boost": (0, 0), "rdac": 0, "m3": 0x7F, "m4": 0x7F}
        self.fs_files = 0
        self.fs_logging = False
        self.fs_config = False         # the low-touch configuration file (LOG_USER_CONFIG_DATA writes it)
        self.spo2 = {}                 # SpO2 application settings by name
        self.spo2_hist = {}            # slot (1 = A) -> its last SpO2 samples
        self.bcm_sweep = None          # BCM frequency sweep: the sample count when enabled (0x42), None when off
        # the board's log files (name, bytes): one from its own stream frames at start, one more per logging start
        self.fs_logs = []
        self.fs_add_log()

    # ---- state helpers -------------------------------------------------------------------------------
    def ticks(self, t=None):
        return int(((time.monotonic() if t is None else t) - self.t0) * TICKS_PER_S) & 0xFFFFFFFF

    def battery(self, ts):
        # the GET_BAT_INFO record: ts(4) state level mv(2) temp(2)
        # level falls 1 % per 10 minutes while not charging, rises --charge-rate % per minute while charging
        minutes = (time.monotonic() - self.t0) / 60.0
        if self.bat_charging:
            level = min(100, self.bat_level0 + int(minutes * self.bat_rate))
        else:
            level = max(0, self.bat_level0 - int(minutes / 10))
        state = 3 if (self.bat_charging and level == 100) else (2 if self.bat_charging else 1)
        mv = 3300 + level * 9
        return struct.pack("<IBBHH", ts, state, level, mv, 25)

    def clock_now(self):
        return self.clock_base + datetime.timedelta(seconds=int(time.monotonic() - self.clock_set_at))

    def stream_of(self, dest, payload):
        # subscribe/unsubscribe name the stream in the payload (little-endian, as BinaryWriter writes it)
        if len(payload) >= 2:
            for v in (payload[0] | payload[1] << 8, payload[0] << 8 | payload[1]):
                if (v >> 8) in (0xC2, 0xC4, 0xC6, 0xC8) or v in APP_STREAM.values():
                    return v
        return APP_STREAM.get(dest, dest)

    def app_of(self, stream):
        if stream in SLOT_STREAMS:
            return ADPD4000
        for app, s in APP_STREAM.items():
            if s == stream:
                return app
        return stream

    # ---- request handling ----------------------------------------------------------------------------
    def handle(self, pkt):
        if len(pkt) < 10:
            self.log("short packet %s" % pkt.hex())
            return []
        src, dest, length, _ = struct.unpack(">HHHH", pkt[:8])
        cmd, status = pkt[8], pkt[9]
        payload = pkt[10:]
        self.log("RX src=%04X dest=%04X len=%d cmd=%02X status=%02X payload=%s" % (src, dest, length, cmd, status, payload.hex()))
        if dest == 0x0000:
            self.log("   no application at address 0000, not answered")
            return []
        reply_to = src if src else TOOL
        if dest == FS and cmd in (0x48, 0x4C):                      # LS and GET_STREAM answer with several frames
            out = self.fs_list() if cmd == 0x48 else self.fs_stream(payload)
            self.log("TX %d frames, first %s" % (len(out), out[0][:16].hex()))
            return out
        h = self.dispatch(dest, cmd, payload)
        if h is None:
            return []
        rcmd, rstatus, rpayload = h
        out = frame(dest, reply_to, rcmd, rstatus, rpayload)
        self.log("TX %s" % out.hex())
        return [out]

    def dispatch(self, dest, cmd, p):
        ok = lambda data=b"": (cmd + 1, STATUS_OK, bytes(data))
        if cmd == 0x00:                                             # GET_VERSION
            if dest in (PM, PS):
                ver = self.pm_version if dest == PM else self.ps_version
                name = "PM" if dest == PM else "PS"
                return ok(version_payload(ver[0], ver[1], ver[2], self.watch_name, "VSM board stand-in %s %d.%d.%d" % ((name,) + ver)))
            return ok(version_payload(1, 0, dest & 0xFF, self.watch_name, "VSM board stand-in app %04X" % dest))
        if cmd in (0x02, 0x10):                                     # GET_STATUS / SENSOR_STATUS_QUERY
            stream = self.stream_of(dest, p)
            return ok(bytes([min(self.subs.get(stream, 0), 255), min(self.started.get(dest, 0), 255)]) + struct.pack("<H", stream))
        if cmd == 0x04 and dest != FS:                              # STREAM_START
            self.started[dest] = self.started.get(dest, 0) + 1
            self.log("   %04X started (%d)" % (dest, self.started[dest]))
            return ok(p)
        if cmd == 0x06 and dest != FS:                              # STREAM_STOP
            self.started[dest] = max(0, self.started.get(dest, 0) - 1)
            self.log("   %04X stopped (%d)" % (dest, self.started[dest]))
            return ok(p)
        if cmd in (0x08, 0x0A):                                     # STREAM_PAUSE / UNPAUSE
            (self.paused.add if cmd == 0x08 else self.paused.discard)(dest)
            return ok(p)
        if cmd in (0x0C, 0x0E) and dest != FS:                      # SUBSCRIBE / UNSUBSCRIBE
            stream = self.stream_of(dest, p)
            n = self.subs.get(stream, 0)
            self.subs[stream] = n + 1 if cmd == 0x0C else max(0, n - 1)
            self.log("   stream %04X subscribers %d" % (stream, self.subs[stream]))
            return ok(struct.pack("<H", stream))
        if cmd in (0x12, 0x14):                                     # GET_LCFG / SET_LCFG
            if cmd == 0x14 and len(p) >= 2:
                self.lcfg_id[dest] = p[0] << 8 | p[1]
            lid = self.lcfg_id.get(dest, 0)
            return ok(bytes([lid >> 8 & 0xFF, lid & 0xFF]))
        if cmd == 0x16:                                             # READ_LCFG: count, then field(1) value(4) each
            table = self.lcfg.setdefault(dest, {})
            n = p[0] if p else 0
            fields = [p[1 + 5 * i] for i in range(n) if 1 + 5 * i < len(p)]
            if len(fields) < n:
                fields = list(p[1:1 + n])
            return ok(bytes([len(fields)]) + b"".join(bytes([f]) + struct.pack("<I", table.get(f, 0)) for f in fields))
        if cmd == 0x18:                                             # WRITE_LCFG
            table = self.lcfg.setdefault(dest, {})
            n = p[0] if p else 0
            for i in range(n):
                if 1 + 5 * i + 5 <= len(p):
                    f, v = p[1 + 5 * i], struct.unpack_from("<I", p, 2 + 5 * i)[0]
                    table[f] = v
                    self.log("   LCFG %04X[%02X] = %08X" % (dest, f, v))
            return ok(p)
        if cmd == 0x1A:                                             # PING: echo
            return ok(p)
        if cmd in (0x21, 0x23):                                     # READ_REG_16 / WRITE_REG_16: count, (addr, value) LE
            file = self.regs.setdefault(dest, {})
            n = p[0] if p else 0
            out = bytearray([n])
            for i in range(n):
                if 1 + 4 * i + 4 > len(p):
                    break
                addr, val = struct.unpack_from("<HH", p, 1 + 4 * i)
                if cmd == 0x23:
                    file[addr] = val
                    self.log("   WRITE_REG %04X[%04X] = %04X" % (dest, addr, val))
                else:
                    val = file.get(addr, 0)
                    self.log("   READ_REG %04X[%04X] -> %04X" % (dest, addr, val))
                out += struct.pack("<HH", addr, val)
            return ok(out)
        if cmd == 0x2B:                                             # SET_DECIMATION: stream (LE), factor
            if len(p) >= 3:
                self.decimation[p[0] | p[1] << 8] = max(1, p[2])
            return (0x2C, STATUS_OK, bytes(p))
        if dest == SPO2_APP and cmd in SPO2_SETTINGS:
            name, fmt = SPO2_SETTINGS[cmd]
            if len(p) >= struct.calcsize(fmt):
                self.spo2[name] = struct.unpack_from(fmt, p)[0]
                self.log("   SpO2 %s = %s" % (name, self.spo2[name]))
            return ok(p)
        if dest == BCM and cmd in (0x42, 0x44):                     # SWEEP_FREQ_ENABLE / DISABLE
            self.bcm_sweep = self.sample.get(BCM_STREAM, 0) if cmd == 0x42 else None
            self.log("   BCM sweep %s" % ("on" if cmd == 0x42 else "off"))
            return ok(p)
        if dest == BCM and cmd == 0x46 and len(p) >= 6:             # BCM WRITE_LCFG: count, then field(1) value(4)
            self.lcfg.setdefault(BCM, {})[p[1]] = struct.unpack_from("<I", p, 2)[0]
            self.log("   LCFG %04X[%02X] = %d" % (BCM, p[1], self.lcfg[BCM][p[1]]))
            return ok(p)
        if dest in (PM, PS):
            r = self.pm(cmd, p, ok)
            if r is not None:
                return r
        if dest == ADP5360 and cmd == 0x44:
            return self.pm(cmd, p, ok)
        if dest in (ADPD, ADPD4000, ADXL, AD7156, 0xC103):
            r = self.sensor(dest, cmd, p, ok)
            if r is not None:
                return r
        if dest == FS:
            r = self.fs(cmd, p, ok)
            if r is not None:
                return r
        self.log("   generic reply to %04X cmd %02X" % (dest, cmd))
        return ok(p)

    def pm(self, cmd, p, ok):
        if cmd == 0x42:                                             # SET_DATE_TIME: year(2) mon day h m s tz(4)
            if len(p) >= 11:
                y, mo, d, hh, mm, ss, tz = struct.unpack_from("<HBBBBBi", p)
                try:
                    self.clock_base = datetime.datetime(y, mo, d, hh, mm, ss)
                    self.clock_tz = tz
                    self.clock_set_at = time.monotonic()
                    self.log("   clock set to %s tz %d" % (self.clock_base, tz))
                except ValueError:
                    return (0x43, 0x01, bytes(p))
            return ok(p)
        if cmd == 0x52:                                             # GET_DATE_TIME
            c = self.clock_now()
            return ok(struct.pack("<HBBBBBi", c.year, c.month, c.day, c.hour, c.minute, c.second, self.clock_tz))
        if cmd == 0x44:                                             # GET_BAT_INFO
            return ok(self.battery(self.ticks()))
        if cmd == 0x46:                                             # SET_BAT_THR (big-endian mV)
            if len(p) >= 2:
                self.bat_thr_mv = p[0] << 8 | p[1]
            return ok(p)
        if cmd == 0x48:                                             # SET_PWR_STATE
            self.pwr_state = p[0] if p else 0
            if self.pwr_state == 3:
                self.started.clear()
                self.log("   power state SHUTDOWN: streams stopped")
            return ok(bytes([self.pwr_state]))
        if cmd == 0x4A:                                             # GET_SYS_INFO
            return ok(struct.pack("<H", 1) + self.mac[:6].ljust(6, b"\0") + struct.pack("<II", self.regs[ADPD].get(8, 0), 0x0004)
                      + struct.pack("<HHB", self.hw_id, self.bom_id, self.batch)
                      + struct.pack("<I", int(self.clock_now().strftime("%y%m%d"))) + bytes([self.board_type]))
        if cmd == 0x50:                                             # USB power: (1, 0) off, (0, 0) on
            self.usb_power = not (p[:1] == b"\x01")
            self.log("   USB power %s" % ("on" if self.usb_power else "off"))
            return ok(p)
        if cmd == 0x58:                                             # GET_MCU_VERSION: mcu type
            return ok(bytes([2]))
        if cmd == 0x6A:                                             # EEPROM_R: count, then data
            n = p[0] if p else 0
            return ok(bytes([n]) + bytes(self.eeprom[:n]))
        if cmd == 0x68:                                             # EEPROM_W: count, data
            n = p[0] if p else 0
            data = bytes(p[1:1 + n])
            self.eeprom[:len(data)] = data
            self.log("   EEPROM write %s" % data.hex())
            return ok(bytes([n]))
        if cmd in (0x5A, 0x72):                                     # BOOST / OVP setting: enable, ovp
            if len(p) >= 2:
                self.power["boost"] = (p[0], p[1])
            return (cmd + 1, STATUS_OK, bytes(self.power["boost"]))
        if cmd in (0x5C, 0x6C):                                     # power control / AD5110 write: 0, value
            if len(p) >= 2:
                self.power["m3" if cmd == 0x6C else "rdac"] = p[1]
            return ok(p)
        if cmd == 0x64:                                             # store RDAC to EEPROM
            self.power["stored"] = p[0] if p else 0
            return ok(p)
        if cmd in (0x6E, 0x70):                                     # read RDAC: (0, value)
            return ok(bytes([0, self.power["m3" if cmd == 0x6E else "m4"]]))
        if cmd in (0x76, 0x78, 0x7A):                               # reset / DUT power on / off
            if cmd == 0x76:
                self.started.clear()
                self.subs.clear()
            return ok(p)
        return None

    def sensor(self, dest, cmd, p, ok):
        if cmd == 0x42:                                             # LOAD_CFG: device id
            self.loaded_cfg[dest] = p[0] if p else 0
            self.log("   %04X config loaded for device %02X" % (dest, self.loaded_cfg[dest]))
            return ok(p[:2] if dest == ADXL else p[:1])
        if dest in (ADPD, ADPD4000) and cmd == 0x44:                # CLOCK_CAL
            return ok(p[:1] if p else b"\x06")
        if dest == ADPD4000 and cmd in (0x46, 0x48) and len(p) >= 5:  # per-slot SET_SLOT / GET_SLOT: slot, enable, format(2), channels
            n = p[0]
            if not 1 <= n <= 12:
                return (cmd + 1, 0x01, bytes(p))
            if cmd == 0x46:
                self.cl_slots[n - 1][0:3] = [p[1], p[2] | p[3] << 8, p[4]]
                self.log("   ADPD4000 slot %d enable %d format %04X channels %d" % (n, p[1], p[2] | p[3] << 8, p[4]))
            en, fmt, ch, _ = self.cl_slots[n - 1]
            return ok(struct.pack("<BBHB", n, en, fmt, ch))
        if dest == ADPD4000 and cmd == 0x6E and len(p) >= 1:        # GET_SLOT_POWER: slot, TIA power, LED power
            n = p[0]
            on = self.cl_slots[n - 1][3] if 1 <= n <= 12 else 0
            return ok(bytes([n, on, on]))
        if dest in (ADPD, ADPD4000) and cmd == 0x46:                # SET_SLOT: slot A, slot B modes
            if len(p) >= 2:
                self.slots = [p[0], p[1]]
            return ok(bytes(self.slots))
        if dest in (ADPD, ADPD4000) and cmd == 0x4D:                # FLOATMODE_CFG (the views' Mode_calibration)
            return ok(p)
        if dest in (ADPD, ADPD4000) and cmd == 0x48:                # GET_SLOT
            return ok(bytes(self.slots))
        if dest in (ADPD, ADPD4000) and cmd == 0x69:                # GET_COMMUNICATION: 0 unknown, 1 I2C, 2 SPI
            return ok(bytes([self.com_type]))
        return None

    def fs(self, cmd, p, ok):
        if cmd == 0x70:                                             # GET_NUMBER_OF_FILE: count (2)
            return ok(struct.pack("<H", self.fs_files))
        if cmd in (0x04, 0x76, 0x66):                               # start logging
            if not self.fs_logging:
                self.fs_add_log()
            self.fs_logging = True
            return ok(p)
        if cmd in (0x06, 0x78, 0x68):                               # stop logging
            self.fs_logging = False
            return ok(p)
        if cmd == 0x46:                                             # format
            self.fs_logs = []
            self.fs_files = 0
            self.fs_config = False
            return ok(p)
        if cmd == 0x50:                                             # STATUS: FS_STATUS_LOGGING_IN_PROGRESS (78) or _NOT_STARTED (80)
            return (0x51, 78 if self.fs_logging else 80, b"")
        if cmd == 0x6C:                                             # FIND_CONFIG_FILE: FS_CONFIG_FILE_FOUND (75) or _NOT_FOUND (76)
            return (0x6D, 75 if self.fs_config else 76, b"")
        if cmd in (0x6A, 0x6E):                                     # LOG_USER_CONFIG_DATA writes the config file, CONFIG_DELETE removes it
            self.fs_config = cmd == 0x6A
            return ok(p)
        if cmd == 0x4E:                                             # VOL_INFO: total, used (u32), free % (u16)
            total = 512 * 1024 * 1024
            used = min(total, sum(len(data) for _, data in self.fs_logs))
            return ok(struct.pack("<IIH", total, used, (total - used) * 100 // total))
        return None

    # ---- log files ------------------------------------------------------------------------------------
    def fs_add_log(self):
        # a log as the board writes it: the PM date-time record, then 5 s of its ADPD, ADXL and temperature
        # frames, one stream after the other; the name is MMDD and the time as 4 hex digits of HHMM*10 + tens of seconds
        now = self.clock_now()
        name = "%02d%02d%04X.LOG" % (now.month, now.day, now.hour * 1000 + now.minute * 10 + now.second // 10)
        data = bytearray(frame(PM, FS, 83, STATUS_OK, struct.pack("<HBBBBBi", now.year, now.month, now.day,
                                                                  now.hour, now.minute, now.second, self.clock_tz)))
        seq, sample = dict(self.seq), dict(self.sample)
        # the frames' timestamps count 32 kHz ticks from midnight, as the log's date-time record sets the day
        t = self.t0 + (now - now.replace(hour=0, minute=0, second=0)).total_seconds() + 0.1
        for stream in (0xC201, 0xC202, 0xC406):
            rate, per_frame = STREAM_RATE[stream]
            for i in range(int(5 * rate / per_frame)):
                data += self.stream_frame(stream, per_frame, rate, t + i * per_frame / rate)
        self.seq, self.sample = seq, sample
        self.fs_logs = [f for f in self.fs_logs if f[0] != name] + [(name, bytes(data))]
        self.fs_files = len(self.fs_logs)
        self.log("   log file %s (%d bytes)" % (name, len(data)))

    def fs_list(self):
        # LS (0x48): one reply per file, status FS_STATUS_OK (65) with name (40, NUL padded), type, size (u32),
        # then one with FS_END_OF_DIR (68)
        out = [frame(FS, TOOL, 0x49, 65, name.encode().ljust(40, b"\0") + struct.pack("<BI", 0, len(data)))
               for name, data in self.fs_logs]
        out.append(frame(FS, TOOL, 0x49, 68, b"\0" * 40 + struct.pack("<BI", 0, 0)))
        return out

    def fs_stream(self, p):
        # GET_STREAM (0x4C, the file name): chunks 0x4D of 512 bytes, status 0: page chunk number, page number
        # (u16), length (u16), data, CRC16; the header's checksum field carries the sequence number; then
        # FS_END_OF_FILE (67). An unknown name gets FS_ERR_INVALID (69).
        name = bytes(p).split(b"\0")[0].decode(errors="replace")
        data = dict(self.fs_logs).get(name)
        if data is None:
            return [frame(FS, TOOL, 0x4D, 69)]
        out = []
        for seq, off in enumerate(range(0, len(data), 512)):
            chunk = data[off:off + 512]
            body = struct.pack("<BHH", seq % 4, seq // 4, len(chunk)) + chunk
            f = bytearray(struct.pack(">HHHH", FS, TOOL, 10 + len(body) + 2, seq & 0xFFFF) + bytes([0x4D, 0]) + body)
            f += struct.pack("<H", crc16(f))
            out.append(bytes(f))
        out.append(frame(FS, TOOL, 0x4D, 67))
        self.log("   stream %s: %d bytes in %d chunks" % (name, len(data), len(out) - 1))
        return out

    # ---- streams --------------------------------------------------------------------------------------
    def active_streams(self):
        for stream, n in self.subs.items():
            app = self.app_of(stream)
            if n > 0 and self.started.get(app, 0) > 0 and app not in self.paused and stream in STREAM_RATE:
                yield stream
        # the PPG application runs the ADPD and the ADXL: while its stream goes out, their samples go out too
        if self.subs.get(0xC400, 0) > 0 and self.started.get(PPG, 0) > 0 and PPG not in self.paused:
            for stream in (0xC201, 0xC202):
                if not (self.subs.get(stream, 0) > 0 and self.started.get(self.app_of(stream), 0) > 0):
                    yield stream
        for stream in self.spo2_streams():
            yield stream
        if self.subs.get(BATT_STREAM, 0) > 0:
            yield BATT_STREAM

    def spo2_streams(self):
        # the SpO2 application, once set up, runs on the ADPD4000 slots that stream; its record needs slots A and B
        if self.spo2 and self.started.get(ADPD4000, 0) > 0 and ADPD4000 not in self.paused:
            slots = [s for s in SLOT_STREAMS if self.subs.get(s, 0) > 0]
            for s in slots:
                yield s + 0x0D
            if 0xC211 in slots and 0xC212 in slots:
                yield SPO2_DEBUG

    def due_frames(self):
        now = time.monotonic()
        out = []
        for stream in list(self.active_streams()):
            rate, per_frame = STREAM_RATE[stream]
            rate = rate / self.decimation.get(stream, 1)
            period = per_frame / rate
            due = self.next_due.get(stream)
            if due is None or due < now - 1.0:
                due = now
            while due <= now:
                out.append(self.stream_frame(stream, per_frame, rate, due - period))
                due += period
            self.next_due[stream] = due
        for stream in list(self.next_due):
            if stream not in self.active_streams():
                del self.next_due[stream]
        return out

    def stream_frame(self, stream, n, rate, t_first):
        seq = self.seq.get(stream, 0)
        self.seq[stream] = (seq + 1) & 0xFFFF
        k0 = self.sample.get(stream, 0)
        self.sample[stream] = k0 + n
        dt = int(TICKS_PER_S / rate)
        ts = self.ticks(t_first)
        head = struct.pack("<H", seq)
        if stream == BATT_STREAM:                                   # battery: the GET_BAT_INFO record
            return frame(stream, TOOL, BATINFO_RESP, STATUS_OK, self.battery(ts))
        if stream == 0xC201:                                        # ADPD: type, ts(4), first sample, then (dts(2), sample)
            # a frame for each slot that is on (slot B's type adds 8), slot A's when both are off, as its type's
            # samples per frame come due (ADPD_FRAME_SAMPLES; the slot's samples left over go out with the next call)
            frames = b""
            for dtype in [SLOT_TO_TYPE.get(m, 0x03) + 8 * b for b, m in enumerate(self.slots) if m] or [0x03]:
                per, k1 = ADPD_FRAME_SAMPLES[dtype & 0x03], k0 + self.sample.get((stream, dtype), 0)
                while k1 + per <= k0 + n:
                    body = bytearray([dtype]) + struct.pack("<I", self.ticks(t_first + (k1 - k0) / rate))
                    for i in range(per):
                        k = k1 + i
                        # a PPG-like pulse at 1.2 Hz on a DC level
                        v = 80000 + int(6000 * math.sin(2 * math.pi * 1.2 * k / rate)) + (k % 7) * 3
                        if i:
                            body += struct.pack("<H", dt)
                        if self.swipe and not dtype & 0x02:
                            body += self.swipe_values(dtype & 0x07, k)
                            continue
                        body += self.adpd_values(dtype & 0x07, v)
                    frames += frame(stream, TOOL, 0x00, STATUS_OK, struct.pack("<H", seq) + body)
                    seq = (seq + 1) & 0xFFFF
                    k1 += per
                self.sample[(stream, dtype)] = k1 - k0 - n
            self.seq[stream] = seq
            return frames
        if stream in SLOT_STREAMS:                                  # ADPD4000 slot: widths, channel, ts(4), count, signal(4) each
            slot = stream - 0xC210
            body = bytearray([0x04, 0x00, 0x01]) + struct.pack("<I", ts) + bytes([n])
            for i in range(n):
                k = k0 + i
                if slot == self.ecg_slot:
                    body += struct.pack("<I", self.ecg_sample(k, rate, 72))
                    continue
                body += struct.pack("<I", 8192 * slot + 2000 + int(900 * math.sin(2 * math.pi * 1.2 * k / rate)))
            return frame(stream, TOOL, STREAM_DATA, STATUS_OK, head + body)
        if stream == 0xC202:                                        # ADXL: type, ts(4), x y z, then (dts(2), x y z)
            body = bytearray([0x00]) + struct.pack("<I", ts)
            for i in range(n):
                k = k0 + i
                a = 2 * math.pi * k / rate
                xyz = (int(200 * math.sin(0.5 * a)), int(200 * math.cos(0.5 * a)), 1000 + int(50 * math.sin(2 * a)))
                if i:
                    body += struct.pack("<H", dt)
                body += b"".join(struct.pack("<H", v & 0x3FFF) for v in xyz)
            return frame(stream, TOOL, STREAM_DATA, STATUS_OK, head + body)
        if stream == 0xC401:                                        # ECG: type, ts(4), lead status (1: on), HR, sample, then (dts(2), sample)
            hr = 72
            # the type follows the ECG application's LCFG field 2 (1 sport: type 1; else monitor: type 0)
            sport = self.lcfg.get(ECG, {}).get(2) == 1
            body = bytearray([1 if sport else 0]) + struct.pack("<I", ts) + bytes([1, hr])
            for i in range(n):
                k = k0 + i
                if i:
                    body += struct.pack("<H", dt)
                body += struct.pack("<H", self.ecg_sample(k, rate, hr))
            return frame(stream, TOOL, STREAM_DATA, STATUS_OK, head + body)
        if stream == 0xC402:                                        # EDA: type, then (ts(4), real, imaginary) each
            body = bytearray([0x00])
            for i in range(n):
                k = k0 + i
                # skin impedance drifting slowly around 20000 - 3000j, a response every 20 s
                drift = math.exp(-((k / rate) % 20.0) / 4.0)
                body += struct.pack("<Ihh", self.ticks(t_first + i / rate), int(20000 - 6000 * drift), int(-3000 + 800 * drift))
            return frame(stream, TOOL, STREAM_DATA, STATUS_OK, head + body)
        if stream == 0xC400:                                        # PPG: ts(4), lib state, HR (Q4), confidence (Q10), HR type, RR, debug
            hr = 70 + 5 * math.sin(2 * math.pi * k0 / 60.0)
            body = struct.pack("<IHHHHH", ts, 1, int(hr * 16), int(0.9 * 1024), 1, int(60000 / hr)) + struct.pack("<10H", *[(k0 + j) & 0xFFFF for j in range(10)])
            return frame(stream, TOOL, 0x00, STATUS_OK, head + body)
        if stream == 0xC406:                                        # TEMP: ts(4), NTC1 ADC, NTC2 ADC
            t1 = 33.0 + 0.5 * math.sin(2 * math.pi * k0 / 120.0)
            t2 = 25.0 + 0.2 * math.sin(2 * math.pi * k0 / 300.0)
            return frame(stream, TOOL, STREAM_DATA, STATUS_OK, head + struct.pack("<IHH", ts, celsius_to_adc(t1), celsius_to_adc(t2)))
        if stream == 0xC815:                                        # AD7156: ts(4), CH1 and CH2 capacitance codes
            # a finger on the top sensor (CH1) for 1 s of every 4 s, on the bottom electrodes (CH2) 2 s later
            t = k0 / rate
            caps = [20000 + (6000 if (t - 2 * c) % 4 < 1 else 0) + (k0 * (c + 3)) % 5 for c in (0, 1)]
            return frame(stream, TOOL, STREAM_DATA, STATUS_OK, head + struct.pack("<IHH", ts, *caps))
        if stream in SPO2_STREAMS:                                  # SpO2: the slot frame's widths, channel, ts(4), count, signal(4) each
            slot = stream - 0xC21D
            body = bytearray([0x04, 0x00, 0x01]) + struct.pack("<I", ts) + bytes([n])
            hist = self.spo2_hist.setdefault(slot, [])
            for i in range(n):
                v = self.spo2_sample(slot, k0 + i, rate)
                hist.append(v)
                body += struct.pack("<I", v)
            del hist[:-max(1, int(self.spo2.get("window", 10) * rate))]
            return frame(stream, TOOL, STREAM_DATA, STATUS_OK, head + body)
        if stream == SPO2_DEBUG:                                    # 15 frames: index, ts(4), value(2), pad
            record = self.spo2_record(ts)
            return b"".join(frame(stream, TOOL, STREAM_DATA, STATUS_OK, head + bytes([i]) + struct.pack("<IH", ts, v & 0xFFFF) + b"\0")
                            for i, v in enumerate(record))
        if stream == BCM_STREAM:                                    # BCM: type, info, (ts(4), real, imaginary, index)
            body = bytearray([0x00, 0x00])
            for i in range(n):
                k = k0 + i
                index = k - self.bcm_sweep if self.bcm_sweep is not None and k - self.bcm_sweep < 100 else 0xFF
                z = self.bcm_impedance(index, k / rate)
                body += struct.pack("<Iiii", ts + i * dt, round(z.real * 1024), round(z.imag * 1024), index)
            return frame(stream, TOOL, STREAM_DATA, STATUS_OK, head + body)
        return frame(stream, TOOL, STREAM_DATA, STATUS_OK, head + struct.pack("<I", ts))

    def bcm_impedance(self, index, t):
        f = 10000.0 * 15.0 ** (index / 99.0) if index != 0xFF else self.lcfg.get(BCM, {}).get(0, 50000)
        return 400.0 + 200.0 / (1 + (1j * f / 50000.0) ** 0.8) + 0.5 * math.sin(2 * math.pi * 0.25 * t)

    @staticmethod
    def spo2_sample(slot, k, rate):
        # slot A the red LED (DC 40000, AC 400), slot B the IR LED (DC 60000, AC 1150): a pulse at 1.2 Hz (72 bpm)
        dc, ac = {1: (40000, 400), 2: (60000, 1150)}.get(slot, (50000, 500))
        return int(dc + ac * math.sin(2 * math.pi * 1.2 * k / rate))

    def spo2_ratio(self):
        red, ir = self.spo2_hist.get(1), self.spo2_hist.get(2)
        if not red or not ir:
            return None
        ratio = lambda h: ((max(h) - min(h)) / 2.0) / (sum(h) / float(len(h)))
        return ratio(red) / ratio(ir) if ratio(ir) else None

    def spo2_record(self, ts):
        r = self.spo2_ratio()
        if r is None:
            return []
        spo2 = round(min(100.0, max(0.0, 110.0 - 25.0 * r)))
        hr = 72
        return [max(1, (ts >> 5) & 0xFFFF), 1, hr, spo2, int(r * 1000), self.spo2.get("window", 10),
                self.spo2.get("pd", 0), 0, 0, 0, 0, 0, 0, 0, int(60000 / hr)]

    @staticmethod
    def swipe_values(kind, k):
        # --adpd-4ch-swipe: the 4 channels (west, east, south, north) of a hand crossing from west to east once
        # every 2 s at 50 Hz: 9 lit samples, the light moving from the west channel to the east one, then dark
        p = k % 100
        ch = (1000 - 100 * p, 200 + 100 * p, 300, 300) if p < 9 else (0, 0, 0, 0)
        return struct.pack("<4I" if kind & 0x01 else "<4H", *ch)

    @staticmethod
    def adpd_values(kind, v):
        if kind == 0x03:                                            # SUM 32 bit
            return struct.pack("<I", v)
        if kind == 0x02:                                            # SUM 16 bit
            return struct.pack("<H", (v >> 2) & 0xFFFF)
        if kind == 0x01:                                            # 4 channels, 32 bit
            return struct.pack("<4I", v // 4, v // 4 + 10, v // 4 + 20, v // 4 + 30)
        return struct.pack("<4H", (v // 16) & 0xFFFF, (v // 16 + 10) & 0xFFFF, (v // 16 + 20) & 0xFFFF, (v // 16 + 30) & 0xFFFF)

    @staticmethod
    def ecg_sample(k, rate, hr):
        # a QRS-like spike once per beat on a slow baseline wander, around mid-scale of a 16-bit ADC
        beat = (k / rate) % (60.0 / hr)
        spike = 9000 * math.exp(-((beat - 0.2) / 0.015) ** 2) - 1500 * math.exp(-((beat - 0.24) / 0.02) ** 2)
        t_wave = 1500 * math.exp(-((beat - 0.45) / 0.05) ** 2)
        return int(32768 + 400 * math.sin(2 * math.pi * 0.3 * k / rate) + spike + t_wave) & 0xFFFF


class Bootloader:
    """The ADuCM302x serial downloader the firmware update (FlashProgrammer) speaks at 115200 baud:
    '\r' -> an identification line starting with "ADuC"; frames 0x07 0x0E n <cmd addr(4, big-endian) data>
    checksum (the bytes from n on sum to 0 mod 256) -> 0x06 ACK, or 0x07 NAK on a bad checksum or command.
    'W' writes data at addr, 'A' erases the flash, 'R' runs (the flash programmer loaded first answers again).
    After each write the flash image (lowest written address to highest, gaps 0xFF) goes to the image file.
    The watch has two processors on the link, chosen by the USB adapter's CBUS0 line (read from the pins file
    the FTDI stand-in writes, two hex digits of pin levels): high the sensor board (PS), low the motherboard (PM);
    each has its own flash, and a "%s" in the image file name is replaced by PS or PM."""

    ACK, NAK = b"\x06", b"\x07"

    def __init__(self, image_path, pins_path, log):
        self.image_path, self.pins_path, self.log = image_path, pins_path, log
        self.flashes = {"PS": {}, "PM": {}}
        self.buf = bytearray()
        self.runs = 0

    def feed(self, data):
        self.buf += data
        out = bytearray()
        while self.buf:
            if self.buf[0] == 0x0D:
                del self.buf[0]
                out += b"ADuCM3029 UART BOOT\r\n"
                continue
            if self.buf[0] != 0x07:
                del self.buf[0]
                continue
            if len(self.buf) < 3:
                break
            if self.buf[1] != 0x0E:
                del self.buf[0]
                continue
            n = self.buf[2]
            if len(self.buf) < 3 + n + 1:
                break
            frame, self.buf = bytes(self.buf[:4 + n]), self.buf[4 + n:]
            out += self.command(frame)
        return bytes(out)

    def target(self):
        try:
            with open(self.pins_path) as f:
                return "PS" if int(f.read().strip() or "0", 16) & 0x01 else "PM"
        except (OSError, TypeError, ValueError):
            return "PM"

    def command(self, frame):
        self.flash = self.flashes[self.target()]
        n = frame[2]
        if sum(frame[2:]) % 256 != 0 or n < 5:
            self.log("boot: bad frame %s" % frame.hex())
            return self.NAK
        cmd, addr, data = chr(frame[3]), struct.unpack(">I", frame[4:8])[0], frame[8:3 + n]
        if cmd == "W":
            for i, b in enumerate(data):
                self.flash[addr + i] = b
            self.save()
        elif cmd == "A":
            self.flash.clear()
            self.save()
        elif cmd == "R":
            self.runs += 1
        else:
            self.log("boot: unknown command %r" % cmd)
            return self.NAK
        self.log("boot: %s %s 0x%08X %d bytes" % (self.target(), cmd, addr, len(data)))
        return self.ACK

    def save(self):
        if not self.image_path:
            return
        path = self.image_path % self.target() if "%s" in self.image_path else self.image_path
        with open(path, "wb") as f:
            if self.flash:
                lo, hi = min(self.flash), max(self.flash)
                f.write(bytes(self.flash.get(a, 0xFF) for a in range(lo, hi + 1)))


def crc16(data):
    # the FS chunk CRC the download checks (FS_StreamValidationClass): from 0xFFFF, reflected polynomial
    # 0x8408, over the frame with the byte pairs of its 8-byte header swapped
    d = bytearray(data)
    for i in range(0, 8, 2):
        d[i], d[i + 1] = d[i + 1], d[i]
    crc = 0xFFFF
    for b in d:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0x8408 if crc & 1 else crc >> 1
    return crc


def celsius_to_adc(c):
    # inverse of Utils.Adc2Celsius (390k/470k divider, 2.5 V reference, 16-bit ADC, beta 4025)
    t = c + 273.15
    vt = math.exp(4025.0 * (1.0 / t - 1.0 / 298.16))
    ratio = vt * 470000.0 / 390000.0
    part = 2.5 * ratio / (1.0 + ratio)
    return round(part / 2.5 * 65535.0)


def alive(pid):
    try:
        with open("/proc/%d/stat" % pid) as f:
            return f.read().rsplit(")", 1)[1].split()[0] != "Z"
    except OSError:
        return False


def main():
    ap = argparse.ArgumentParser(description="sensor board stand-in (M2M2 over stdin/stdout)")
    ap.add_argument("--log", help="log file (default: stderr)")
    ap.add_argument("--watch-pid", type=int, default=0, help="exit when this process is gone")
    ap.add_argument("--pm-version", default="3.5.2")
    ap.add_argument("--ps-version", default="3.5.2")
    ap.add_argument("--watch-name", default="-HC", help="version name the board reports, e.g. -HC or -Optical")
    ap.add_argument("--hw-id", type=lambda s: int(s, 0), default=0x8001)
    ap.add_argument("--bom-id", type=lambda s: int(s, 0), default=1)
    ap.add_argument("--batch", type=lambda s: int(s, 0), default=1)
    ap.add_argument("--board-type", type=lambda s: int(s, 0), default=1)
    ap.add_argument("--mac", default="00:05:C2:3C:4D:5E")
    ap.add_argument("--adpd-chip-id", type=lambda s: int(s, 0), default=0x0916)
    ap.add_argument("--adpd4000-chip-id", type=lambda s: int(s, 0), default=0x00C0)
    ap.add_argument("--ecg-slot", help="ADPD4000 slot (A..L) whose stream carries an ECG at 72 bpm (the AD8233 on a slot)")
    ap.add_argument("--adpd-4ch-swipe", action="store_true", help="ADPD 4-channel modes stream a west-to-east swipe every 2 s")
    ap.add_argument("--battery", type=int, default=80)
    ap.add_argument("--charging", action="store_true")
    ap.add_argument("--charge-rate", type=float, default=1.0, help="percent a minute the level rises while charging")
    ap.add_argument("--bootloader", action="store_true", help="the board is in boot mode: it speaks the serial downloader")
    ap.add_argument("--flash-image", help="bootloader: file the received flash image is written to (%%s: PS or PM)")
    ap.add_argument("--cbus-pins", help="bootloader: the USB adapter's CBUS pin file (VSM_FTDI_PINS); CBUS0 high selects PS")
    args = ap.parse_args()

    logf = open(args.log, "a", buffering=1) if args.log else sys.stderr

    def log(msg):
        logf.write("%s %s\n" % (time.strftime("%H:%M:%S"), msg))
        logf.flush()

    board = Board(args, log)
    loader = Bootloader(args.flash_image, args.cbus_pins, log)
    mode = {"boot": loader if args.bootloader else None}

    # the watch's buttons: SIGUSR1 = B held while reset is pressed (boot mode, its flash kept), SIGUSR2 = reset
    def press(signum, frame):
        mode["boot"] = loader if signum == signal.SIGUSR1 else None
        log("reset" + (" into boot mode" if mode["boot"] else ""))
    signal.signal(signal.SIGUSR1, press)
    signal.signal(signal.SIGUSR2, press)
    log("board ready pid=%d" % os.getpid() + (" (boot mode)" if mode["boot"] else ""))
    buf = bytearray()
    pending = bytearray()          # bytes not yet taken by the link
    dropped = 0
    fin, fout = sys.stdin.fileno(), sys.stdout.fileno()
    # the link may stall while nobody has the port open: replies queue up, stream frames are dropped
    os.set_blocking(fout, False)
    next_check = 0.0
    while True:
        if args.watch_pid and time.monotonic() >= next_check:
            next_check = time.monotonic() + 0.2
            if not alive(args.watch_pid):
                log("watched process gone, exiting")
                return
        r, _, _ = select.select([fin], [fout] if pending else [], [], 0.01)
        replies = []
        if r:
            try:
                data = os.read(fin, 4096)
            except BlockingIOError:
                data = None
            if data == b"":
                log("link closed, exiting")
                return
            buf += data or b""
            boot = mode["boot"]
            if boot:
                replies.append(boot.feed(bytes(buf)))
                buf.clear()
            while 0 in buf:
                i = buf.index(0)
                chunk, buf = bytes(buf[:i]), buf[i + 1:]
                if not chunk:
                    continue
                try:
                    pkt = cobs_decode(chunk)
                except ValueError as e:
                    log("undecodable frame %s (%s)" % (chunk.hex(), e))
                    continue
                replies += board.handle(pkt)
        for f in replies:
            pending += f
        for f in ([] if mode["boot"] else board.due_frames()):
            if len(pending) < 16384:
                pending += f
            else:
                dropped += 1
                if dropped % 100 == 1:
                    log("link not read: %d stream frames dropped" % dropped)
        if pending:
            try:
                del pending[:os.write(fout, pending)]
            except BlockingIOError:
                pass
            except BrokenPipeError:
                return


if __name__ == "__main__":
    main()
