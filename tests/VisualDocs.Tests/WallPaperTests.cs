/*
 * Checks WallPaper.getBrush by painting the brush over a white bitmap and sampling pixels. It
 * covers a solid colour and a 20×10 picture, red on its left half and blue on its right, under
 * each fit mode. A picture that cannot be loaded must be dropped from the custom pictures and
 * paint black.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using VisualDocs.Configuration;
using Xunit;

namespace VisualDocs.Tests
{
  /// <summary>The wallpaper brush: solid colour, or a picture fitted in each way.</summary>
  public class WallPaperTests
  {
    /// <summary>
    /// Fills a white width×height bitmap with the brush and returns the colours at the given
    /// points. Round-tripping through ToArgb yields plain ARGB colours, which compare equal to the
    /// FromArgb values the tests expect.
    /// </summary>
    private static Color[] paint(WallPaper wallPaper, int width, int height, params Point[] points)
    {
      using (Bitmap target = new Bitmap(width, height))
      {
        using (Graphics g = Graphics.FromImage(target))
        {
          g.Clear(Color.White);
          g.FillRectangle(wallPaper.getBrush(width, height, 0), 0, 0, width, height);
        }
        return Array.ConvertAll(points, p => Color.FromArgb(target.GetPixel(p.X, p.Y).ToArgb()));
      }
    }

    [Fact]
    public void picturesAreFilledFittedStretchedTiledAndCentred()
    {
      string picture = Path.Combine(Path.GetTempPath(), "visualdocs-" + Guid.NewGuid().ToString("N") + ".png");
      using (Bitmap leftRedRightBlue = new Bitmap(20, 10))
      {
        using (Graphics g = Graphics.FromImage(leftRedRightBlue))
        {
          g.FillRectangle(Brushes.Red, 0, 0, 10, 10);
          g.FillRectangle(Brushes.Blue, 10, 0, 10, 10);
        }
        leftRedRightBlue.Save(picture);
      }
      try
      {
        WallPaper wallPaper = new WallPaper();
        wallPaper.setPictures(new List<string> { picture });
        wallPaper.m_selectedPicture = picture;
        Color red = Color.FromArgb(255, 255, 0, 0), blue = Color.FromArgb(255, 0, 0, 255), white = Color.FromArgb(255, 255, 255, 255);

        wallPaper.m_fit = WallPaper.Fit.STRETCH;
        // STRETCH on 80×80 keeps red on the left side and blue on the right.
        Assert.Equal(new[] { red, blue }, paint(wallPaper, 80, 80, new Point(5, 75), new Point(75, 5)));
        wallPaper.m_fit = WallPaper.Fit.TILE;
        // TILE repeats the 20-pixel picture across 40 pixels, so red and blue alternate every 10
        // pixels.
        Assert.Equal(new[] { red, blue, red, blue }, paint(wallPaper, 40, 10, new Point(5, 5), new Point(15, 5), new Point(25, 5), new Point(35, 5)));
        wallPaper.m_fit = WallPaper.Fit.CENTER;
        // CENTER places the picture at x 10 to 30 in a 40-wide area, leaving white at both ends.
        Assert.Equal(new[] { white, red, blue, white }, paint(wallPaper, 40, 10, new Point(5, 5), new Point(15, 5), new Point(25, 5), new Point(35, 5)));
        wallPaper.m_fit = WallPaper.Fit.FIT;
        // FIT scales 20×10 to 40×20, centred between y 10 and 30, so y 5 at the top stays white.
        Assert.Equal(new[] { white, red, blue }, paint(wallPaper, 40, 40, new Point(20, 5), new Point(5, 20), new Point(35, 20)));
        wallPaper.m_fit = WallPaper.Fit.FILL;
        // FILL covers the whole square by cropping the sides, and the two opposite corners still
        // show red and blue.
        Assert.Equal(new[] { red, blue }, paint(wallPaper, 40, 40, new Point(5, 5), new Point(35, 35)));

        // With a solid-colour background the picture is ignored.
        wallPaper.m_background = WallPaper.Background.SOLIDCOLOR;
        wallPaper.m_solidColor = Color.FromArgb(255, 1, 2, 3);
        Assert.Equal(new[] { wallPaper.m_solidColor }, paint(wallPaper, 4, 4, new Point(1, 1)));
      }
      finally
      {
        // Removes the temporary picture even when an assertion fails.
        File.Delete(picture);
      }
    }

    [Fact]
    public void anUnloadablePictureIsDroppedAndPaintsBlack()
    {
      WallPaper wallPaper = new WallPaper();
      string missing = Path.Combine(Path.GetTempPath(), "missing-" + Guid.NewGuid().ToString("N") + ".png");
      // setPictures drops a file it cannot load.
      wallPaper.setPictures(new List<string> { missing });
      wallPaper.m_selectedPicture = missing;
      Assert.Empty(wallPaper.m_customPictures);
      // With no loadable picture, the selected one paints black.
      Assert.Equal(new[] { Color.FromArgb(255, 0, 0, 0) }, paint(wallPaper, 4, 4, new Point(1, 1)));
    }
  }
}
