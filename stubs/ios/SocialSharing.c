/* Stand-in for the game's iOS share-sheet plugin (showSocialSharing, reached through
   DllImport("__Internal")): prints the sheet the device would show and keeps it for a test. */
#include <stdio.h>

typedef struct {
	const char *text;
	const char *url;
	const char *image;
	const char *subject;
} SocialSharingStruct;

static char lastSheet[4096];

void showSocialSharing(SocialSharingStruct *conf)
{
	snprintf(lastSheet, sizeof lastSheet, "[device] iOS share sheet: %s %s (subject: %s, image: %s)",
		conf->text, conf->url, conf->subject, conf->image);
	puts(lastSheet);
	fflush(stdout);
}

const char *lastShareSheet(void)
{
	return lastSheet;
}
