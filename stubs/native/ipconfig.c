/* Stand-in for the maker's native ipConfigDLL.dll, called by 001 SetupForm.cs ("Optimize IP" and
 * "Restore IP" buttons, and the restore on exit): it switched the PC's network adapter to a fixed
 * address and back. Built as an ELF file named ipConfigDLL.dll. The PC's network settings are not
 * touched: the state lives in the file "ipconfig.state" in the working directory, holding
 * "original" (the PC's own settings are in force) or "static". No file means "original". */
#include <stdio.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))
#define STATE_FILE "ipconfig.state"

static int is_static(void)
{
	char buf[16] = "";
	FILE *f = fopen(STATE_FILE, "r");

	if (!f)
		return 0;
	if (!fgets(buf, sizeof buf, f))
		buf[0] = 0;
	fclose(f);
	return strncmp(buf, "static", 6) == 0;
}

static int save(const char *state)
{
	FILE *f = fopen(STATE_FILE, "w");
	int ok;

	if (!f)
		return 0;
	ok = fprintf(f, "%s\n", state) > 0;
	return (fclose(f) == 0) && ok;
}

/* Gets ready to switch to static: the original settings are recorded, unless the static ones are
 * already in force (they would overwrite the original). */
EXPORT int startupStatic(void)
{
	if (is_static())
		return 0;
	return save("original");
}

EXPORT int makeStatic(void)
{
	return save("static");
}

/* True only when static settings are in force, so there is something to restore. */
EXPORT int startupRestore(void)
{
	return is_static();
}

EXPORT int RestoreIPs(void)
{
	if (!is_static())
		return 0;
	return save("original");
}
