/*
 * lispeakers - stands in for the loudspeakers' DSPs on the serial port.
 *
 * It opens a pseudo-terminal, links it under a serial port name (default /dev/ttyUSB0, which
 * Mono's SerialPort.GetPortNames lists) and answers the program's requests as a network of
 * boxes at addresses 1..N, the i-th box having the i-th channel count given:
 *
 *     lispeakers [PORT] CHANNELS...        e.g.  lispeakers /dev/ttyUSB0 2 2 3
 *
 * Frames: 0x55, L & 0xFF, address, opcode | ((L >> 8) & 0xF) << 4, payload, 32-bit big-endian
 * sum of the bytes from L up to the last payload byte, 0xAA; L is the frame length minus 2.
 * Identify (1) and Reset (15) answer the box count, Check (2) the roll call 1..N, GETFILTER (4)
 * what was last written to that address; the writes (3 delays, 5/6 mute, 7 gains and preset,
 * 8 angles, 9 global EQ) are stored and acknowledged with opcode 0. Requests to an address
 * without a box get no answer. Exactly one reply per request, nothing unsolicited.
 * Mono opens the pty only with libptyioctl.so preloaded (see ptyioctl.c).
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <termios.h>
#include <unistd.h>

#define MAXBOXES 255
#define MAXCH 64
#define MAXFRAME (2 + 0xFFF)

struct box {
    int nch;
    unsigned char delay[MAXCH][3];  /* whole samples, 24-bit little-endian as sent */
    unsigned char index[MAXCH];     /* eighths of a sample */
    unsigned char total_gain;
    unsigned char source_gain[MAXCH];
    unsigned char preset;
    unsigned char eq_coeffs[75];
    unsigned char eq_params[25];
    unsigned char angle[MAXCH];
    unsigned char angle_dp, beamwidth_dp;
    int muted;
};

static struct box boxes[MAXBOXES];
static int nboxes;
static const char *link_path = "/dev/ttyUSB0";
static int master = -1;

static void cleanup(int sig)
{
    unlink(link_path);
    _exit(sig ? 0 : 1);
}

static void reset_boxes(void)
{
    for (int i = 0; i < nboxes; i++) {
        int nch = boxes[i].nch;
        memset(&boxes[i], 0, sizeof boxes[i]);
        boxes[i].nch = nch;
    }
}

static void write_all(const unsigned char *p, size_t n)
{
    while (n > 0) {
        ssize_t w = write(master, p, n);
        if (w < 0) {
            if (errno == EINTR || errno == EAGAIN)
                continue;
            perror("write");
            return;
        }
        p += w;
        n -= (size_t)w;
    }
}

/* Sends one frame with the given address, opcode and payload. */
static void reply(int address, int opcode, const unsigned char *payload, int n)
{
    unsigned char f[MAXFRAME];
    int len = n + 7;
    unsigned long sum = 0;
    f[0] = 0x55;
    f[1] = (unsigned char)(len & 0xFF);
    f[2] = (unsigned char)address;
    f[3] = (unsigned char)((opcode & 0x0F) | (((len >> 8) & 0x0F) << 4));
    memcpy(f + 4, payload, (size_t)n);
    for (int i = 1; i < 4 + n; i++)
        sum += f[i];
    f[4 + n] = (unsigned char)(sum >> 24);
    f[5 + n] = (unsigned char)(sum >> 16);
    f[6 + n] = (unsigned char)(sum >> 8);
    f[7 + n] = (unsigned char)sum;
    f[8 + n] = 0xAA;
    write_all(f, (size_t)len + 2);
}

static int min(int a, int b) { return a < b ? a : b; }

/* Handles one complete, checked frame: p is the payload of n bytes. */
static void handle(int address, int opcode, const unsigned char *p, int n)
{
    unsigned char out[MAXFRAME];
    struct box *b = (address >= 1 && address <= nboxes) ? &boxes[address - 1] : NULL;
    int i, m;

    printf("request op %d address %d, %d payload bytes\n", opcode, address, n);
    fflush(stdout);
    switch (opcode) {
    case 0x01:  /* identify */
        out[0] = (unsigned char)nboxes;
        reply(address, 0x01, out, 1);
        return;
    case 0x02:  /* check: roll call */
        for (i = 0; i < nboxes; i++)
            out[i] = (unsigned char)(i + 1);
        reply(address, 0x02, out, nboxes);
        return;
    case 0x0F:  /* factory reset */
        reset_boxes();
        out[0] = (unsigned char)nboxes;
        reply(address, 0x0F, out, 1);
        return;
    }
    if (b == NULL)
        return;
    switch (opcode) {
    case 0x03:  /* delays (3 bytes each) then filter indices */
        m = min(n / 4, b->nch);
        for (i = 0; i < m; i++) {
            memcpy(b->delay[i], p + 3 * i, 3);
            b->index[i] = p[3 * (n / 4) + i];
        }
        break;
    case 0x04:  /* GETFILTER */
        m = 0;
        out[m++] = (unsigned char)address;
        for (i = 0; i < b->nch; i++, m += 3)
            memcpy(out + m, b->delay[i], 3);
        for (i = 0; i < b->nch; i++)
            out[m++] = b->index[i];
        out[m++] = b->total_gain;
        for (i = 0; i < b->nch; i++)
            out[m++] = b->source_gain[i];
        out[m++] = b->preset;
        memcpy(out + m, b->eq_params, 25);
        m += 25;
        for (i = 0; i < b->nch; i++)
            out[m++] = b->angle[i];
        out[m++] = b->angle_dp;
        out[m++] = b->beamwidth_dp;
        reply(address, 0x04, out, m);
        return;
    case 0x05:
    case 0x06:  /* mute on / off */
        b->muted = opcode == 0x05;
        break;
    case 0x07:  /* box gain, source gains, preset */
        if (n < 2)
            return;
        m = min(n - 2, b->nch);
        b->total_gain = p[0];
        memcpy(b->source_gain, p + 1, (size_t)m);
        b->preset = p[n - 1];
        break;
    case 0x08:  /* source angles, dispersion angle, beamwidth */
        if (n < 2)
            return;
        m = min(n - 2, b->nch);
        memcpy(b->angle, p, (size_t)m);
        b->angle_dp = p[n - 2];
        b->beamwidth_dp = p[n - 1];
        break;
    case 0x09:  /* global EQ: 75 coefficient bytes, 25 parameter bytes */
        if (n < 100)
            return;
        memcpy(b->eq_coeffs, p, 75);
        memcpy(b->eq_params, p + 75, 25);
        break;
    default:
        return;
    }
    reply(address, 0x00, NULL, 0);  /* ACK */
}

int main(int argc, char **argv)
{
    int a = 1;
    if (argc > 1 && (argv[1][0] < '0' || argv[1][0] > '9'))
        link_path = argv[a++];
    nboxes = argc - a;
    if (nboxes < 1 || nboxes > MAXBOXES) {
        fprintf(stderr, "usage: %s [PORT] CHANNELS...  (e.g. %s /dev/ttyUSB0 2 2 3)\n", argv[0], argv[0]);
        return 2;
    }
    for (int i = 0; i < nboxes; i++) {
        boxes[i].nch = atoi(argv[a + i]);
        if (boxes[i].nch < 1 || boxes[i].nch > MAXCH) {
            fprintf(stderr, "channel count must be 1..%d\n", MAXCH);
            return 2;
        }
    }

    master = posix_openpt(O_RDWR | O_NOCTTY);
    if (master < 0 || grantpt(master) < 0 || unlockpt(master) < 0) {
        perror("posix_openpt");
        return 1;
    }
    const char *slave_name = ptsname(master);
    /* Keep the slave open in raw mode, so the master never reads EIO while the program has the
       port closed, and bytes pass unchanged. */
    int slave = open(slave_name, O_RDWR | O_NOCTTY);
    struct termios t;
    if (slave < 0 || tcgetattr(slave, &t) < 0) {
        perror(slave_name);
        return 1;
    }
    cfmakeraw(&t);
    tcsetattr(slave, TCSANOW, &t);

    struct stat st;
    if (lstat(link_path, &st) == 0) {
        if (!S_ISLNK(st.st_mode)) {
            fprintf(stderr, "%s exists and is not a link\n", link_path);
            return 1;
        }
        unlink(link_path);
    }
    if (symlink(slave_name, link_path) < 0) {
        perror(link_path);
        return 1;
    }
    signal(SIGINT, cleanup);
    signal(SIGTERM, cleanup);
    signal(SIGHUP, cleanup);
    printf("%s -> %s, %d boxes\n", link_path, slave_name, nboxes);
    fflush(stdout);

    /* Frame assembly as the program's reader does it. */
    unsigned char buf[MAXFRAME + 1];
    int count = 0;
    for (;;) {
        unsigned char c;
        ssize_t r = read(master, &c, 1);
        if (r < 0) {
            if (errno == EINTR)
                continue;
            perror("read");
            cleanup(0);
        }
        if (r == 0)
            continue;
        if (count == 0 && c != 0x55)
            continue;
        buf[count++] = c;
        if (count < 4)
            continue;
        int len = buf[1] + 256 * (buf[3] >> 4);
        if (len < 6) {
            count = 0;
            continue;
        }
        if (count < len + 2)
            continue;
        count = 0;
        if (buf[len + 1] != 0xAA)
            continue;
        unsigned long sum = 0, got;
        for (int i = 1; i <= len - 4; i++)
            sum += buf[i];
        got = ((unsigned long)buf[len - 3] << 24) | ((unsigned long)buf[len - 2] << 16) |
              ((unsigned long)buf[len - 1] << 8) | buf[len];
        if ((sum & 0xFFFFFFFFUL) != got)
            continue;
        handle(buf[2], buf[3] & 0x0F, buf + 4, len - 7);
    }
}
