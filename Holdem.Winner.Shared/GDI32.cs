/*
 * Declares the gdi32 calls that Vision.CaptureWindow needs. It creates a compatible DC and bitmap,
 * selects the bitmap, copies pixels with BitBlt, then deletes both.
 */
using System;
using System.Runtime.InteropServices;

namespace Holdem.Winner.Shared
{
  public class GDI32
  {
    /// <summary>
    /// Raster operation that makes BitBlt copy the source pixels unchanged.
    /// </summary>
    public const int SRCCOPY = 0xCC0020;

    [DllImport("gdi32.dll")]
    public static extern IntPtr DeleteDC(IntPtr hDc);

    /// <summary>
    /// Frees a GDI object, such as the bitmap from CreateCompatibleBitmap, once no DC has it
    /// selected.
    /// </summary>
    [DllImport("gdi32.dll")]
    public static extern IntPtr DeleteObject(IntPtr hDc);

    [DllImport("gdi32.dll")]
    public static extern bool BitBlt(IntPtr hdcDest,     // handle to destination DC
      int xDest,                                      // x-coord of destination upper-left corner
      int yDest,                                      // y-coord of destination upper-left corner
      int wDest,                                      // width of destination rectangle
      int hDest,                                      // height of destination rectangle
      IntPtr hdcSource,                               // handle to source DC
      int xSrc,                                       // x-coordinate of source upper-left corner
      int ySrc,                                       // y-coordinate of source upper-left corner
      int RasterOp
      );

    /// <summary>
    /// Returns IntPtr.Zero when it fails, which CaptureWindow checks.
    /// </summary>
    [DllImport("gdi32.dll")]
    public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc,   // handle to DC
      int nWidth,                                   // width in pixels
      int nHeight                                   // height in scan lines
      );

    [DllImport("gdi32.dll")]
    public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

    /// <summary>
    /// Returns the previously selected object, which must be selected again before the DC is
    /// deleted.
    /// </summary>
    [DllImport("gdi32.dll")]
    public static extern IntPtr SelectObject(IntPtr hdc, IntPtr bmp);

  
  }
}
