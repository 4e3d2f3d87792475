using System;
using System.Collections.Generic;
using MelleNor.data;
using MelleNor.forms;
using TALDENOWettbewerb;
using Xunit;

namespace Tests
{
    public class ScreenTests
    {
        [Fact]
        public void GruppenPanelZeigtGruppeUndBehaeltGueltigeAuswahl()
        {
            WTBGruppe g = new WTBGruppe();
            g.ID = "A1";
            g.Name = "Eisenbahn Farbe";
            g.ThemaID = "A";
            g.KatIDs = new List<string> { "1", "3" };
            WTBGruppenPanel p = new WTBGruppenPanel(new List<string> { "1", "2", "3" }, new List<string> { "A", "B" }, g);
            Assert.Equal("A1", p.GruppenID);
            Assert.Equal("Eisenbahn Farbe", p.Gruppenname);
            Assert.Equal("A", p.ThemaID);
            Assert.Equal(new List<string> { "1", "3" }, p.SelectedKatIDs);

            // Thema und Kategorie 3 bleiben, die gelöschte Kategorie 1 fällt weg, neue sind nicht gewählt
            p.updateThemenCombo(new List<string> { "A", "C" });
            p.updateKats(new List<string> { "2", "3", "" });
            Assert.Equal("A", p.ThemaID);
            Assert.Equal(new List<string> { "3" }, p.SelectedKatIDs);
            p.updateThemenCombo(new List<string> { "B" });
            Assert.Equal("", p.ThemaID);
        }

        [Fact]
        public void EingabegeraetLiestNurGueltigeZeilen()
        {
            // so liefert ReadLine (NewLine = LF) die Zeilen der Pads
            WTBEingabeEvent e = JurySerialGeraet.auswerten("2,7\r");
            Assert.Equal(1, e.PlatzIndex);
            Assert.Equal(7, e.Wert);
            Assert.Equal(10, JurySerialGeraet.auswerten("1,10").Wert);
            foreach (string zeile in new string[] { "Muell", "", "3,11", "3,0", "0,5", "4;2", "1,2,3" })
            {
                Assert.Null(JurySerialGeraet.auswerten(zeile));
            }
        }

        [Fact]
        public void BilderUndFormressourcenSindEingebettet()
        {
            // Symbol der Bildanzeige (JuryBildanzeige.resx) und die Bilder aus Properties/Resources.resx
            using (JuryBildanzeige anzeige = new JuryBildanzeige())
            {
                Assert.NotNull(anzeige.Icon);
            }
            Type res = typeof(JuryBildanzeige).Assembly.GetType("MelleNor.Properties.Resources");
            foreach (System.Reflection.PropertyInfo bild in res.GetProperties(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic))
            {
                if (bild.PropertyType == typeof(System.Drawing.Bitmap))
                {
                    Assert.NotNull(bild.GetValue(null));
                }
            }
        }
    }
}
