#!/usr/bin/env python3
"""Radio stand-in for IntercomProgramSoft (no hardware needed).

Pretends to be the handheld radio on the other end of the serial cable: it
opens a pseudo-terminal, links PATH to its slave side and answers the PC's
connect / read / write / effect frames, keeping a memory of written blocks.

Start:
    python3 stubs/radio.py PATH [--model D644] [--groups 2] [--key N]
                                [--version X.Y.Z] [--silent] [--log FILE]

Type PATH into the program's port dialog. The stub prints "ready PATH" once
the link exists, logs one line per handled request (stderr or --log FILE)
and removes the link on SIGTERM / SIGINT.
"""
import argparse
import os
import select
import signal
import struct
import sys
import tty

CONNECT, READ, WRITE, EFFECT = 0x1140, 0x1145, 0x1144, 0x1158
ADDR_SYSINFO, ADDR_CONTACT, ADDR_CHANNEL = 1, 5, 11
CHANNELS_PER_GROUP = 16


def _make_table():
    table = []
    for i in range(256):
        c = i
        for _ in range(8):
            c = (c >> 1) ^ 0x8408 if c & 1 else c >> 1
        table.append(c)
    return table


CRC_TABLE = _make_table()


def crc16(data):
    """CRC-16/CCITT reflected, poly 0x8408, init 0xFFFF, no final xor."""
    crc = 0xFFFF
    for b in data:
        crc = (crc >> 8) ^ CRC_TABLE[(crc ^ b) & 0xFF]
    return crc


def build_frame(msg_id, fields):
    """Wrap reply fields (the bytes from offset 14 on) into a full frame."""
    size = 14 + len(fields) + 4
    head = struct.pack('<2sHHHHHH', b'\x5f\x5f', size - 6, 0x2B00, 0x0300,
                       2, msg_id, size - 18)
    body = head + fields
    return body + struct.pack('<H', crc16(body[4:])) + b'\x55\xaa'


class Radio:
    def __init__(self, model, groups, key, log, version=None):
        self.model = model.encode('ascii')[:8]
        self.key = key
        self.version = version
        self.log = log
        self.mem = {}  # address -> bytearray
        sysinfo = bytearray(50)
        sysinfo[0:8] = self.model.ljust(8, b'\0')
        sysinfo[8] = 3            # FreqScope
        sysinfo[9] = groups & 0xFF  # ChannelGroupNum
        self.mem[ADDR_SYSINFO] = sysinfo
        contact = bytearray(22)
        contact[0] = 1            # ContactNum
        contact[1] = 3            # CallType: all call
        contact[2:18] = 'All Call'.encode('utf-16-le')[:16].ljust(16, b'\0')
        contact[18:22] = struct.pack('<I', 0x00FFFFFF)  # CallID
        self.mem[ADDR_CONTACT] = contact

    def note(self, text):
        self.log.write(text + '\n')
        self.log.flush()

    def span(self, addr, items, length, group):
        start = group * CHANNELS_PER_GROUP * length if addr == ADDR_CHANNEL else 0
        return start, start + items * length

    def load(self, addr, items, length, group):
        start, end = self.span(addr, items, length, group)
        data = bytes(self.mem.get(addr, b'')[start:end])
        return data.ljust(end - start, b'\0')

    def store(self, addr, items, length, group, data):
        start, end = self.span(addr, items, length, group)
        block = self.mem.setdefault(addr, bytearray())
        if len(block) < end:
            block.extend(bytes(end - len(block)))
        block[start:end] = data[:end - start].ljust(end - start, b'\0')

    def handle(self, frame):
        """Return the reply for one complete, framed request (or None)."""
        msg_id = struct.unpack_from('<H', frame, 10)[0]
        if struct.unpack_from('<H', frame, len(frame) - 4)[0] != crc16(frame[4:-4]):
            self.note('badcrc msgid=0x%04x' % msg_id)
            return None
        if msg_id == CONNECT and len(frame) >= 40:
            _flag, ctype, protype, read_key = struct.unpack_from('<IH8sI', frame, 14)
            if protype.rstrip(b'\0') != self.model:
                status = b'\xff\x02'
            elif self.version is not None:
                status = b'\xff\x00'
            elif self.key is not None and read_key != self.key:
                status = b'\xff\x01'
            else:
                status = b'\x00\xff'
            self.note('connect type=%d status=%s' % (ctype, status.hex()))
            # [24] the program version's last two digits as hex nibbles, [25] its first
            major, minor, patch = map(int, (self.version or '0.0.0').split('.'))
            return build_frame(0x1150, status + self.model.ljust(8, b'\0') + bytes([minor << 4 | patch, major]))
        if msg_id == READ and len(frame) >= 30:
            addr, items, length, _key, group = struct.unpack_from('<HHHIH', frame, 14)
            self.note('read addr=%d items=%d len=%d group=%d' % (addr, items, length, group))
            data = self.load(addr, items, length, group)
            return build_frame(0x1155, bytes(4) + struct.pack('<HHH', addr, items, length) + data)
        if msg_id == WRITE and len(frame) >= 26:
            addr, items, length, group = struct.unpack_from('<HHHH', frame, 14)
            self.note('write addr=%d items=%d len=%d group=%d' % (addr, items, length, group))
            self.store(addr, items, length, group, bytes(frame[22:-4]))
            return build_frame(0x1154, bytes(2) + struct.pack('<H', addr) + bytes(2))
        if msg_id == EFFECT:
            self.note('effect')
            return build_frame(0x1159, bytes(6))
        self.note('unknown msgid=0x%04x len=%d' % (msg_id, len(frame)))
        return None


def take_frames(buf):
    """Cut complete frames off the front of buf (a bytearray), resyncing on junk."""
    frames = []
    while True:
        start = buf.find(b'\x5f\x5f')
        if start < 0:
            del buf[:max(len(buf) - 1, 0)]  # keep a possible lone 0x5F
            return frames
        del buf[:start]
        if len(buf) < 4:
            return frames
        size = struct.unpack_from('<H', buf, 2)[0] + 6
        if size < 18:
            del buf[:1]
            continue
        if len(buf) < size:
            return frames
        if buf[size - 2:size] != b'\x55\xaa':
            del buf[:1]  # not a real frame start; look for the next one
            continue
        frames.append(bytes(buf[:size]))
        del buf[:size]


def write_all(fd, data):
    while data:
        data = data[os.write(fd, data):]


def main():
    ap = argparse.ArgumentParser(description='Radio stand-in on a pseudo-terminal.')
    ap.add_argument('path', help='symlink to create for the program to open')
    ap.add_argument('--model', default='D644')
    ap.add_argument('--groups', type=int, default=2)
    ap.add_argument('--key', type=int, default=None)
    ap.add_argument('--version', default=None, help='the program version the radio asks for (X.Y.Z)')
    ap.add_argument('--silent', action='store_true')
    ap.add_argument('--log', default=None)
    args = ap.parse_args()

    log = open(args.log, 'w') if args.log else sys.stderr
    radio = Radio(args.model, args.groups, args.key, log, args.version)

    master, slave = os.openpty()
    tty.setraw(slave)  # raw, no echo; the slave fd stays open on purpose
    if os.path.islink(args.path):
        os.unlink(args.path)
    os.symlink(os.ttyname(slave), args.path)

    def stop(_sig, _frame):
        try:
            if os.path.islink(args.path):
                os.unlink(args.path)
        finally:
            os._exit(0)

    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)
    print('ready %s' % args.path, flush=True)

    buf = bytearray()
    while True:
        ready, _, _ = select.select([master], [], [])
        if not ready:
            continue
        chunk = os.read(master, 4096)
        if not chunk:
            continue
        buf.extend(chunk)
        for frame in take_frames(buf):
            reply = radio.handle(frame)
            if reply and not args.silent:
                write_all(master, reply)


if __name__ == '__main__':
    main()
