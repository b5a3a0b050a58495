#!/usr/bin/env python3
"""Stand-in for the GNSS receiver (with its radio modem) for the program
RemoteControl to talk to over a pseudo-terminal.

Start it behind socat, which gives the program a serial port to open:

    socat pty,link=/dev/ttyUSB0,raw,echo=0 EXEC:"python3 stubs/receiver.py [options]"

or try it by hand:
    printf '$JSHOW\\r\\n$JRELAY,PORTC,$JRADIO,VERSION\\r\\n' | python3 stubs/receiver.py --radio L400

Commands arrive on standard input and replies, each ending in CR LF, leave
on standard output; see --help for the options.  Every answer comes from
state that the commands change.  LCD LEDs: green is lit on the main menu
while row 0 or 1 is chosen; yellow on a sub-screen or whenever green is.
"""
import argparse
import os
import sys
import threading
import time
import zlib

THIS_PORT = "PORTA"
RADIO_VERSIONS = {
    "SATEL": "SATEL,3AS-v07,SATELLINE-3AS",
    "MICROHARD": "MICROHARD,1.04,MHX-910",
    "MICROHARD_MODE": "MICROHARD,1.04.04,MHX-910",
    "L400": "MICROHARD,2.01,L400",
    "NONE": "NONE,0,NONE",
}
_MH = "RETRANSMIT FECMODE DESTADDRESS UNITADDRESS NETWORKADDRESS"
RADIO_FIELDS = {  # fields each radio kind answers, besides VERSION
    "SATEL": "FREQUENCY CHANNEL ADDRESS_P ADDRESS_S THRESHOLD POWER CHANNELSPACING".split(),
    "MICROHARD": (_MH + " REGION POWER").split(),
    "MICROHARD_MODE": (_MH + " REGION POWER MODE MODES CHANNEL").split(),
    "L400": (_MH + " MODE POWER FREQUENCY").split(),
    "NONE": "BAUD GGA STARTUPQUERY".split(),
}
MH_MODES = ["SLOW", "SLOW2", "FAST", "FAST+R"]
L400_MODES = ["PC1", "PC2", "PC3", "PC4", "HGPS"]
SATEL_POWERS = (10, 20, 50, 100, 200, 500, 1000)
BAUDS = (1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200)


def checked(convert, ok):
    """A parser for a set value: converts the text and refuses what fails ok()."""
    def check(text):
        value = convert(text)
        if not ok(value):
            raise ValueError(text)
        return value
    return check


int_in = lambda lo, hi: checked(int, lambda v: lo <= v <= hi)
one_of = lambda choices, convert=str: checked(convert, lambda v: v in choices)
spacing_text = one_of(("12.5", "20", "25"), lambda t: "%g" % float(t))  # kHz
hex16 = checked(lambda t: int(t, 16), lambda v: 0 <= v <= 0xFFFF)


class Radio:
    """The radio modem behind port C, reached with $JRADIO commands."""

    def __init__(self, kind):
        self.kind = kind
        self.central, self.channelspacing = 438.0, "12.5"  # SATEL: MHz, kHz
        self.channel = 8 if kind == "SATEL" else 3
        self.address = {"ADDRESS_P": [1, 2], "ADDRESS_S": [3, 4]}
        self.threshold, self.power = -110, 500 if kind == "SATEL" else 30
        self.retransmit, self.fecmode = 3, 4
        self.destaddress, self.unitaddress, self.networkaddress = 2, 1, 1234
        self.region, self.mode = "USA", "PC3" if kind == "L400" else "FAST"
        self.frequency = 433.5  # L400, MHz
        self.baud, self.gga, self.startupquery = 19200, 0, "YES"

    def checker(self, field):
        kind = self.kind
        return {
            "CHANNEL": int_in(1, 10) if kind == "MICROHARD_MODE" else int_in(-999, 999),
            "THRESHOLD": int_in(-130, -80),
            "POWER": (one_of(SATEL_POWERS, int) if kind == "SATEL"
                      else int_in(20, 37 if kind == "L400" else 30)),
            "CHANNELSPACING": spacing_text,
            "RETRANSMIT": int_in(0, 254),
            "FECMODE": one_of((0, 1, 4, 5), int),
            "DESTADDRESS": int_in(1, 65535),
            "UNITADDRESS": int_in(1, 65535),
            "NETWORKADDRESS": int_in(0, 4294967295),
            "REGION": checked(str, str.isalnum),
            "MODE": (one_of(L400_MODES, lambda t: "PC" + t[8:] if t.startswith("PACCREST") else t)
                     if kind == "L400" else one_of(MH_MODES)),
            "BAUD": one_of(BAUDS, int),
            "GGA": int_in(0, 3600),
            "STARTUPQUERY": one_of(("YES", "NO")),
            "FREQUENCY": checked(float, lambda v: 400.0 <= v <= 480.0),  # L400, MHz
        }.get(field)

    def value(self, field):
        """The text after "$>JRADIO,<field>," for the current state."""
        if field == "VERSION":
            return RADIO_VERSIONS[self.kind]
        if field == "FREQUENCY" and self.kind == "SATEL":
            step = float(self.channelspacing) / 1000.0
            return "%.4f,%.4f,%s" % (self.central + self.channel * step, self.central,
                                     self.channelspacing)
        if field == "FREQUENCY":
            return "%.5f,25" % self.frequency
        if field in self.address:
            return "%04X,%04X" % tuple(self.address[field])
        if field == "MODE" and self.mode.startswith("PC"):
            return "PACCREST" + self.mode[2:]
        if field == "MODES":
            return ",".join(MH_MODES)
        return str(getattr(self, field.lower()))

    def store(self, field, values):
        """Stores a set; raises ValueError (changing nothing) for a bad value."""
        if field in ("VERSION", "MODES"):
            return
        if field == "FREQUENCY" and self.kind == "SATEL":
            mhz, central, spacing = float(values[0]), self.central, self.channelspacing
            if len(values) >= 3:
                central, spacing = float(values[1]), spacing_text(values[2])
            self.channel = round((mhz - central) / (float(spacing) / 1000.0))
            self.central, self.channelspacing = central, spacing
        elif field in self.address:
            tx, rx = map(hex16, values[:2])
            self.address[field] = [tx, rx]
        else:
            setattr(self, field.lower(), self.checker(field)(values[0].upper()))


def nmea(body):
    checksum = 0
    for ch in body:
        checksum ^= ord(ch)
    return "$%s*%02X" % (body, checksum)


def degrees_minutes(value, width, hemispheres):
    whole, minutes = divmod(abs(value) * 60.0, 60.0)
    return "%0*d%07.4f,%s" % (width, whole, minutes, hemispheres[value < 0])


def coords(c):
    lat, lon, height = c if c else (0.0, 0.0, 0.0)
    return "%.8f,%.8f,%.3f" % (lat + 0.0, lon + 0.0, height + 0.0)


class Receiver:
    def __init__(self, opts, out, log=None):
        self.out, self.log = out, log
        self.lock = threading.RLock()
        self.radio = Radio(opts.radio)
        self.coord_format = opts.format
        self.capable = opts.download_capable
        self.version, self.new_version = opts.version, opts.new_version
        self.ident = "810133,1,3,09/01/2026,01/01/1900,01/01/3000,6.3Aa,46"
        self.apps = ["WAASRTKB", "AUTODIFF", "1", "2"]
        # outputs: (kind, message, rate, port); port None means this port
        self.outputs = [("ASC", "GPGGA", "1.0", None), ("ASC", "GPVTG", "1.0", None),
                        ("ASC", "GPGSV", "1.0", "PORTB")]
        self.baud, self.menu_reply = "115200", ""
        self.saved = {"baud": self.baud, "outputs": list(self.outputs)}
        self.slots = [(51.07834512, -114.13282145, 1045.120),
                      (-33.85678901, 151.21501234, 12.500), None,
                      (45.50000000, -73.56666667, 35.000)] + [None] * 28
        self.saved_slots = list(self.slots)
        self.list_active, self.active_base = 1, self.slots[1]
        self.lcd_on, self.row, self.sub, self.sub_row, self.lcd_ack = False, 0, None, 0, None
        self.download = None

    # ---- plumbing -------------------------------------------------------
    def say(self, *lines):
        data = "".join(line + "\r\n" for line in lines).encode("latin-1")
        with self.lock:
            try:
                self.out.write(data)
                self.out.flush()
            except OSError:
                os._exit(0)

    def feed(self, raw):
        line = raw.strip("\r \t")
        if not line:
            return
        if self.log:
            self.log.write(line + "\n")
            self.log.flush()
        with self.lock:
            self.handle(line)

    def handle(self, line):
        if self.download is not None and line.startswith("$:"):
            return self.data_line(line[1:])
        name, *args = line.split(",")
        if name.upper() == "$JRELAY":  # $JRELAY,<port>,<command> carries out <command>
            return self.handle(",".join(args[1:]).strip())
        command = getattr(self, "cmd_" + name.upper().lstrip("$"), None)
        if command:
            command(args)

    def ticker(self):
        """Once a second, one sentence for each active ASC output of this port."""
        while True:
            time.sleep(1.0)
            with self.lock:
                if self.lcd_on or self.download is not None:
                    continue
                for kind, message, _rate, port in self.outputs:
                    if kind == "ASC" and port is None:
                        self.say(nmea(self.sentence(message)))

    def sentence(self, message):
        now = time.strftime("%H%M%S.00", time.gmtime())
        lat, lon, height = self.active_base or (0.0, 0.0, 0.0)
        if message == "GPGGA":
            return "GPGGA,%s,%s,%s,2,12,0.9,%.1f,M,-17.0,M,1.0,0100" % (
                now, degrees_minutes(lat, 2, "NS"), degrees_minutes(lon, 3, "EW"), height)
        if message == "GPVTG":
            return "GPVTG,0.0,T,,M,0.02,N,0.04,K,D"
        return "%s,%s" % (message, now)

    # ---- port set-up ----------------------------------------------------
    def cmd_JSHOW(self, args):
        entries = (",".join(filter(None, ("$>JSHOW",) + out)) for out in self.outputs)
        self.say("$>JSHOW,THISPORT," + THIS_PORT, *entries)

    def cmd_JI(self, args):
        self.say("$>JI," + self.ident)

    def cmd_JAPP(self, args):
        self.say("$>JAPP," + ",".join(self.apps))

    def cmd_JOFF(self, args):
        port = args[0].upper() if args else THIS_PORT  # also $JOFF,<port> and $JOFF,ALL
        self.outputs = [o for o in self.outputs if port != "ALL" and (o[3] or THIS_PORT) != port]

    def set_output(self, kind, args):
        try:
            stop = float(args[1]) == 0
        except (IndexError, ValueError):
            return
        message = args[0].upper()
        port = args[2].upper() if len(args) > 2 and args[2].upper().startswith("PORT") else None
        port = None if port == THIS_PORT else port
        keep = [o for o in self.outputs if (o[0], o[1], o[3]) != (kind, message, port)]
        self.outputs = keep if stop else keep + [(kind, message, args[1], port)]

    def cmd_JASC(self, args):
        self.set_output("ASC", args)

    def cmd_JBIN(self, args):
        self.set_output("BIN", args)

    def cmd_JBAUD(self, args):
        if args and args[0].isdigit():
            self.baud = args[0]

    def cmd_JSAVE(self, args):
        self.saved = {"baud": self.baud, "outputs": list(self.outputs)}
        self.say("$>SAVE COMPLETE")

    def cmd_MENUREPLY(self, args):
        self.menu_reply = args[0].upper() if args else ""

    def cmd_JVERSION(self, args):
        if self.capable:
            self.say("$>JDOWNLOAD,CAPABLE")
        self.say("$>JVERSION,A320," + self.version)

    # ---- remote LCD -----------------------------------------------------
    def cmd_REMOTELCD(self, args):
        if args and args[0].upper() in ("ON", "OFF"):
            self.lcd_on = args[0].upper() == "ON"
            if self.lcd_on:
                self.send_screen()

    def cmd_MENUARROW(self, args):
        key = args[0].upper() if args else ""
        if key == "ENTER":
            self.sub, self.sub_row = (self.row if self.sub is None else None), 0
        elif key in ("UP", "DOWN"):
            step = -1 if key == "UP" else 1
            if self.sub is None:
                self.row = (self.row + step) % 4
            else:
                self.sub_row = (self.sub_row + step) % 2
        else:
            return
        if self.lcd_on:
            self.send_screen()

    def cmd_MENULCD(self, args):
        if len(args) >= 2 and args[0].upper() == "ACK":
            self.lcd_ack = args[1]

    def screen(self):
        """128 x 64 pixels: a frame, rows told apart by block length and pattern."""
        px = [[0] * 128 for _ in range(64)]

        def box(x0, y0, x1, y1, v=1):
            for y in range(y0, y1 + 1):
                px[y][x0:x1 + 1] = [v] * (x1 - x0 + 1)

        def row(y, width, dashed, chosen):
            if chosen:
                box(3, y, 124, y + 11)
            for x in range(8, 8 + width):
                if not dashed or (x // 4) % 2 == 0:
                    box(x, y + 3, x, y + 8, 0 if chosen else 1)

        for edge in ((0, 0, 127, 0), (0, 63, 127, 63), (0, 0, 0, 63), (127, 0, 127, 63)):
            box(*edge)
        if self.sub is None:  # main menu: four rows
            for r in range(4):
                row(4 + 15 * r, 24 + 24 * r, r % 2 == 1, r == self.row)
        else:  # sub-screen: a big filled title box marked with its row number, two rows
            box(3, 3, 124, 26)
            for i in range(self.sub + 1):
                box(8 + 12 * i, 11, 15 + 12 * i, 18, 0)
            for r in range(2):
                row(32 + 16 * r, 100 - 40 * r, r == 1, r == self.sub_row)
        return px

    def send_screen(self):
        px = self.screen()
        green = self.sub is None and self.row < 2
        yellow = green or self.sub is not None
        base = 20 if green else 10 if yellow else 0
        pages = ("".join("%02X" % sum(px[8 * p + i][x] << i for i in range(8)) for x in range(128))
                 for p in range(8))
        self.say(*("$MENULCD," + "%02d" % (base + p) + ",000," + data + ",128"
                   for p, data in enumerate(pages)))

    # ---- radio ----------------------------------------------------------
    def cmd_JRADIO(self, args):
        if not args:
            return
        field, values = args[0].upper(), args[1:]
        if field != "VERSION" and field not in RADIO_FIELDS[self.radio.kind]:
            return
        if values:
            try:
                self.radio.store(field, values)
            except (ValueError, IndexError):
                if field == "POWER":
                    return self.say("$>JRADIO,POWER,Invalid Entry")
        self.say("$>JRADIO,%s,%s" % (field, self.radio.value(field)))

    # ---- base station list ----------------------------------------------
    def cmd_JRTK(self, args):
        if args == ["17"]:
            return self.say("$>JRTK,17," + coords(self.active_base))
        if len(args) < 2 or args[0] != "30":
            return
        if args[1].upper() == "ACTIVE":
            if len(args) == 2:
                return self.say("$>JRTK,30,ACTIVE,%d" % self.list_active)
            ok = args[2] in ("0", "1")
            self.list_active = int(args[2]) if ok else self.list_active
            return self.say("$>JRTK,30," + ("OK" if ok else "FAILED"))
        try:
            slot = int(args[1])
            if not 0 <= slot < 32:
                raise ValueError(slot)
            if len(args) == 2:
                return self.say("$>JRTK,30," + coords(self.slots[slot]))
            lat, lon, height = (float(v) for v in args[2:5])
            if len(args) != 5 or abs(lat) > 90 or abs(lon) > 180:
                raise ValueError(args)
        except ValueError:
            return self.say("$>JRTK,30,FAILED")
        self.slots[slot] = None if lat == lon == height == 0 else (lat, lon, height)
        self.say("$>JRTK,30,OK")

    def cmd_MENUDMS(self, args):
        if args and args[0].upper() in ("DDD", "DMM", "DMS"):
            self.coord_format = args[0].upper()
        self.say("$>MENUDMS," + self.coord_format)

    def cmd_JBASESTATION(self, args):
        action = args[0].upper() if args else ""
        if action == "QUERY":
            self.say("$>JBASESTATION,QUERY,COMPLETE")
        elif action == "SAVE":
            self.saved_slots = list(self.slots)
            self.say("$>JBASESTATION,SAVED")

    # ---- firmware download ----------------------------------------------
    def cmd_JDOWNLOAD(self, args):
        try:
            size, crc = int(args[2]), int(args[3], 16)
        except (IndexError, ValueError):
            return
        if self.capable and len(args) == 4 and [a.upper() for a in args[:2]] == ["FAST", "APP"]:
            self.download = {"size": size, "crc": crc, "data": bytearray(), "resent": False}
            self.say("$>JDOWNLOAD,FAST,APP,READY")

    def data_line(self, text):
        dl = self.download
        if not dl["resent"]:  # the first record is taken as damaged, once
            dl["resent"] = True
            return self.say("$RESEND")
        dl["data"] += (text + "\n").encode("latin-1")
        self.say("$OK")
        if len(dl["data"]) >= dl["size"]:
            good = len(dl["data"]) == dl["size"] and zlib.crc32(dl["data"]) == dl["crc"]
            self.say("$>JDOWNLOAD,VERIFYING",
                     "$>JDOWNLOAD,FAST,APP," + ("COMPLETE" if good else "INVALID"))
            if good:
                self.version = self.new_version
            self.download = None


def main():
    parser = argparse.ArgumentParser(description="Stand-in GNSS receiver on stdin/stdout.")
    add = parser.add_argument
    add("--radio", default="SATEL", choices=sorted(RADIO_VERSIONS), help="radio modem fitted")
    add("--format", default="DDD", choices=["DDD", "DMM", "DMS"], help="for $MENUDMS")
    add("--download-capable", action="store_true", help="accept a firmware download")
    add("--version", default="1.10", help="firmware version reported")
    add("--new-version", default="1.11", help="version after a complete download")
    add("--log", metavar="FILE", help="append every received line to FILE")
    opts = parser.parse_args()
    log = open(opts.log, "a", encoding="latin-1") if opts.log else None
    rx = Receiver(opts, sys.stdout.buffer, log)
    threading.Thread(target=rx.ticker, daemon=True).start()

    fd, pending = sys.stdin.fileno(), ""
    while True:
        chunk = os.read(fd, 4096)
        if not chunk:
            break
        *lines, pending = (pending + chunk.decode("latin-1")).split("\n")
        for line in lines:
            rx.feed(line)
    rx.feed(pending)


if __name__ == "__main__":
    main()
