/* Stand-in for user32.dll and winmm.dll under Mono (App.config maps them here).
   SendInput, GetCursorPos and SetCursorPos act on the X display through XTest;
   PlaySound stands for the sound device: it checks the file and reports it. */
#include <X11/Xlib.h>
#include <X11/extensions/XTest.h>
#include <pthread.h>
#include <stdio.h>
#include <unistd.h>

typedef struct { int dx, dy, mouseData, dwFlags, time; void *dwExtraInfo; } MOUSEINPUT;
typedef struct { int type; MOUSEINPUT mi; } INPUT;

static Display *dpy;
static pthread_mutex_t cerrojo = PTHREAD_MUTEX_INITIALIZER;

static Display *pantalla(void)
{
	if (!dpy)
		dpy = XOpenDisplay(NULL);
	return dpy;
}

int SendInput(int nInputs, INPUT *pInputs, int cbSize)
{
	/* button and press flag for each MOUSEEVENTF bit, from 0x2 to 0x40 */
	static const int boton[] = { 1, 1, 3, 3, 2, 2 }, pulsado[] = { 1, 0, 1, 0, 1, 0 };
	int i, b, hechos = 0;
	if (cbSize != sizeof(INPUT))	/* as Windows: a record of another size is refused */
		return 0;
	pthread_mutex_lock(&cerrojo);
	if (pantalla())
		for (i = 0; i < nInputs; i++, hechos++)
		{
			MOUSEINPUT *mi = &pInputs[i].mi;
			if (mi->dwFlags & 0x1)
				XTestFakeRelativeMotionEvent(dpy, mi->dx, mi->dy, CurrentTime);
			for (b = 0; b < 6; b++)
				if (mi->dwFlags & (0x2 << b))
					XTestFakeButtonEvent(dpy, boton[b], pulsado[b], CurrentTime);
			XFlush(dpy);
		}
	pthread_mutex_unlock(&cerrojo);
	return hechos;
}

int GetCursorPos(int *p)
{
	Window raiz, hijo;
	int wx, wy, ok = 0;
	unsigned int mascara;
	pthread_mutex_lock(&cerrojo);
	if (pantalla())
		ok = XQueryPointer(dpy, DefaultRootWindow(dpy), &raiz, &hijo, &p[0], &p[1], &wx, &wy, &mascara);
	pthread_mutex_unlock(&cerrojo);
	return ok;
}

int SetCursorPos(int x, int y)
{
	pthread_mutex_lock(&cerrojo);
	if (pantalla())
	{
		XWarpPointer(dpy, None, DefaultRootWindow(dpy), 0, 0, 0, 0, x, y);
		XFlush(dpy);
	}
	pthread_mutex_unlock(&cerrojo);
	return dpy != NULL;
}

int PlaySound(const char *pszSound, void *hmod, unsigned int fdwSound)
{
	int existe = pszSound && access(pszSound, R_OK) == 0;
	fprintf(stderr, "PlaySound: %s %s\n", pszSound ? pszSound : "(null)", existe ? "" : "(no existe)");
	return existe;
}
