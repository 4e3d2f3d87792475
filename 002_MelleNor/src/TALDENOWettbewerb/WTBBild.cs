using System;
using System.Data;
using System.Drawing;
using System.IO;
using EvvaTor;

namespace TALDENOWettbewerb
{
    /// <summary>
    /// Ein Werk (Zeile der Tabelle BILDER) mit seinem Autor aus den Autorendaten
    /// </summary>
    public class WTBBild
    {
        private long id;
        private string bildnummer;
        private string titel;
        private string datei;
        private string fullDateiname;
        private int praemieID;
        private TALDENOAutor autor;
        private bool mitThumbnail;
        private int langeKante = 200;
        private Image thumbnail;

        /// <summary>
        /// Konstruktor aus der Zeile der Bilddaten; der Autor wird über AUT_ID in den Autorendaten gesucht.
        /// Mit mitThumbnail wird die Miniatur für die Anzeige aus der Bilddatei geladen.
        /// </summary>
        public WTBBild(DataRow row, Wettbewerb wtb, TALDENOData taldeno, bool mitThumbnail)
        {
            try
            {
                long wert;
                long.TryParse(row["BILD_ID"].ToString(), out id);
                bildnummer = row["BILD_NUMMER"].ToString();
                titel = row["BILD_TITEL"].ToString();
                datei = row["BILD_DATEI"].ToString();
                fullDateiname = wtb.Bildpfad + "\\" + datei;
                StartNr = long.TryParse(row["BILD_STARTNR"].ToString(), out wert) ? wert : -1;
                JuryID = long.TryParse(row["JURY_ID"].ToString(), out wert) ? wert : -1;
                int.TryParse(row["PRAEMIE_ID"].ToString(), out praemieID);
                long.TryParse(row["AUT_ID"].ToString(), out wert);
                autor = taldeno.getAutorByID(wert);
                this.mitThumbnail = mitThumbnail;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public long ID { get { return id; } }
        public long StartNr { get; set; }
        public long JuryID { get; set; }
        public string Bildnummer { get { return bildnummer; } }
        public string Titel { get { return titel; } }
        public string Datei { get { return datei; } }
        public string FullDateiname { get { return fullDateiname; } }

        /// <summary>
        /// Prämie des Werkes (BILDER.PRAEMIE_ID)
        /// </summary>
        public int PraemieID { get { return praemieID; } }

        public string Autorvorname { get { return autor.Vorname; } }
        public string Autorname { get { return autor.Name1; } }
        public string Bezirkname { get { return autor.BezirkName; } }
        public string TaldenoGruppenname { get { return autor.GruppenName; } }

        /// <summary>
        /// Länge der längeren Kante der Miniatur in Pixel
        /// </summary>
        public int LangeKante
        {
            get { return langeKante; }
            set { langeKante = value; thumbnail = null; }
        }

        /// <summary>
        /// Miniatur des Bildes, die längere Kante hat LangeKante Pixel;
        /// fehlt die Bilddatei, ist die Miniatur ein leeres Bild
        /// </summary>
        public Image Thumbnail
        {
            get
            {
                if (!mitThumbnail) return null;
                if (thumbnail == null)
                {
                    if (!File.Exists(fullDateiname))
                    {
                        thumbnail = new Bitmap(langeKante, langeKante);
                    }
                    else
                    {
                        using (FileStream fs = new FileStream(fullDateiname, FileMode.Open, FileAccess.Read))
                        using (Image bild = Image.FromStream(fs))
                        {
                            double faktor = (double)langeKante / Math.Max(bild.Width, bild.Height);
                            thumbnail = new Bitmap(bild, Math.Max(1, (int)Math.Round(bild.Width * faktor)), Math.Max(1, (int)Math.Round(bild.Height * faktor)));
                        }
                    }
                }
                return thumbnail;
            }
        }
    }
}
