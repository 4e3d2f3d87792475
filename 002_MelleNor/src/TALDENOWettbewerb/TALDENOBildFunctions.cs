using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace TALDENOWettbewerb
{
    /// <summary>
    /// Bildfunktionen der Ausgaben (Web-Präsentation)
    /// </summary>
    public class TALDENOBildFunctions
    {
        /// <summary>
        /// schreibt das Bild quelle als JPEG in die Größe breite x hoehe eingepasst nach ziel und als Vorschaubild
        /// in thumbBreite x thumbHoehe nach thumbZiel; vorhandene Zieldateien werden nur bei ueberschreiben neu geschrieben
        /// </summary>
        public static void CopyWebPicture(string quelle, string ziel, string thumbZiel, bool ueberschreiben, int breite, int hoehe, int thumbBreite, int thumbHoehe, long qualitaet)
        {
            try
            {
                // The source stream stays open while the image is in use, because GDI+ requires
                // the stream passed to Image.FromStream to stay open for the lifetime of the
                // image.
                using (FileStream fs = new FileStream(quelle, FileMode.Open, FileAccess.Read))
                using (Image bild = Image.FromStream(fs))
                {
                    // Each target is checked on its own, so a missing thumbnail is still written
                    // when the large picture already exists, and the other way round.
                    if (ueberschreiben || !File.Exists(ziel))
                    {
                        speichern(bild, ziel, breite, hoehe, qualitaet);
                    }
                    if (ueberschreiben || !File.Exists(thumbZiel))
                    {
                        speichern(bild, thumbZiel, thumbBreite, thumbHoehe, qualitaet);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// speichert das Bild mit erhaltenem Seitenverhältnis in breite x hoehe eingepasst als JPEG
        /// </summary>
        private static void speichern(Image bild, string ziel, int breite, int hoehe, long qualitaet)
        {
            // The smaller ratio makes the picture fit both limits and keeps its aspect ratio. For
            // example, 4000x3000 into 800x600 gives 0.2 and 800x600, while 3000x4000 gives
            // min(0.267, 0.15) = 0.15 and 450x600. Pictures smaller than the box are enlarged.
            double faktor = Math.Min((double)breite / bild.Width, (double)hoehe / bild.Height);
            // mindestens ein Pixel, auch bei sehr schmalen oder flachen Bildern
            int w = Math.Max(1, (int)Math.Round(bild.Width * faktor));
            int h = Math.Max(1, (int)Math.Round(bild.Height * faktor));

            Directory.CreateDirectory(Path.GetDirectoryName(ziel));
            using (Bitmap neu = new Bitmap(w, h))
            {
                using (Graphics g = Graphics.FromImage(neu))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(bild, 0, 0, w, h);
                }
                ImageCodecInfo jpeg = Array.Find(ImageCodecInfo.GetImageEncoders(), delegate(ImageCodecInfo c) { return c.FormatID == ImageFormat.Jpeg.Guid; });
                EncoderParameters para = new EncoderParameters(1);
                para.Param[0] = new EncoderParameter(Encoder.Quality, qualitaet);
                // FileMode.Create truncates an existing file, so a shorter JPEG leaves no old
                // bytes behind.
                using (FileStream fs = new FileStream(ziel, FileMode.Create, FileAccess.Write))
                {
                    neu.Save(fs, jpeg, para);
                }
            }
        }
    }
}
