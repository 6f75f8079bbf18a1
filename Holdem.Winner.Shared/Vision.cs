/*
 * Copies a rectangle of a window into a Bitmap through GDI, and judges captured images by counting
 * near-white pixels, meaning those whose red, green and blue all exceed 240.
 */
using System;
using System.Drawing;


namespace Holdem.Winner.Shared
{
  /// <summary>
  /// Summary description for Vision.
  /// </summary>
  public class Vision
  {
    public Vision()
    {
    }

    private static bool HighByte(byte bt)
    {
      if (bt > 240)
        return true;
      return false;
    }

    /// <summary>
    /// True when fewer than 50 pixels are near-white. For example, 49 returns true and 50 returns
    /// false.
    /// </summary>
    public static bool IsBackground(Bitmap bmp)
    {
      int iHighCount = 0;
      for (int i = 0; i < bmp.Width; i++)
      {
        for (int j = 0; j < bmp.Height; j++)
        {
          Color color = bmp.GetPixel(i,j);
          if (HighByte(color.R) && HighByte(color.G) && HighByte(color.B))
          {
            iHighCount ++;
          }
        }
      }

      return (iHighCount < 50);
    }

    /// <summary>
    /// Walks b1's width and height, so b2 must be at least that large or GetPixel throws. A pixel
    /// counts toward iLowCount unless it is near-white in b2 and not in b1. The result is true at
    /// 606 or more such pixels, so in a 25 by 25 capture (625 pixels) at most 19 may be white only
    /// in b2.
    /// </summary>
    public static bool EqualBitmaps(Bitmap b1, Bitmap b2)
    {
      int iHighCount = 0;
      int iLowCount = 0;
      for (int i=0; i<b1.Width; i++)
      {
        for (int j=0; j<b1.Height; j++)
        {
          Color color1 = b1.GetPixel(i,j);
          Color color2 = b2.GetPixel(i,j);
          if (HighByte(color2.R) && HighByte(color2.G) && HighByte(color2.B))
          {
            if (HighByte(color1.R) && HighByte(color1.G) && HighByte(color1.B))
            {
              iLowCount ++;
            }
            else
            {
              iHighCount ++;
            }
          }
          else
          {
            iLowCount ++;
          }
        }
      }

	  return (iLowCount >= 606);
    }

    public static Bitmap CaptureWindow(IntPtr wndHWND, int x, int y, int width, int height)
    {
      IntPtr srcDeviceContext = Win32.GetDC(wndHWND);
      IntPtr destDeviceContext = GDI32.CreateCompatibleDC(srcDeviceContext);
      IntPtr h_bitmap = GDI32.CreateCompatibleBitmap(srcDeviceContext, width, height);
      // On failure, returns null after freeing both DCs, so callers must check for null.
      if (h_bitmap == IntPtr.Zero)
      {
          Win32.ReleaseDC(wndHWND, srcDeviceContext);
          GDI32.DeleteDC(destDeviceContext);
          return null;
      }

      IntPtr oldBmp = GDI32.SelectObject(destDeviceContext, h_bitmap);
      GDI32.BitBlt(destDeviceContext,
        0,
        0,
        width,
        height,
        srcDeviceContext,
        x,
        y,
        GDI32.SRCCOPY );

      // The previous bitmap is put back so h_bitmap is no longer selected before it is read and
      // deleted.
      GDI32.SelectObject(destDeviceContext, oldBmp);

      Bitmap result = Image.FromHbitmap(h_bitmap);

      Win32.ReleaseDC(wndHWND, srcDeviceContext);
      GDI32.DeleteDC(destDeviceContext);
      GDI32.DeleteObject(h_bitmap);

      return result;
    }

  }
}
