/*
 * Stand-in for the Windows entries that ObdaTra.dll imports, for Mono on Linux, where they are
 * missing (ObdaTra.dll.config maps gdi32, user32 and uxtheme here).
 *
 * EnumFontFamiliesEx does the real work through fontconfig: for the face named in the LOGFONT
 * it calls back once per script the face covers, with the ENUMLOGFONTEX and NEWTEXTMETRICEX
 * data FontPicker's Report reads, laid out as Mono marshals those CharSet.Auto structures here
 * (UTF-8 strings in fixed byte buffers, one-byte chars). GetDC, ReleaseDC, SetWindowLong and
 * CloseThemeData stand for the Windows host and do nothing.
 */
#include <string.h>
#include <fontconfig/fontconfig.h>

#define LF_FACESIZE 32
#define LF_FULLFACESIZE 64
#define TRUETYPE_FONTTYPE 4
#define NTM_PS_OPENTYPE 0x00020000
#define NTM_TT_OPENTYPE 0x00040000

#pragma pack(push, 4)
typedef struct {
	int height, width, escapement, orientation, weight;
	unsigned char italic, underline, strikeOut, charSet, outPrecision, clipPrecision, quality, pitchAndFamily;
	char faceName[LF_FACESIZE];
} LOGFONT;

typedef struct {
	LOGFONT logFont;
	char fullName[LF_FULLFACESIZE];
	char style[LF_FACESIZE];
	char script[LF_FACESIZE];
} ENUMLOGFONTEX;

typedef struct {
	int height, ascent, descent, internalLeading, externalLeading, aveCharWidth, maxCharWidth, weight, overhang;
	int digitizedAspectX, digitizedAspectY;
	char firstChar, lastChar, defaultChar, breakChar;
	unsigned char italic, underlined, struckOut, pitchAndFamily, charSet;
	int flags, sizeEM, cellHeight, avgWidth;
} NEWTEXTMETRIC;
#pragma pack(pop)

typedef int (*FONTENUMPROC)(ENUMLOGFONTEX *, NEWTEXTMETRIC *, int, int);

/* Windows script names with their character sets and a language that stands for each. */
static const struct { const char *name; unsigned char charSet; const char *lang; } scripts[] = {
	{ "Western", 0, "en" }, { "Central European", 238, "pl" }, { "Cyrillic", 204, "ru" },
	{ "Greek", 161, "el" }, { "Turkish", 162, "tr" }, { "Baltic", 186, "lt" },
	{ "Vietnamese", 163, "vi" }, { "Hebrew", 177, "he" }, { "Arabic", 178, "ar" },
	{ "Thai", 222, "th" }, { "Japanese", 128, "ja" }, { "Chinese_GB2312", 134, "zh-cn" },
	{ "Hangul", 129, "ko" },
};

static void copy(char *to, const FcChar8 *from, size_t size)
{
	strncpy(to, from ? (const char *)from : "", size - 1);
	to[size - 1] = '\0';
}

int EnumFontFamiliesEx(void *hdc, LOGFONT *logFont, FONTENUMPROC proc, int lParam, int flags)
{
	int result = 1;
	FcPattern *pattern = FcPatternCreate();
	FcObjectSet *objects = FcObjectSetBuild(FC_FAMILY, FC_STYLE, FC_FULLNAME, FC_LANG, FC_CHARSET,
		FC_FONTFORMAT, FC_WEIGHT, FC_SLANT, FC_SPACING, NULL);
	if (logFont && logFont->faceName[0])
		FcPatternAddString(pattern, FC_FAMILY, (const FcChar8 *)logFont->faceName);
	FcFontSet *fonts = FcFontList(NULL, pattern, objects);
	for (int i = 0; fonts && i < fonts->nfont && result; i++) {
		FcPattern *font = fonts->fonts[i];
		FcChar8 *family = NULL, *style = NULL, *fullName = NULL, *format = NULL;
		FcLangSet *langs = NULL;
		FcCharSet *chars = NULL;
		int weight = FC_WEIGHT_REGULAR, slant = FC_SLANT_ROMAN, spacing = FC_PROPORTIONAL;
		FcPatternGetString(font, FC_FAMILY, 0, &family);
		FcPatternGetString(font, FC_STYLE, 0, &style);
		FcPatternGetString(font, FC_FULLNAME, 0, &fullName);
		FcPatternGetString(font, FC_FONTFORMAT, 0, &format);
		FcPatternGetLangSet(font, FC_LANG, 0, &langs);
		FcPatternGetCharSet(font, FC_CHARSET, 0, &chars);
		FcPatternGetInteger(font, FC_WEIGHT, 0, &weight);
		FcPatternGetInteger(font, FC_SLANT, 0, &slant);
		FcPatternGetInteger(font, FC_SPACING, 0, &spacing);

		ENUMLOGFONTEX elf;
		NEWTEXTMETRIC ntm;
		memset(&elf, 0, sizeof elf);
		memset(&ntm, 0, sizeof ntm);
		copy(elf.logFont.faceName, family, LF_FACESIZE);
		copy(elf.fullName, fullName ? fullName : family, LF_FULLFACESIZE);
		copy(elf.style, style, LF_FACESIZE);
		elf.logFont.weight = ntm.weight = FcWeightToOpenType(weight);
		elf.logFont.italic = ntm.italic = slant != FC_SLANT_ROMAN;
		elf.logFont.pitchAndFamily = ntm.pitchAndFamily = spacing == FC_MONO ? 1 : 2;
		ntm.firstChar = ' ';
		ntm.lastChar = (char)0xFF;
		ntm.defaultChar = '?';
		ntm.breakChar = ' ';
		/* OpenType: CFF outlines are PostScript flavoured, others TrueType flavoured. */
		if (format && strcmp((const char *)format, "CFF") == 0)
			ntm.flags = NTM_PS_OPENTYPE | NTM_TT_OPENTYPE;

		/* A face that covers no Latin letters is a symbol face. */
		int any = 0;
		int latin = chars && FcCharSetHasChar(chars, 'A') && FcCharSetHasChar(chars, 'z');
		for (size_t s = 0; s < sizeof scripts / sizeof scripts[0] && result && latin; s++) {
			if (!langs || FcLangSetHasLang(langs, (const FcChar8 *)scripts[s].lang) != FcLangEqual)
				continue;
			any = 1;
			copy(elf.script, (const FcChar8 *)scripts[s].name, LF_FACESIZE);
			elf.logFont.charSet = ntm.charSet = scripts[s].charSet;
			result = proc(&elf, &ntm, TRUETYPE_FONTTYPE, lParam);
		}
		if (!any && result) {
			copy(elf.script, (const FcChar8 *)(latin ? "Western" : "Symbol"), LF_FACESIZE);
			elf.logFont.charSet = ntm.charSet = latin ? 0 : 2;
			result = proc(&elf, &ntm, TRUETYPE_FONTTYPE, lParam);
		}
	}
	if (fonts)
		FcFontSetDestroy(fonts);
	FcObjectSetDestroy(objects);
	FcPatternDestroy(pattern);
	return result;
}

void *GetDC(void *hWnd) { return (void *)1; }
int ReleaseDC(void *hWnd, void *hDC) { return 1; }
int SetWindowLong(void *hWnd, int index, long value) { return 0; }
int CloseThemeData(void *theme) { return 0; }
