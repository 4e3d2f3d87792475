using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using MelleNor.ausgaben;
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

        [Fact]
        public void ArbeitsmappeMitStatistikGruppenUndAutorenwertung()
        {
            using (WettbewerbFixture f = new WettbewerbFixture())
            {
                // Gruppe A Erwachsene (Werke 1-4) und Jugend (Werk 5), Gruppe B (Werke 6-8); Prämie = Werk-ID mod 6
                foreach (var gruppe in new[] { Tuple.Create("A", Wettbewerb.Autorgruppe.erwachsene), Tuple.Create("A", Wettbewerb.Autorgruppe.jugend),
                    Tuple.Create("B", Wettbewerb.Autorgruppe.erwachsene) })
                {
                    WTBJuryGroup g = new WTBJuryGroup(f.Wtb, f.Taldeno, gruppe.Item1);
                    g.AutorGruppe = gruppe.Item2;
                    g.save();
                    g.readBilder();
                    g.createStartliste();
                    g.addNewLoop(0, 0);
                    foreach (WTBWertung w in g.LastLoop.Werteliste.Values)
                    {
                        w.PraemieID = (int)(w.bildid % 6);
                        f.Wtb.Sqlite.executeCommand(w.saveSQL());
                    }
                }
                string datei = Path.Combine(f.Dir, "Statistik.xml");
                PunkteFilter filter = new PunkteFilter { landid = "", bezid = -1, grpid = -1, autid = -1 };
                // ein Fehler beim Export kommt als MessageBox "Programmfehler": schließen statt hängen
                bool fehler = false;
                using (Timer zu = new Timer { Interval = 1000 })
                {
                    zu.Tick += (s, e) =>
                    {
                        foreach (Form m in Application.OpenForms.Cast<Form>().Where(m => m.Text == "Programmfehler").ToList())
                        {
                            fehler = true;
                            m.Close();
                        }
                    };
                    zu.Start();
                    new XMLWorkbook(new WTBStatistik(f.Wtb), filter, datei);
                }
                Assert.False(fehler, "Fehlermeldung beim Export");

                XmlDocument doc = new XmlDocument();
                doc.Load(datei);
                XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
                Func<string, string[][]> zeilen = name => doc.SelectNodes("/ss:Workbook/ss:Worksheet[@ss:Name='" + name + "']/ss:Table/ss:Row", ns)
                    .Cast<XmlNode>().Select(r => r.SelectNodes("ss:Cell/ss:Data", ns).Cast<XmlNode>().Select(d => d.InnerText).ToArray()).ToArray();

                Assert.Equal(new[] { "Statistik", "Gruppenwertung", "Autorenwertung" },
                    doc.SelectNodes("/ss:Workbook/ss:Worksheet/@ss:Name", ns).Cast<XmlNode>().Select(a => a.Value));
                string[][] statistik = zeilen("Statistik");
                Assert.Equal("Testwettbewerb", statistik[0][0]);
                Assert.Contains(new[] { "A", "4", "1", "5" }, statistik);
                Assert.Contains(new[] { "Summe", "7", "1", "8" }, statistik);
                Assert.Contains(new[] { "Autoren:", "4" }, statistik);
                // Gruppe 1: Autoren 1 (1+4+1) und 2 (2+2); Gruppe 2: Autor 3 (3+0), der Jugendliche (5) zählt nicht
                Assert.Equal(new[] { new[] { "Bezirk 1", "Gruppe 1", "10" }, new[] { "Bezirk 2", "Gruppe 2", "3" } }, zeilen("Gruppenwertung").Skip(2));
                Assert.Equal(new[] { "Name1 6", "Name4 5", "Name2 4", "Name3 3" }, zeilen("Autorenwertung").Skip(2).Select(z => z[3] + " " + z[5]));
            }
        }
    }
}
