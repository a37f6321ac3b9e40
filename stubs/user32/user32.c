/*
 * Stand-in for Windows' user32.dll SendMessage, as 002_WizardForm's RichTextPrintDocument calls it
 * (rich-edit messages EM_FORMATRANGE / EM_DISPLAYBAND). Mono has no rich-edit renderer, so nothing is
 * drawn; EM_FORMATRANGE answers that the whole requested range fits, so pagination ends.
 * Mono loads it through the <dllmap> in 002_WizardForm/App.config.
 */
#include <stdint.h>

#define EM_FORMATRANGE (0x400 + 57)

struct rect { int32_t left, top, right, bottom; };
struct charrange { int32_t cpMin, cpMax; };
struct formatrange { void *hdc; void *hdcTarget; struct rect rc; struct rect rcPage; struct charrange chrg; };

int SendMessage(void *hWnd, int msg, intptr_t wParam, void *lParam)
{
	if (msg == EM_FORMATRANGE && lParam != 0)
		return ((struct formatrange *)lParam)->chrg.cpMax;
	return 0;
}
