/*
 * Holds wallpaper settings that are saved and loaded through XML serialization attributes: a solid
 * color or a picture, the chosen picture, user-added picture paths and a fit mode. resolvePictures
 * loads the built-in picture and each custom path into a shared bitmap cache, dropping paths that
 * fail to load. setPictures replaces the custom list and then rebuilds that cache. getBrush reads
 * the cache to build a brush sized to a given area and shifted up by a vertical offset, returning
 * a black brush when the picture is missing or any step throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VisualDocs.Configuration
{
  public class WallPaper
  {

    public enum Background
    {
      SOLIDCOLOR = 0,
      PICTURE = 1
    }
    public enum Fit
    {
      FILL,
      FIT,
      STRETCH,
      TILE,
      CENTER
    }

    [XmlIgnore]
    private static string s_PICTURE_BLUESKY = "Blue sky";
    [XmlIgnore]
    private static List<string> s_AllPredefinedPictures = new List<string>() { s_PICTURE_BLUESKY };
    [XmlIgnore]
    private Dictionary<string, Bitmap> m_picturesCache;

    /// <summary>
    /// Every field gets its default here, so the cache exists before XML deserialization fills the
    /// public fields.
    /// </summary>
    public WallPaper()
    {
      loadDefaults();
    }

    public void loadDefaults()
    {
      m_picturesCache = new Dictionary<string, Bitmap>();
      m_background = Background.PICTURE;
      m_solidColor = Color.FromArgb(43, 57, 85);
      m_selectedPicture = s_PICTURE_BLUESKY;
      m_customPictures = new List<string>();
      m_fit = Fit.STRETCH;
    }


    [XmlElement("Background")]
    public Background m_background;
    [XmlIgnore]
    public Color m_solidColor;
    [XmlElement("SelectedPicture")]
    public string m_selectedPicture;
    [XmlElement("CustomPictures")]
    public List<string> m_customPictures;
    [XmlElement("Fit")]
    public Fit m_fit;

    /// <summary>
    /// Carries m_solidColor into XML as an HTML color string under SolidColor, since the Color
    /// field itself is ignored.
    /// </summary>
    [XmlElement("SolidColor")]
    public string xml1
    {
        get { return ColorTranslator.ToHtml(m_solidColor); }
        set { m_solidColor = ColorTranslator.FromHtml(value); }
    }


    public Dictionary<string, Bitmap> resolvePictures()
    {
      // The cache is reused only when its size equals one built-in picture plus the current number
      // of custom paths.
      if (m_picturesCache.Count == s_AllPredefinedPictures.Count + m_customPictures.Count)
        return m_picturesCache;
      m_picturesCache.Clear();
      m_picturesCache.Add(s_PICTURE_BLUESKY, Resources.BlueSky);
      // Loops over a copy because the catch blocks remove failing paths from m_customPictures
      // during the loop.
      foreach (string path in new List<string>(m_customPictures))
      {
        try
        {
          // Copying into a new Bitmap leaves the cached image independent of the one
          // Image.FromFile returned, which is disposed to release the file.
          using (Image image = Image.FromFile(path))
            m_picturesCache.Add(path, new Bitmap(image));
        }
        catch (ArgumentException)
        {
          m_customPictures.RemoveAt(m_customPictures.LastIndexOf(path));
        }
        catch (OutOfMemoryException)
        {
          // path is not an image.
          m_customPictures.Remove(path);
        }
        catch (Exception)
        {
          m_customPictures.Remove(path);
        }
      }
      return m_picturesCache;
    }

    public void setPictures(List<string> allPictures)
    {
      m_customPictures.Clear();
      foreach (string path in allPictures)
      {
        // Built-in names and repeated paths are skipped, compared without regard to case.
        if (!s_AllPredefinedPictures.Contains(path, StringComparer.OrdinalIgnoreCase) &&
            !m_customPictures.Contains(path, StringComparer.OrdinalIgnoreCase))
        {
          m_customPictures.Add(path);
        }
      }
      // Clearing first keeps resolvePictures from taking the count shortcut, so every path is
      // reloaded.
      m_picturesCache.Clear();
      resolvePictures();
    }

    public Brush getBrush(int width, int height, int offsetY)
    {
      try
      {
        if (m_background == Background.PICTURE)
        {
          Bitmap bmp = null;
          // A selected picture that is unknown or failed to load yields a black brush.
          if (!resolvePictures().ContainsKey(m_selectedPicture))
            return new SolidBrush(Color.Black);
          m_picturesCache.TryGetValue(m_selectedPicture, out bmp);
          TextureBrush brush = new TextureBrush(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
          if (m_fit == Fit.FILL)
          {
            brush.WrapMode = WrapMode.Clamp;
            // FILL scales by the larger ratio so the image covers the area, then centers the
            // overflow; a 200x100 area with a 100x100 image gives r=2 and a shift of (0,-50).
            float r1 = (float)width / (float)bmp.Width;
            float r2 = (float)height / (float)bmp.Height;
            float r = Math.Max(r1, r2);
            brush.Transform = new Matrix(r, 0f, 0f, r, 0f, 0f);
            brush.TranslateTransform((float)(((float)width - (float)bmp.Width * r) / 2),
                                     (float)(((float)height - (float)bmp.Height * r) / 2), MatrixOrder.Append);
          }
          else if (m_fit == Fit.FIT)
          {
            brush.WrapMode = WrapMode.Clamp;
            // FIT uses the smaller ratio so the whole image shows; the same case gives r=1 and a
            // shift of (50,0).
            float r1 = (float)width / (float)bmp.Width;
            float r2 = (float)height / (float)bmp.Height;
            float r = Math.Min(r1, r2);
            brush.Transform = new Matrix(r, 0f, 0f, r, 0f, 0f);
            brush.TranslateTransform((float)(((float)width - (float)bmp.Width * r) / 2),
                                     (float)(((float)height - (float)bmp.Height * r) / 2), MatrixOrder.Append);
          }
          else if (m_fit == Fit.STRETCH)
          {
            brush.WrapMode = WrapMode.Clamp;
            brush.Transform = new Matrix((float)width / (float)bmp.Width, 0, 0, (float)height / (float)bmp.Height, 0, 0);
          }
          else if (m_fit == Fit.TILE)
          {
            brush.WrapMode = WrapMode.Tile;
          }
          else if (m_fit == Fit.CENTER)
          {
            brush.WrapMode = WrapMode.Clamp;
            // Integer division centers the unscaled image; an image larger than the area gets
            // negative offsets.
            brush.TranslateTransform((width - bmp.Width) / 2, (height - bmp.Height) / 2);
          }
          // Appended last, so the vertical scroll applies after any scaling or centering.
          brush.TranslateTransform(0, -offsetY, MatrixOrder.Append);
          return brush;
        }
        else
          return new SolidBrush(m_solidColor);
      }
      catch (Exception)
      {
        return new SolidBrush(Color.Black);
      }
    }
  }
}
