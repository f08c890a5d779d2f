/* Stand-in helper for the Windows file-name rules the native stand-ins below rely on (not a
 * Windows API itself): Windows paths use '\' and are not case-sensitive. win_path() turns the
 * separators into '/', and ci_path() finds the file on disk when only the case differs. */
#ifndef WINPATH_H
#define WINPATH_H

#include <dirent.h>
#include <limits.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

/* Copies src to dst (size n) with every '\' turned into '/'. */
static void win_path(char *dst, const char *src, size_t n)
{
	size_t i;

	for (i = 0; src && src[i] && i + 1 < n; i++)
		dst[i] = src[i] == '\\' ? '/' : src[i];
	dst[i] = 0;
}

/* Resolves path component by component: a component that does not exist as spelled is replaced
 * by the first directory entry equal to it ignoring case. Returns 0 when the whole path exists
 * (out then holds the name on disk), -1 otherwise (out holds path as far as it resolved, then the
 * rest unchanged). */
static int ci_path(const char *path, char *out, size_t n)
{
	char rest[PATH_MAX], *comp, *save = NULL;
	struct stat st;
	size_t len;

	snprintf(rest, sizeof rest, "%s", path);
	snprintf(out, n, "%s", path[0] == '/' ? "/" : "");
	for (comp = strtok_r(rest, "/", &save); comp; comp = strtok_r(NULL, "/", &save)) {
		len = strlen(out);
		snprintf(out + len, n - len, "%s%s", (len && out[len - 1] != '/') ? "/" : "", comp);
		if (lstat(out, &st) == 0)
			continue;
		{
			DIR *d;
			struct dirent *e;
			int found = 0;

			out[len] = 0;
			d = opendir(len ? out : ".");
			while (d && (e = readdir(d)) != NULL) {
				if (strcasecmp(e->d_name, comp) == 0) {
					snprintf(out + len, n - len, "%s%s", (len && out[len - 1] != '/') ? "/" : "", e->d_name);
					found = 1;
					break;
				}
			}
			if (d)
				closedir(d);
			if (!found) {
				snprintf(out + len, n - len, "%s%s", (len && out[len - 1] != '/') ? "/" : "", comp);
				while ((comp = strtok_r(NULL, "/", &save)) != NULL) {
					len = strlen(out);
					snprintf(out + len, n - len, "/%s", comp);
				}
				return -1;
			}
		}
	}
	if (out[0] == 0)
		snprintf(out, n, ".");
	return 0;
}

#endif
