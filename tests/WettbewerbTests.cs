using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using TALDENOWettbewerb;
using TALDENOWettbewerb.data;
using Xunit;

namespace Tests
{
    public class WettbewerbTests
    {
        private static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "wtb" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static string Inhalt(Wettbewerb w)
        {
            return string.Join("|", w.ID, w.Titel, w.KurzTitel, w.EDatum.ToString("o"), w.JDatum1.ToString("o"), w.JDatum2.ToString("o"),
                w.ADatum.ToString("o"), w.JAge, w.hasJugend, w.changedate.ToString("o"), w.JurorZ,
                string.Join(",", w.Themen.Select(t => t.ThemaID + "/" + t.Thema + "/" + t.Anzahl)),
                string.Join(",", w.Kategorien.Select(k => k.ID + "/" + k.Kategorie + "/" + k.Datei)),
                string.Join(",", w.WtbPraemien.Select(p => p.ID + "/" + p.Praemierung + "/" + p.Wert)),
                string.Join(",", w.WtbGruppen.Select(g => g.ID + "/" + g.Name + "/" + g.ThemaID + "/" + string.Join("+", g.KatIDs))));
        }

        [Fact]
        public void DefinitionWirdGeschriebenUndGelesen()
        {
            Wettbewerb wtb = new Wettbewerb();
            wtb.ID = "3A-F0";
            wtb.Titel = "Fotoschau <Süd> & Nord";
            wtb.KurzTitel = "FS26";
            wtb.EDatum = new DateTime(2026, 3, 1);
            wtb.JDatum1 = new DateTime(2026, 4, 11);
            wtb.JDatum2 = new DateTime(2026, 4, 12);
            wtb.ADatum = new DateTime(2026, 5, 30);
            wtb.JAge = 21;
            wtb.hasJugend = true;
            wtb.changedate = DateTime.Now;
            wtb.JurorZ = 5;
            wtb.Themen.Add(new WTBThema("A", "Eisenbahn", 3, new List<WTBKategorie>()));
            wtb.Themen.Add(new WTBThema("B", "Frei", 2, new List<WTBKategorie>()));
            wtb.Kategorien.Add(new WTBKategorie("1", "Papier S/W", false));
            wtb.Kategorien.Add(new WTBKategorie("3", "Datei", true));
            wtb.WtbPraemien.Add(new WTBPraemie(0, " - ", 0));
            wtb.WtbPraemien.Add(new WTBPraemie(1, "Annahme", 1));
            wtb.WtbPraemien.Add(new WTBPraemie(5, "Gold", 7));
            WTBGruppe g = new WTBGruppe();
            g.ID = "A1";
            g.Name = "Eisenbahn gemischt";
            g.ThemaID = "A";
            g.KatIDs.AddRange(new[] { "1", "3" });
            wtb.WtbGruppen.Add(g);

            string file = Path.Combine(TempDir(), "FS26.wtb");
            new WTBXml().writeDefinition(file, wtb);
            Assert.Equal(Inhalt(wtb), Inhalt(new WTBXml().readDefinition(file)));
        }

        [Fact]
        public void WebbildUndVorschauWerdenEingepasst()
        {
            string dir = TempDir();
            string quelle = Path.Combine(dir, "quelle.png");
            using (Bitmap b = new Bitmap(1000, 500))
            {
                b.Save(quelle);
            }
            string ziel = dir + "\\web\\img\\b.jpg";
            string thumb = dir + "\\web\\thumbs\\b.jpg";
            TALDENOBildFunctions.CopyWebPicture(quelle, ziel, thumb, true, 720, 600, 160, 140, 90L);
            using (Stream si = File.OpenRead(ziel))
            using (Stream st = File.OpenRead(thumb))
            using (Image i = Image.FromStream(si))
            using (Image t = Image.FromStream(st))
            {
                Assert.Equal(new Size(720, 360), i.Size);
                Assert.Equal(new Size(160, 80), t.Size);
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, i.RawFormat.Guid);
            }
        }
    }
}
