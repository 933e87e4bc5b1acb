#!/usr/bin/env python3
# Stand-in for the radar device (not part of the program): creates a pseudo-terminal, links its
# slave side at --link and answers the serial protocol as SerialComm, IfRaw and
# FormMaintenanceFsk use it (commands listed in README.md), synthesizing frames from --target.
# Standard library only.
import argparse
import cmath
import math
import os
import random
import select
import signal
import struct
import sys
import termios
import time
import tty

C_LIGHT = 3e8

NAMES = {
    0x63: "c stop", 0x56: "V version", 0x67: "g averaging", 0x7E: "FFT stop/setting",
    0x46: "F start stream", 0x42: "B start stream (2 ant, 64)", 0x51: "Q start stream (2 ant, 256)",
    0xB0: "IF raw start", 0xB1: "IF raw stop", 0x7A: "z canceller capture", 0x30: "0 canceller reset",
    0xA0: "maintenance write (6 frames)", 0xA1: "maintenance read (24)",
    0xA2: "maintenance write (8 frames)", 0xA3: "maintenance read (32)",
    0x47: "G IF gain (old)", 0x4B: "K IF gain", 0x48: "H LTC6911 gain", 0x49: "I 4005 IF gain",
    0x4A: "J PSR162 gain", 0x54: "T TX power", 0x4E: "N near mode", 0x53: "S SD log start",
    0x73: "s SD log stop", 0x4C: "L seamless FSK start", 0x6C: "l seamless FSK stop",
    0x6A: "j judge params (old)", 0xA6: "judge params (new)",
}
# Commands followed by value bytes: number of value bytes, and whether each byte is echoed at once
# (True) or only the command byte is echoed after the last value byte (False).
VALUE_CMDS = {
    0x67: (1, True), 0x7E: (1, True), 0x47: (1, True), 0x4B: (1, True), 0x48: (1, True),
    0x49: (1, True), 0x4A: (1, True), 0x54: (1, True), 0x4E: (1, True), 0x6A: (3, True),
    0xB0: (2, None), 0xA0: (24, False), 0xA2: (32, False), 0xA6: (12, False),
}


class Radar:
    def __init__(self, args, out):
        self.a = args
        self.out = out
        self.targets = [tuple(float(x) for x in t.split(",")) for t in (args.target or [])]
        self.t0 = time.time()
        self.n_fft = 256           # N of 'F' frames, from the FFT setting
        self.stream = None         # None, 'fmcw1', 'fmcw2', 'fsk', 'info', 'ifraw'
        self.n_stream = 0
        self.ifraw_code = 3
        self.counter = 0
        self.sd_log = False
        self.maint = bytearray(32)  # 0xA2 layout; 0xA0 writes the first 24 bytes
        self.cmd = None             # command waiting for value bytes
        self.vals = bytearray()
        self.fsk_tones = {}
        self.outq = bytearray()     # bytes waiting to be written to the line
        self.flush_line = None

    def log(self, s):
        self.out(s)

    # ---------- targets ----------
    def ranges(self):
        res = []
        t = time.time() - self.t0
        for tg in self.targets:
            r = tg[0]
            if self.a.move is not None:
                f = min(t / 60.0, 1.0)
                r = tg[0] + (self.a.move - tg[0]) * f
            res.append((r, tg[1], tg[2], tg[3]))
        return res

    # ---------- received bytes ----------
    def receive(self, data):
        reply = bytearray()
        for b in data:
            if self.cmd is not None:
                self.vals.append(b)
                n, each = VALUE_CMDS[self.cmd]
                self.log("rx %02X   value %d/%d of %02X %s" % (b, len(self.vals), n, self.cmd, NAMES.get(self.cmd, "")))
                if each:
                    reply.append(b)
                if len(self.vals) == n:
                    reply += self.finish(self.cmd, bytes(self.vals))
                    self.cmd = None
                continue
            self.log("rx %02X   %s" % (b, NAMES.get(b, "unknown")))
            if self.a.silent:
                continue
            if b in VALUE_CMDS:
                self.cmd = b
                self.vals = bytearray()
                if VALUE_CMDS[b][1]:
                    reply.append(b)
                continue
            reply += self.single(b)
        if not self.a.silent:
            self.outq += reply

    def stop(self):
        # Frame bytes not yet read are dropped, so the reply comes at once. A pty holds only
        # ~20 KB, where a real serial driver buffer would take the frames still in flight.
        self.stream = None
        del self.outq[:]
        if self.flush_line:
            self.flush_line()

    def single(self, b):
        if b == 0x63:
            self.stop()
            return b"\x63"
        if b == 0x56:
            return self.a.version.encode("ascii")
        if b in (0x46, 0x42, 0x51):
            mode = self.a.mode
            if mode == "fsk":
                self.start("fsk", 1024)
            elif mode == "info":
                self.start("info", 0)
            elif b == 0x42:
                self.start("fmcw2", 64)
            elif b == 0x51:
                self.start("fmcw2", 256)
            else:
                self.start("fmcw1", self.n_fft)
            return b""
        if b == 0x4C:
            self.start("fsk", 1024)
            return b""
        if b == 0x6C:
            self.stop()
            return b"\x6c"
        if b == 0xB1:
            self.stop()
            return b"\xb1"
        if b == 0x53:
            self.sd_log = True
        if b == 0x73:
            self.sd_log = False
        if b == 0xA1:
            return bytes(self.maint[:24])
        if b == 0xA3:
            return bytes(self.maint)
        return bytes([b])

    def finish(self, cmd, v):
        if cmd == 0x7E:
            s = v[0]
            if s == 0x55:
                self.n_fft = 512
            elif s == 0x44:
                self.n_fft = 256
            elif 1 <= (s >> 4) <= 5:
                self.n_fft = 32 << ((s >> 4) - 1)
            self.log("    FFT setting %02X -> N=%d" % (s, self.n_fft))
            return b""
        if cmd == 0xB0:
            self.ifraw_code = min(v[0], 4)
            self.start("ifraw", 32 << self.ifraw_code)
            self.log("    IF raw code %d N=%d sweep %d" % (v[0], self.n_stream, v[1]))
            return b""
        if cmd in (0xA0, 0xA2):
            self.maint[:len(v)] = v
            if cmd == 0xA0:
                self.maint[21:24] = b"\x00\x00\x00"
            self.log("    maintenance: lside %.3f hside %.3f thresh %d flags %s gain %d sort %s limits %s" % (
                struct.unpack_from("<f", self.maint, 0)[0], struct.unpack_from("<f", self.maint, 4)[0],
                struct.unpack_from("<i", self.maint, 8)[0], bytes(self.maint[12:16]).hex(),
                struct.unpack_from("<i", self.maint, 16)[0], bytes(self.maint[20:24]).hex(),
                struct.unpack_from("<ff", self.maint, 24)))
            return bytes([cmd])
        if cmd == 0xA6:
            self.log("    judge from %.2f to %.2f level %d" % struct.unpack("<ffi", v))
            return bytes([cmd])
        return b""

    def start(self, kind, n):
        self.stream = kind
        self.n_stream = n
        self.next_t = time.time()

    # ---------- frames ----------
    def frame(self):
        k = self.stream
        if k == "fmcw1" or k == "fmcw2":
            return self.frame_fmcw(self.n_stream, k == "fmcw2")
        if k == "fsk":
            return self.frame_fsk()
        if k == "info":
            return self.frame_info()
        if k == "ifraw":
            return self.frame_ifraw()
        return b""

    def tones(self, n, ant2):
        # Complex samples I+jQ of antenna 1 (and 2): sum of A*exp(j*2*pi*k*i/N), k = R/rangeInterval.
        x1 = [complex(random.gauss(0, 1), random.gauss(0, 1)) for _ in range(n)]
        x2 = [complex(random.gauss(0, 1), random.gauss(0, 1)) for _ in range(n)] if ant2 else None
        for r, v, ang, lev in self.ranges():
            kb = r / self.a.range_interval
            amp = 10 ** (lev / 20.0)
            ph = ang * math.pi / 25.0
            w = 2 * math.pi * kb / n
            rot = cmath.exp(1j * ph)
            for i in range(n):
                s = amp * cmath.exp(1j * w * i)
                x1[i] += s
                if ant2:
                    x2[i] += s * rot
        return x1, x2

    def frame_fmcw(self, n, ant2):
        x1, x2 = self.tones(n, ant2)
        q1 = [complex(clip(z.real), clip(z.imag)) for z in x1]
        spec = fft(q1)
        phase = [0.0] * n
        for r, v, ang, lev in self.ranges():
            kb = int(round(r / self.a.range_interval))
            if 0 <= kb < n:
                phase[kb] = ang * math.pi / 25.0
        hdr = bytearray(100)
        hdr[0] = 0x02
        hdr[1] = (self.counter >> 8) & 0xFF
        hdr[2] = self.counter & 0xFF
        hdr[3] = (2 if self.a.sd else 0) | (1 if self.sd_log else 0)
        self.counter = (self.counter + 1) & 0xFFFF
        parts = [bytes(hdr)]
        for i in range(n):
            m = abs(spec[i]) / n
            db = 20 * math.log10(m) if m > 1e-9 else -180.0
            parts.append(struct.pack(">hh", int(q1[i].real), int(q1[i].imag)))
            parts.append(struct.pack("<ff", db, phase[i]))
            if ant2:
                parts.append(struct.pack(">hh", clip(x2[i].real), clip(x2[i].imag)))
        return b"".join(parts)

    def frame_fsk(self):
        # Channels f1a1, f1a2, f2a1, f2a2 (complex); each A*exp(j*(2*pi*k*n/1024 + phi_c)).
        ch = [[complex(random.gauss(0, 1), random.gauss(0, 1)) for _ in range(1024)] for _ in range(4)]
        for r, v, ang, lev in self.ranges():
            kd = int(round(abs(v) * 3.6 / self.a.speed_coef))
            if v < 0:
                kd = -kd
            tone = self.fsk_tones.get(kd)
            if tone is None:
                tone = [cmath.exp(2j * math.pi * kd * i / 1024) for i in range(1024)]
                self.fsk_tones[kd] = tone
            amp = 10 ** (lev / 20.0)
            dr = 4 * math.pi * self.a.fsk_width * 1000.0 * r / C_LIGHT
            da = math.pi * math.sin(math.radians(ang))
            for c, phi in enumerate((0.0, da, dr, dr + da)):
                g = amp * cmath.exp(1j * phi)
                cc = ch[c]
                for i in range(1024):
                    cc[i] += g * tone[i]
        vals = []
        for cc in ch:
            vals.extend(clip(z.real) for z in cc)
            vals.extend(clip(z.imag) for z in cc)
        return b"\x03" + struct.pack(">8192h", *vals)

    def frame_info(self):
        rec = bytearray(66)
        rec[0] = 0x01
        tg = self.ranges()[:8]
        rec[1] = len(tg)
        for i, (r, v, ang, lev) in enumerate(tg):
            struct.pack_into(">hhhh", rec, 2 + i * 8, clip(r * 100), clip(v * 100), clip(ang * 10), clip(lev))
        return bytes(rec)

    def frame_ifraw(self):
        n = self.n_stream
        x1, x2 = self.tones(n, False)
        body = struct.pack(">%dh" % n, *[clip(z.real) for z in x1]) + struct.pack(">%dh" % n, *[clip(z.imag) for z in x1])
        # IfRaw takes datanum = N*4+4 bytes a frame with 0x03 as the last: one byte (0) sits
        # between ch1 and the 0x03.
        return bytes([0x01, 0xB0 | self.ifraw_code]) + body + b"\x00\x03"


def clip(x):
    x = int(round(x))
    return max(-32768, min(32767, x))


_tw = {}


def fft(x):
    # Iterative radix-2 FFT of a power-of-two length list of complex numbers.
    n = len(x)
    a = list(x)
    j = 0
    for i in range(1, n):
        bit = n >> 1
        while j & bit:
            j ^= bit
            bit >>= 1
        j |= bit
        if i < j:
            a[i], a[j] = a[j], a[i]
    tw = _tw.get(n)
    if tw is None:
        tw = [cmath.exp(-2j * math.pi * i / n) for i in range(n // 2)]
        _tw[n] = tw
    size = 2
    while size <= n:
        half = size // 2
        step = n // size
        for start in range(0, n, size):
            for k in range(half):
                t = tw[k * step] * a[start + k + half]
                u = a[start + k]
                a[start + k] = u + t
                a[start + k + half] = u - t
        size *= 2
    return a


def main():
    p = argparse.ArgumentParser(description="radar device stand-in")
    p.add_argument("--link", default="/tmp/ttyRADAR")
    p.add_argument("--version", default="BGT24,v3.4.1,IFJ")
    p.add_argument("--mode", default="fmcw", choices=["fmcw", "fsk", "info", "ifraw"])
    p.add_argument("--target", action="append", help="R,V,A,L (m, m/s, deg, dB)")
    p.add_argument("--move", type=float)
    p.add_argument("--sd", action="store_true")
    p.add_argument("--silent", action="store_true")
    p.add_argument("--log")
    p.add_argument("--range-interval", type=float, default=0.1)
    p.add_argument("--fsk-width", type=float, default=2000.0)
    p.add_argument("--speed-coef", type=float, default=0.33)
    args = p.parse_args()

    logf = open(args.log, "a") if args.log else None

    def out(s):
        line = "%.3f %s" % (time.time(), s)
        print(line, flush=True)
        if logf:
            logf.write(line + "\n")
            logf.flush()

    master, slave = os.openpty()
    tty.setraw(slave)
    tty.setraw(master)
    os.set_blocking(master, False)
    name = os.ttyname(slave)
    if os.path.islink(args.link) or os.path.exists(args.link):
        os.remove(args.link)
    os.symlink(name, args.link)
    out("radar stand-in: %s -> %s mode %s version %s" % (args.link, name, args.mode, args.version))

    signal.signal(signal.SIGTERM, lambda s, f: sys.exit(0))
    radar = Radar(args, out)
    radar.flush_line = lambda: termios.tcflush(slave, termios.TCIFLUSH)
    try:
        while True:
            now = time.time()
            timeout = 0.1
            if radar.stream is not None:
                timeout = max(0.0, radar.next_t - now)
            pending = radar.outq
            wl = [master] if pending else []
            r, w, _ = select.select([master], wl, [], timeout)
            if r:
                try:
                    data = os.read(master, 4096)
                except (BlockingIOError, OSError):
                    data = b""
                if data:
                    radar.receive(data)
            if w and pending:
                try:
                    k = os.write(master, pending)
                    del pending[:k]
                except (BlockingIOError, OSError):
                    pass
            if radar.stream is not None and time.time() >= radar.next_t:
                radar.next_t += 0.1
                if radar.next_t < time.time():
                    radar.next_t = time.time() + 0.1
                # Whole frames are dropped while the reader leaves more than 64 KB unread.
                if len(pending) < 65536:
                    pending += radar.frame()
    except KeyboardInterrupt:
        pass
    finally:
        if os.path.islink(args.link) and os.readlink(args.link) == name:
            os.remove(args.link)


if __name__ == "__main__":
    main()
