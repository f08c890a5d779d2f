/* Stand-in for the Windows system DLLs user32.dll, kernel32.dll and winmm.dll, with only the
 * calls 005 (Zalvazo.dll: LorvoTia/Common/Win32.cs, FindFile.cs, PriroBex/ListBoxVirtual.cs,
 * DravaNor/Communication/Serial/Win32Escape.cs) declares. Built as libwin32stub.so and mapped
 * from Zalvazo.dll.config. Where Linux can do the work it is done (tick count, directory search,
 * modem lines, playing a .wav); the window and message calls answer as Windows does when there is
 * no such window and no message queued. Strings arrive as UTF-8 char* (Mono on Linux), and BOOL
 * is a 4-byte int. */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <fnmatch.h>
#include <pthread.h>
#include <signal.h>
#include <spawn.h>
#include <stdint.h>
#include <stdlib.h>
#include <sys/ioctl.h>
#include <sys/wait.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>
#include "winpath.h"

#define EXPORT __attribute__((visibility("default")))
typedef int BOOL;
typedef uint32_t DWORD;

extern char **environ;

/* ---------------------------------------------------------------- kernel32: GetTickCount */

/* Milliseconds since boot, wrapping at 2^32 like the Windows counter. */
EXPORT DWORD GetTickCount(void)
{
	struct timespec ts;

	clock_gettime(CLOCK_MONOTONIC, &ts);
	return (DWORD)((uint64_t)ts.tv_sec * 1000u + (uint64_t)ts.tv_nsec / 1000000u);
}

/* ---------------------------------------------------- kernel32: FindFirstFile/Next/Close */

#define FILE_ATTRIBUTE_DIRECTORY 0x10
#define FILE_ATTRIBUTE_ARCHIVE   0x20
#define MAX_SEARCHES 256

typedef struct {
	DWORD dwLowDateTime;
	DWORD dwHighDateTime;
} FILETIME;

/* The layout FindData marshals (WIN32_FIND_DATAA). */
typedef struct {
	DWORD dwFileAttributes;
	FILETIME ftCreationTime;
	FILETIME ftLastAccessTime;
	FILETIME ftLastWriteTime;
	DWORD nFileSizeHigh;
	DWORD nFileSizeLow;
	DWORD dwReserved0;
	DWORD dwReserved1;
	char cFileName[260];
	char cAlternateFileName[14];
} WIN32_FIND_DATAA;

typedef struct {
	char dir[PATH_MAX];
	char **names;
	int count;
	int next;
} Search;

/* Handles are small multiples of 4, as Windows hands out, so the callers' IntPtr.ToInt32()
 * works in a 64-bit process. Slot i is handle (i + 1) * 4. */
static Search *searches[MAX_SEARCHES];
static pthread_mutex_t search_lock = PTHREAD_MUTEX_INITIALIZER;

static int cmp_name(const void *a, const void *b)
{
	/* NTFS lists a folder in name order, ignoring case. */
	return strcasecmp(*(char *const *)a, *(char *const *)b);
}

static void to_filetime(FILETIME *ft, const struct timespec *ts)
{
	/* 100 ns units since 1601-01-01. */
	uint64_t t = ((uint64_t)ts->tv_sec + 11644473600ull) * 10000000ull + (uint64_t)ts->tv_nsec / 100u;

	ft->dwLowDateTime = (DWORD)t;
	ft->dwHighDateTime = (DWORD)(t >> 32);
}

static void free_search(Search *s)
{
	int i;

	for (i = 0; i < s->count; i++)
		free(s->names[i]);
	free(s->names);
	free(s);
}

/* Fills data with the next entry of s that can still be stat'ed. Returns 1, or 0 at the end. */
static int fill_next(Search *s, WIN32_FIND_DATAA *data)
{
	char full[PATH_MAX * 2];
	struct stat st;

	while (s->next < s->count) {
		const char *name = s->names[s->next++];

		snprintf(full, sizeof full, "%s/%s", s->dir, name);
		if (stat(full, &st) != 0)
			continue;
		memset(data, 0, sizeof *data);
		/* New files on Windows carry the archive bit. */
		data->dwFileAttributes = S_ISDIR(st.st_mode) ? FILE_ATTRIBUTE_DIRECTORY : FILE_ATTRIBUTE_ARCHIVE;
		to_filetime(&data->ftCreationTime, &st.st_ctim);
		to_filetime(&data->ftLastAccessTime, &st.st_atim);
		to_filetime(&data->ftLastWriteTime, &st.st_mtim);
		if (!S_ISDIR(st.st_mode)) {
			data->nFileSizeHigh = (DWORD)((uint64_t)st.st_size >> 32);
			data->nFileSizeLow = (DWORD)st.st_size;
		}
		snprintf(data->cFileName, sizeof data->cFileName, "%s", name);
		return 1;
	}
	return 0;
}

static Search *get_search(void *handle)
{
	intptr_t h = (intptr_t)handle;
	Search *s = NULL;

	pthread_mutex_lock(&search_lock);
	if (h > 0 && h % 4 == 0 && h / 4 <= MAX_SEARCHES)
		s = searches[h / 4 - 1];
	pthread_mutex_unlock(&search_lock);
	return s;
}

/* fileName is a folder and a pattern, e.g. "C:\work\IR Files\*.NIR". The pattern is matched
 * against the names in the folder ignoring case; "*.*" matches every name, as on Windows. */
EXPORT void *FindFirstFile(const char *fileName, WIN32_FIND_DATAA *data)
{
	char path[PATH_MAX], dir[PATH_MAX], *slash;
	const char *pattern;
	Search *s;
	DIR *d;
	struct dirent *e;
	int i, cap = 0;

	if (!fileName || !data) {
		errno = EINVAL;
		return (void *)(intptr_t)-1;
	}
	win_path(path, fileName, sizeof path);
	slash = strrchr(path, '/');
	if (slash) {
		pattern = slash + 1;
		*slash = 0;
		if (ci_path(path[0] ? path : "/", dir, sizeof dir) != 0) {
			errno = ENOENT;
			return (void *)(intptr_t)-1;
		}
	} else {
		pattern = path;
		strcpy(dir, ".");
	}
	if (strcmp(pattern, "*.*") == 0)
		pattern = "*";
	if (!*pattern || (d = opendir(dir)) == NULL) {
		errno = ENOENT;
		return (void *)(intptr_t)-1;
	}
	s = calloc(1, sizeof *s);
	snprintf(s->dir, sizeof s->dir, "%s", dir);
	while ((e = readdir(d)) != NULL) {
		if (fnmatch(pattern, e->d_name, FNM_CASEFOLD) != 0)
			continue;
		if (s->count == cap) {
			cap = cap ? cap * 2 : 32;
			s->names = realloc(s->names, cap * sizeof *s->names);
		}
		s->names[s->count++] = strdup(e->d_name);
	}
	closedir(d);
	if (s->count)
		qsort(s->names, s->count, sizeof *s->names, cmp_name);
	if (!fill_next(s, data)) {
		free_search(s);
		errno = ENOENT;
		return (void *)(intptr_t)-1;
	}
	pthread_mutex_lock(&search_lock);
	for (i = 0; i < MAX_SEARCHES && searches[i]; i++)
		;
	if (i < MAX_SEARCHES)
		searches[i] = s;
	pthread_mutex_unlock(&search_lock);
	if (i == MAX_SEARCHES) {
		free_search(s);
		errno = EMFILE;
		return (void *)(intptr_t)-1;
	}
	return (void *)(intptr_t)((i + 1) * 4);
}

EXPORT BOOL FindNextFile(void *handle, WIN32_FIND_DATAA *data)
{
	Search *s = get_search(handle);

	if (!s || !data) {
		errno = EBADF;
		return 0;
	}
	if (!fill_next(s, data)) {
		errno = ENOENT;     /* ERROR_NO_MORE_FILES */
		return 0;
	}
	return 1;
}

EXPORT BOOL FindClose(void *handle)
{
	intptr_t h = (intptr_t)handle;
	Search *s = NULL;

	pthread_mutex_lock(&search_lock);
	if (h > 0 && h % 4 == 0 && h / 4 <= MAX_SEARCHES) {
		s = searches[h / 4 - 1];
		searches[h / 4 - 1] = NULL;
	}
	pthread_mutex_unlock(&search_lock);
	if (!s) {
		errno = EBADF;
		return 0;
	}
	free_search(s);
	return 1;
}

/* ------------------------------------------------------- kernel32: EscapeCommFunction */

#define SETXOFF  1
#define SETXON   2
#define SETRTS   3
#define CLRRTS   4
#define SETDTR   5
#define CLRDTR   6
#define SETBREAK 8
#define CLRBREAK 9

/* hFile is the serial port's file descriptor (the project's SerialComm opens the tty). */
EXPORT BOOL EscapeCommFunction(void *hFile, DWORD dwFunc)
{
	int fd = (int)(intptr_t)hFile;
	int bits, r;

	switch (dwFunc) {
	case SETXOFF:  r = tcflow(fd, TCOOFF); break;
	case SETXON:   r = tcflow(fd, TCOON); break;
	case SETRTS:   bits = TIOCM_RTS; r = ioctl(fd, TIOCMBIS, &bits); break;
	case CLRRTS:   bits = TIOCM_RTS; r = ioctl(fd, TIOCMBIC, &bits); break;
	case SETDTR:   bits = TIOCM_DTR; r = ioctl(fd, TIOCMBIS, &bits); break;
	case CLRDTR:   bits = TIOCM_DTR; r = ioctl(fd, TIOCMBIC, &bits); break;
	case SETBREAK: r = ioctl(fd, TIOCSBRK); break;
	case CLRBREAK: r = ioctl(fd, TIOCCBRK); break;
	default:       errno = EINVAL; return 0;
	}
	return r == 0;
}

/* ---------------------------------------------------------------- winmm: PlaySound */

#define SND_ASYNC    0x0001
#define SND_NOSTOP   0x0010
#define SND_PURGE    0x0040
#define SND_FILENAME 0x00020000

static pid_t sound_pid;
static pthread_mutex_t sound_lock = PTHREAD_MUTEX_INITIALIZER;

/* Whether the last player started is still running (it is reaped once it has ended). */
static int sound_playing(void)
{
	if (sound_pid > 0 && waitpid(sound_pid, NULL, WNOHANG) != 0)
		sound_pid = 0;
	return sound_pid > 0;
}

static void sound_stop(void)
{
	if (sound_playing()) {
		kill(sound_pid, SIGTERM);
		waitpid(sound_pid, NULL, 0);
	}
	sound_pid = 0;
}

/* Plays a .wav file with aplay. A null name stops the sound playing. NOSTOP refuses to cut into
 * a sound that is still playing; ASYNC returns once the player has started. Without aplay the
 * call succeeds silently. */
EXPORT BOOL PlaySound(const char *pszSound, void *hmod, DWORD fdwSound)
{
	char path[PATH_MAX], real[PATH_MAX];
	char *argv[] = { "aplay", "-q", real, NULL };
	pid_t pid;
	int r;

	(void)hmod;
	pthread_mutex_lock(&sound_lock);
	if (!pszSound || !*pszSound) {
		sound_stop();
		pthread_mutex_unlock(&sound_lock);
		return 1;
	}
	if ((fdwSound & SND_NOSTOP) && sound_playing()) {
		pthread_mutex_unlock(&sound_lock);
		return 0;
	}
	sound_stop();
	win_path(path, pszSound, sizeof path);
	if (ci_path(path, real, sizeof real) != 0) {
		pthread_mutex_unlock(&sound_lock);
		errno = ENOENT;
		return 0;
	}
	r = posix_spawnp(&pid, "aplay", NULL, NULL, argv, environ);
	if (r != 0) {
		pthread_mutex_unlock(&sound_lock);
		return 1;
	}
	sound_pid = pid;
	pthread_mutex_unlock(&sound_lock);
	if (!(fdwSound & SND_ASYNC)) {
		while (waitpid(pid, NULL, 0) < 0 && errno == EINTR)
			;
		pthread_mutex_lock(&sound_lock);
		if (sound_pid == pid)
			sound_pid = 0;
		pthread_mutex_unlock(&sound_lock);
	}
	return 1;
}

/* ------------------------------------------- user32: window and message calls (no windows) */

/* There is no Win32 message queue and no Win32 window here: the calls answer as Windows does
 * for an empty queue or an invalid window handle. */
EXPORT int SendMessage(int hWnd, DWORD Msg, int wParam, int lParam)
{
	(void)hWnd; (void)Msg; (void)wParam; (void)lParam;
	return 0;
}

EXPORT BOOL PostMessage(int hWnd, DWORD Msg, int wParam, int lParam)
{
	(void)hWnd; (void)Msg; (void)wParam; (void)lParam;
	return 0;
}

/* No message is waiting: FALSE, and lpMsg is left as it was. */
EXPORT BOOL PeekMessage(void *lpMsg, int hWnd, DWORD wMsgFilterMin, DWORD wMsgFilterMax, DWORD wRemoveMsg)
{
	(void)lpMsg; (void)hWnd; (void)wMsgFilterMin; (void)wMsgFilterMax; (void)wRemoveMsg;
	return 0;
}

EXPORT BOOL TranslateMessage(const void *lpMsg)
{
	(void)lpMsg;
	return 0;
}

EXPORT intptr_t DispatchMessage(const void *lpMsg)
{
	(void)lpMsg;
	return 0;
}

/* The window was not visible before. */
EXPORT BOOL ShowWindow(int hWnd, int nCmdShow)
{
	(void)hWnd; (void)nCmdShow;
	return 0;
}

EXPORT BOOL UpdateWindow(int hWnd)
{
	(void)hWnd;
	return 0;
}

EXPORT BOOL SetForegroundWindow(int hWnd)
{
	(void)hWnd;
	return 0;
}

EXPORT void *GetDC(DWORD hWnd)
{
	(void)hWnd;
	return NULL;
}

EXPORT int ReleaseDC(int hWnd, void *hDC)
{
	(void)hWnd; (void)hDC;
	return 0;
}

EXPORT BOOL RegisterHotKey(int hWnd, int id, DWORD fsModifiers, DWORD vk)
{
	(void)hWnd; (void)id; (void)fsModifiers; (void)vk;
	return 0;
}

EXPORT BOOL UnregisterHotKey(int hWnd, int id)
{
	(void)hWnd; (void)id;
	return 0;
}
