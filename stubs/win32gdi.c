/*
 * Stand-in for Windows: the user32 and gdi32 calls that Vision.CaptureWindow makes, for Mono on X11.
 * A window handle is an X window (under Mono's Windows Forms a control's Handle is one), zero is
 * the whole screen; a DC is the window it reads or, for a memory DC, the bitmap selected into it;
 * a bitmap is a libgdiplus GpBitmap, which is what Mono's Image.FromHbitmap copies.
 * Built by HoldemWinnerShared.csproj and mapped to user32.dll and gdi32.dll by
 * stubs/HoldemWinnerShared.dll.config.
 */
#include <stdint.h>
#include <stdlib.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

/* From libgdiplus, which ships no headers here. */
int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);
int GdipBitmapSetPixel(void *bitmap, int x, int y, uint32_t argb);
int GdipDisposeImage(void *image);
#define PixelFormat32bppARGB 0x26200A

typedef struct {
    Window window;
    void *selected;
} DC;

static Display *display;

void *GetDC(intptr_t hwnd)
{
    if (!display && !(display = XOpenDisplay(NULL)))
        return NULL;
    DC *dc = calloc(1, sizeof(DC));
    dc->window = hwnd ? (Window)hwnd : DefaultRootWindow(display);
    return dc;
}

intptr_t ReleaseDC(intptr_t hwnd, DC *dc)
{
    free(dc);
    return 1;
}

void *CreateCompatibleDC(DC *dc)
{
    return calloc(1, sizeof(DC));
}

intptr_t DeleteDC(DC *dc)
{
    free(dc);
    return 1;
}

void *CreateCompatibleBitmap(DC *dc, int width, int height)
{
    void *bitmap = NULL;
    GdipCreateBitmapFromScan0(width, height, 0, PixelFormat32bppARGB, NULL, &bitmap);
    return bitmap;
}

intptr_t DeleteObject(void *bitmap)
{
    return GdipDisposeImage(bitmap) == 0;
}

void *SelectObject(DC *dc, void *object)
{
    void *old = dc->selected;
    dc->selected = object;
    return old;
}

/* One colour channel of an X pixel, scaled to 0..255. */
static uint32_t Channel(unsigned long pixel, unsigned long mask)
{
    unsigned long value = pixel & mask;
    if (!mask)
        return 0;
    for (; !(mask & 1); mask >>= 1)
        value >>= 1;
    return value * 255 / mask;
}

/* Copies the source window's pixels at (xSrc, ySrc), as far as the window reaches, into the
 * bitmap selected in the destination DC; the rasterOp is taken as SRCCOPY. */
int BitBlt(DC *dest, int xDest, int yDest, int width, int height, DC *source, int xSrc, int ySrc, int rasterOp)
{
    XWindowAttributes attributes;
    if (!source || !dest->selected || !XGetWindowAttributes(display, source->window, &attributes)
        || attributes.map_state != IsViewable)
        return 0;
    if (width > attributes.width - xSrc)
        width = attributes.width - xSrc;
    if (height > attributes.height - ySrc)
        height = attributes.height - ySrc;
    if (width <= 0 || height <= 0)
        return 0;
    XImage *image = XGetImage(display, source->window, xSrc, ySrc, width, height, AllPlanes, ZPixmap);
    if (!image)
        return 0;
    for (int y = 0; y < height; y++)
        for (int x = 0; x < width; x++)
        {
            unsigned long pixel = XGetPixel(image, x, y);
            GdipBitmapSetPixel(dest->selected, xDest + x, yDest + y, 0xFF000000u
                | Channel(pixel, image->red_mask) << 16 | Channel(pixel, image->green_mask) << 8
                | Channel(pixel, image->blue_mask));
        }
    XDestroyImage(image);
    return 1;
}
