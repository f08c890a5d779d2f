/* Stand-in for the maker's native ZalvazoTransfer.dll, called by 005 TFTPDriver.cs: the TFTP
 * server the devices pull their firmware from. Built as an ELF file named ZalvazoTransfer.dll.
 * It serves read requests (RFC 1350, octet mode, 512-byte blocks), one transfer at a time on its
 * own thread, from the folder given to SetCurrentPath, and reports the file size and the bytes
 * acknowledged through IsTranfering.
 * Environment: ZALVAZO_TFTP_PORT (default 69), ZALVAZO_TFTP_BIND (IPv4 address, default any).
 * GetError: 0 = none; 1, 2, 4 = the TFTP error sent to the requester (file not found, access
 * violation, illegal operation/mode); 0x100 + code = the peer sent ERROR code; -1 = no
 * acknowledgement after the retries; -2 = the file could not be read; -3 = the server socket
 * could not be opened. */
#define _GNU_SOURCE
#include <arpa/inet.h>
#include <errno.h>
#include <fcntl.h>
#include <netinet/in.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <sys/socket.h>
#include <time.h>
#include <unistd.h>
#include "winpath.h"

#define EXPORT __attribute__((visibility("default")))

#define OP_RRQ   1
#define OP_WRQ   2
#define OP_DATA  3
#define OP_ACK   4
#define OP_ERROR 5
#define BLOCK    512
#define TIMEOUT_MS 1000
#define RETRIES  5

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static char root[PATH_MAX] = ".";

/* Transfer state, read by IsTranfering/GetError. unreported is set when a request arrives and
 * cleared by the next IsTranfering, so a transfer that ends between two polls is still seen. */
static int64_t t_size, t_count;
static int t_active, t_unreported, t_error;
static struct sockaddr_in t_peer;

static int srv_sock = -1;
static struct in_addr bind_addr;
static pthread_t srv_thread, xfer_thread;
static volatile int srv_run, xfer_stop;
static int srv_started, xfer_joinable;

typedef struct {
	int fd;
	struct sockaddr_in peer;
} Xfer;

static void send_error(int s, const struct sockaddr_in *to, int code, const char *msg)
{
	unsigned char buf[BLOCK + 4];
	size_t len = strlen(msg);

	if (len > BLOCK - 1)
		len = BLOCK - 1;
	buf[0] = 0;
	buf[1] = OP_ERROR;
	buf[2] = (unsigned char)(code >> 8);
	buf[3] = (unsigned char)code;
	memcpy(buf + 4, msg, len);
	buf[4 + len] = 0;
	sendto(s, buf, len + 5, 0, (const struct sockaddr *)to, sizeof *to);
}

static long long now_ms(void)
{
	struct timespec ts;

	clock_gettime(CLOCK_MONOTONIC, &ts);
	return (long long)ts.tv_sec * 1000 + ts.tv_nsec / 1000000;
}

static void finish(int error)
{
	pthread_mutex_lock(&lock);
	t_error = error;
	t_active = 0;
	pthread_mutex_unlock(&lock);
}

/* Sends the file block by block from a new port (the server's transfer ID), waiting for each
 * block's ACK and resending it after a timeout. */
static void *xfer_main(void *arg)
{
	Xfer x = *(Xfer *)arg;
	unsigned char data[BLOCK + 4], in[BLOCK + 4];
	struct sockaddr_in me, from;
	socklen_t fl;
	unsigned block = 1;
	int s, error = 0;

	free(arg);
	s = socket(AF_INET, SOCK_DGRAM, 0);
	memset(&me, 0, sizeof me);
	me.sin_family = AF_INET;
	me.sin_addr = bind_addr;
	if (s < 0 || bind(s, (struct sockaddr *)&me, sizeof me) != 0) {
		close(x.fd);
		if (s >= 0)
			close(s);
		finish(-3);
		return NULL;
	}
	for (;;) {
		ssize_t n = read(x.fd, data + 4, BLOCK);
		int tries = 0, acked = 0;

		if (n < 0) {
			send_error(s, &x.peer, 0, "read error");
			error = -2;
			break;
		}
		data[0] = 0;
		data[1] = OP_DATA;
		data[2] = (unsigned char)(block >> 8);
		data[3] = (unsigned char)block;
		while (!acked && !error) {
			long long deadline;

			if (tries++ > RETRIES) {
				error = -1;
				break;
			}
			sendto(s, data, n + 4, 0, (struct sockaddr *)&x.peer, sizeof x.peer);
			deadline = now_ms() + TIMEOUT_MS;
			while (!acked && !error) {
				struct pollfd p = { s, POLLIN, 0 };
				long long left = deadline - now_ms();
				ssize_t r;

				if (xfer_stop) {
					send_error(s, &x.peer, 0, "server stopped");
					error = -1;
					break;
				}
				if (left <= 0)
					break;
				if (poll(&p, 1, left > 200 ? 200 : (int)left) <= 0)
					continue;
				fl = sizeof from;
				r = recvfrom(s, in, sizeof in, 0, (struct sockaddr *)&from, &fl);
				if (r < 4)
					continue;
				if (from.sin_addr.s_addr != x.peer.sin_addr.s_addr || from.sin_port != x.peer.sin_port) {
					send_error(s, &from, 5, "Unknown transfer ID");
					continue;
				}
				if (in[1] == OP_ACK && in[0] == 0) {
					/* An older block's ACK (a duplicate) is ignored, not answered. */
					if ((unsigned)((in[2] << 8) | in[3]) == block)
						acked = 1;
				} else if (in[1] == OP_ERROR && in[0] == 0) {
					error = 0x100 + ((in[2] << 8) | in[3]);
				} else {
					send_error(s, &x.peer, 4, "Illegal TFTP operation");
					error = 4;
				}
			}
		}
		if (error)
			break;
		pthread_mutex_lock(&lock);
		t_count += n;
		pthread_mutex_unlock(&lock);
		if (n < BLOCK)
			break;
		block = (block + 1) & 0xFFFF;
	}
	close(x.fd);
	close(s);
	finish(error);
	return NULL;
}

/* Records a request that is refused, so the caller's wait sees it and GetError reports it. */
static void refuse(const struct sockaddr_in *peer, int code, const char *msg)
{
	send_error(srv_sock, peer, code, msg);
	pthread_mutex_lock(&lock);
	t_size = 0;
	t_count = 0;
	t_error = code;
	t_unreported = 1;
	pthread_mutex_unlock(&lock);
}

static void read_request(unsigned char *buf, ssize_t n, const struct sockaddr_in *peer)
{
	const char *file = (const char *)buf + 2, *mode;
	char name[PATH_MAX], path[PATH_MAX], real[PATH_MAX];
	char *p;
	struct stat st;
	int busy, same, too_long, fd;
	Xfer *x;

	buf[n] = 0;
	mode = file + strlen(file) + 1;
	if (mode >= (const char *)buf + n) {
		refuse(peer, 4, "Illegal TFTP operation");
		return;
	}
	pthread_mutex_lock(&lock);
	busy = t_active;
	same = busy && t_peer.sin_addr.s_addr == peer->sin_addr.s_addr && t_peer.sin_port == peer->sin_port;
	pthread_mutex_unlock(&lock);
	if (same)           /* the client's own request, sent again */
		return;
	if (busy) {
		send_error(srv_sock, peer, 0, "Server busy");
		return;
	}
	if (strcasecmp(mode, "octet") != 0) {
		refuse(peer, 4, "Only octet mode is served");
		return;
	}
	win_path(name, file, sizeof name);
	for (p = name; *p == '/'; p++)
		;
	if (strcmp(p, "..") == 0 || strncmp(p, "../", 3) == 0 || strstr(p, "/../") ||
	    (strlen(p) >= 3 && strcmp(p + strlen(p) - 3, "/..") == 0)) {
		refuse(peer, 2, "Access violation");
		return;
	}
	pthread_mutex_lock(&lock);
	too_long = snprintf(path, sizeof path, "%s/%s", root, p) >= (int)sizeof path;
	pthread_mutex_unlock(&lock);
	if (too_long || ci_path(path, real, sizeof real) != 0 || stat(real, &st) != 0 || !S_ISREG(st.st_mode)) {
		refuse(peer, 1, "File not found");
		return;
	}
	if ((fd = open(real, O_RDONLY)) < 0) {
		refuse(peer, 2, "Access violation");
		return;
	}
	if (xfer_joinable) {
		pthread_join(xfer_thread, NULL);
		xfer_joinable = 0;
	}
	pthread_mutex_lock(&lock);
	t_size = st.st_size;
	t_count = 0;
	t_error = 0;
	t_active = 1;
	t_unreported = 1;
	t_peer = *peer;
	pthread_mutex_unlock(&lock);
	x = malloc(sizeof *x);
	x->fd = fd;
	x->peer = *peer;
	xfer_stop = 0;
	if (pthread_create(&xfer_thread, NULL, xfer_main, x) != 0) {
		free(x);
		close(fd);
		send_error(srv_sock, peer, 0, "Cannot start transfer");
		finish(-2);
		return;
	}
	xfer_joinable = 1;
}

static void *srv_main(void *arg)
{
	unsigned char buf[BLOCK + 5];
	struct sockaddr_in peer;
	socklen_t pl;

	(void)arg;
	while (srv_run) {
		struct pollfd p = { srv_sock, POLLIN, 0 };
		ssize_t n;

		if (poll(&p, 1, 200) <= 0)
			continue;
		pl = sizeof peer;
		n = recvfrom(srv_sock, buf, sizeof buf - 1, 0, (struct sockaddr *)&peer, &pl);
		if (n < 4 || buf[0] != 0)
			continue;
		if (buf[1] == OP_RRQ)
			read_request(buf, n, &peer);
		else if (buf[1] == OP_WRQ)
			send_error(srv_sock, &peer, 2, "Access violation");
		else if (buf[1] != OP_ACK && buf[1] != OP_ERROR)
			send_error(srv_sock, &peer, 4, "Illegal TFTP operation");
	}
	return NULL;
}

EXPORT int InitializeZalvazoComm(void)
{
	return 1;
}

/* Opens the server port and starts listening. Returns 1, or 0 when the port cannot be bound. */
EXPORT int StartTFTPServer(void)
{
	const char *env;
	struct sockaddr_in me;
	int one = 1, port = 69;

	if (srv_started)
		return 1;
	if ((env = getenv("ZALVAZO_TFTP_PORT")) != NULL && atoi(env) > 0)
		port = atoi(env);
	bind_addr.s_addr = htonl(INADDR_ANY);
	if ((env = getenv("ZALVAZO_TFTP_BIND")) != NULL && *env)
		inet_pton(AF_INET, env, &bind_addr);
	memset(&me, 0, sizeof me);
	me.sin_family = AF_INET;
	me.sin_port = htons((uint16_t)port);
	me.sin_addr = bind_addr;
	srv_sock = socket(AF_INET, SOCK_DGRAM, 0);
	if (srv_sock >= 0)
		setsockopt(srv_sock, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
	if (srv_sock < 0 || bind(srv_sock, (struct sockaddr *)&me, sizeof me) != 0) {
		if (srv_sock >= 0)
			close(srv_sock);
		srv_sock = -1;
		pthread_mutex_lock(&lock);
		t_error = -3;
		pthread_mutex_unlock(&lock);
		return 0;
	}
	pthread_mutex_lock(&lock);
	t_size = t_count = 0;
	t_active = t_unreported = t_error = 0;
	pthread_mutex_unlock(&lock);
	srv_run = 1;
	if (pthread_create(&srv_thread, NULL, srv_main, NULL) != 0) {
		close(srv_sock);
		srv_sock = -1;
		return 0;
	}
	srv_started = 1;
	return 1;
}

/* Stops listening and ends a transfer that is still running. */
EXPORT void StopTFTPServer(void)
{
	if (!srv_started)
		return;
	srv_run = 0;
	pthread_join(srv_thread, NULL);
	xfer_stop = 1;
	if (xfer_joinable) {
		pthread_join(xfer_thread, NULL);
		xfer_joinable = 0;
	}
	close(srv_sock);
	srv_sock = -1;
	srv_started = 0;
}

EXPORT void FinalizeZalvazoComm(void)
{
	StopTFTPServer();
}

/* The folder files are served from, e.g. "C:\work\Bins\". */
EXPORT void SetCurrentPath(const char *pPath)
{
	char path[PATH_MAX];

	win_path(path, pPath, sizeof path);
	pthread_mutex_lock(&lock);
	snprintf(root, sizeof root, "%s", path[0] ? path : ".");
	pthread_mutex_unlock(&lock);
}

/* Writes the size of the file being (or last) sent and the bytes acknowledged so far as two
 * 64-bit values. Returns 1 while a transfer runs, and once more for a request that came and ended
 * since the previous call; 0 otherwise. */
EXPORT int IsTranfering(int64_t *pSize, int64_t *pCount)
{
	int r;

	pthread_mutex_lock(&lock);
	if (pSize)
		*pSize = t_size;
	if (pCount)
		*pCount = t_count;
	r = t_active || t_unreported;
	t_unreported = 0;
	pthread_mutex_unlock(&lock);
	return r;
}

EXPORT int GetError(void)
{
	int e;

	pthread_mutex_lock(&lock);
	e = t_error;
	pthread_mutex_unlock(&lock);
	return e;
}
