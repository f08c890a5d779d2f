/* Stand-in for the maker's native PegIconDLL.dll, called by 005 JalviNo/IC2/PegDriver.cs: the
 * converter that turns a .bmp/.jpg/.gif into a PEG image for the iRemote-TS screen. Built as an
 * ELF file named PegIconDLL.dll. The PEG format is not known here, so the conversion carries the
 * input image's bytes unchanged: ConvertIcon(1) (binary) writes them to the output file as they
 * are, which is what PegDriver.GetOutputFile reads back; ConvertIcon(0) (ASCII) writes them as a
 * C array "name[N] = {0x..,...,};", the form PegDriver's ParseIcon reads. */
#include <stdlib.h>
#include "winpath.h"

#define EXPORT __attribute__((visibility("default")))

static char in_path[PATH_MAX], out_path[PATH_MAX], icon_name[256];
static int image_type, palette;

EXPORT void InitializePeg(void)
{
	in_path[0] = out_path[0] = icon_name[0] = 0;
	image_type = palette = 0;
}

/* TypeImage 0 = bmp, 1 = jpg, 2 = gif; Palette 0 = splash screen, 1 = icon. */
EXPORT void PegIconInputs(const char *InPath, int TypeImage, int Palette)
{
	win_path(in_path, InPath, sizeof in_path);
	image_type = TypeImage;
	palette = Palette;
}

EXPORT void PegIconOutputs(const char *OutPath)
{
	win_path(out_path, OutPath, sizeof out_path);
}

EXPORT void SetPegIconName(const char *IconName)
{
	snprintf(icon_name, sizeof icon_name, "%s", IconName ? IconName : "");
}

/* Returns 1 when the output file was written, 0 when the input cannot be read or the output
 * cannot be written. */
EXPORT int ConvertIcon(int outFormat)
{
	char real[PATH_MAX];
	unsigned char *data = NULL;
	long size = 0, cap = 0, i;
	size_t n;
	FILE *in, *out;
	int ok;

	if (ci_path(in_path, real, sizeof real) != 0 || (in = fopen(real, "rb")) == NULL)
		return 0;
	do {
		if (size == cap) {
			cap = cap ? cap * 2 : 65536;
			data = realloc(data, cap);
		}
		n = fread(data + size, 1, cap - size, in);
		size += n;
	} while (n > 0);
	fclose(in);
	if ((out = fopen(out_path, "wb")) == NULL) {
		free(data);
		return 0;
	}
	if (outFormat == 1) {
		fwrite(data, 1, size, out);
	} else {
		fprintf(out, "/* %s: image type %d, palette %d */\nconst unsigned char %s[%ld] = {\n",
			icon_name, image_type, palette, icon_name[0] ? icon_name : "icon", size);
		for (i = 0; i < size; i++)
			fprintf(out, "0x%02X,%s", data[i], (i % 16 == 15) ? "\n" : "");
		fprintf(out, "\n};\n");
	}
	ok = ferror(out) == 0;
	ok = (fclose(out) == 0) && ok;
	free(data);
	return ok;
}
