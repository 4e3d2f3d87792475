/*
 * Tests the competition: a definition round trip through WTBXml, and, on a WettbewerbFixture, the
 * point statistics, the CSV and RTF lists and the web presentation. Jurieren gives every work
 * fixed juror values and a prize from the Wert and Praemie tables, so the expected points, orders
 * and lines follow from those tables and the fixture data. Export classes are built with Teil,
 * which skips their constructors and uses an error handler that throws, and their private steps
 * are called by name through Rufe.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using MelleNor.ausgaben;
using MelleNor.data;
using TALDENOWettbewerb;
using TALDENOWettbewerb.data;
using Xunit;

namespace Tests
{
    public class WettbewerbTests
    {
        /// <summary>
        /// Joins every field, dates in round-trip "o" format and lists in their order, into one
        /// string, so one equality check covers order and the exact ticks of changedate.
        /// </summary>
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
            // The angle brackets and ampersand must survive XML escaping.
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
            // Prize ID 5 with value 7 shows that ID and value are kept apart.
            wtb.WtbPraemien.Add(new WTBPraemie(5, "Gold", 7));
            WTBGruppe g = new WTBGruppe();
            g.ID = "A1";
            g.Name = "Eisenbahn gemischt";
            g.ThemaID = "A";
            g.KatIDs.AddRange(new[] { "1", "3" });
            wtb.WtbGruppen.Add(g);

            string file = Path.Combine(WettbewerbFixture.NeuerOrdner(), "FS26.wtb");
            new WTBXml().writeDefinition(file, wtb);
            Assert.Equal(Inhalt(wtb), Inhalt(new WTBXml().readDefinition(file)));
        }

        // Wertung (Wert je Juror v, v+1, v-1) und Prämie der Werke 1-8
        static readonly int[] Wert = { 0, 9, 8, 5, 3, 7, 6, 5, 2 };
        /// <summary>
        /// Both tables are indexed by bildid, with index 0 unused; work 1 gets juror values 9, 10,
        /// 8 (sum 27) and prize 4, Silber.
        /// </summary>
        static readonly int[] Praemie = { 0, 4, 3, 5, 0, 3, 2, 1, 0 };

        // jurierter Testwettbewerb: Jurygruppen A Erwachsene, A Jugend, B Erwachsene mit je einem Durchgang
        static void Jurieren(WettbewerbFixture f)
        {
            // The fixture has no youth work in group B, so only three jury groups are juried.
            foreach (var ga in new[] { Tuple.Create("A", Wettbewerb.Autorgruppe.erwachsene), Tuple.Create("A", Wettbewerb.Autorgruppe.jugend),
                Tuple.Create("B", Wettbewerb.Autorgruppe.erwachsene) })
            {
                WTBJuryGroup g = new WTBJuryGroup(f.Wtb, f.Taldeno, ga.Item1);
                g.AutorGruppe = ga.Item2;
                // The start list must exist before the loop is added; LastLoop.Werteliste then
                // holds the Wertungen filled below.
                g.createStartliste();
                g.addNewLoop(0, 1);
                foreach (WTBWertung w in g.LastLoop.Werteliste.Values)
                {
                    int v = Wert[w.bildid];
                    w.setWert(v, 0);
                    w.setWert(v + 1, 1);
                    w.setWert(v - 1, 2);
                    w.PraemieID = Praemie[w.bildid];
                    // Saving each Wertung to the database lets WTBStatistik and the exports read
                    // it later.
                    f.Wtb.Sqlite.executeCommand(w.saveSQL());
                }
            }
        }

        const BindingFlags Privat = BindingFlags.NonPublic | BindingFlags.Instance;

        // Ausgabe ohne ihren Konstruktor (Ordnerdialog, MessageBox bei Fehlern): Felder gesetzt, ERR wirft die Fehler
        static T Teil<T>(params object[] felder)
        {
            // GetUninitializedObject runs no constructor, so every field not set here stays null
            // or zero.
            object o = FormatterServices.GetUninitializedObject(typeof(T));
            // The replacement ERR turns each reported error into an exception with the original
            // one as the inner exception.
            typeof(T).GetField("ERR", Privat).SetValue(o, new WriteToWTBErrolog((m, e, s) => { throw new Exception(m, e); }));
            for (int i = 0; i < felder.Length; i += 2)
            {
                typeof(T).GetField((string)felder[i], Privat).SetValue(o, felder[i + 1]);
            }
            return (T)o;
        }

        static void Rufe(object o, string methode, params object[] args)
        {
            // Reflection wraps exceptions of the invoked method in TargetInvocationException,
            // which Assert.ThrowsAny still accepts.
            o.GetType().GetMethod(methode, Privat).Invoke(o, args);
        }

        static string Punkte<T>(IEnumerable<T> liste, Func<T, object> schluessel) where T : MelleNor.data.statistik.JuryPunkte
        {
            // Lists each entry as key:points, in the order the statistic returned them.
            return string.Join(",", liste.Select(p => schluessel(p) + ":" + p.Punkte));
        }

        [Fact]
        public void J11_AutorenUndGruppenpunkteMitKappungUndFilter()
        {
            using (WettbewerbFixture f = new WettbewerbFixture())
            {
                Jurieren(f);
                // getAlleAutorenPunkte orders by points descending, with tied authors 2 and 4 in
                // ID order; getAutorenPunkte orders by author ID; author 5 has no works and
                // appears in neither.
                WTBStatistik data = new WTBStatistik(f.Wtb);
                // Autor 1: Silber 4 + Annahme 1, Autor 2: Bronze 3, Autor 3: Gold 5 + Urkunde 2, Autor 4 (Jugend): Bronze 3
                Assert.Equal("3:7,1:5,2:3,4:3", Punkte(data.getAlleAutorenPunkte(), p => p.AutorID));

                // An empty landid and -1 for every id select all authors.
                PunkteFilter filter = new PunkteFilter { landid = "", bezid = -1, grpid = -1, autid = -1 };
                Assert.Equal("1:5,2:3,3:7,4:3", Punkte(data.getAutorenPunkte(filter), p => p.AutorID));
                // Gruppe 2 ohne den jugendlichen Autor 4
                Assert.Equal("Gruppe 1:8,Gruppe 2:7", Punkte(data.getGruppenPunkte(filter), p => p.Gruppe));
                // With clipping, only the clippvalue best authors of a group count: group 1 keeps
                // author 1 with 5 and drops author 2, so group 2 with 7 moves ahead.
                filter.clipping = true;
                filter.clippvalue = 1;
                List<MelleNor.data.statistik.JuryGruppenPunkte> gekappt = data.getGruppenPunkte(filter);
                Assert.Equal("Gruppe 2:7,Gruppe 1:5", Punkte(gekappt, p => p.Gruppe));
                Assert.Equal(new long[] { 1 }, gekappt[1].Autorenpunkte.Select(a => a.AutorID));

                filter.landid = "NRW";
                filter.bezid = 2;
                // Bezirk 2 holds only group 2; the author list still includes the youth author 4.
                Assert.Equal("Gruppe 2:7", Punkte(data.getGruppenPunkte(filter), p => p.Gruppe));
                Assert.Equal("3:7,4:3", Punkte(data.getAutorenPunkte(filter), p => p.AutorID));
                filter.bezid = 1;
                filter.grpid = 1;
                filter.autid = 2;
                Assert.Equal("2:3", Punkte(data.getAutorenPunkte(filter), p => p.AutorID));

                // Land ohne jurierte Werke: Autor 6 (RP) nur mit einem Werk der Gruppe C, die die Ausschreibung nicht hat
                string db = Path.Combine(f.Dir, "autoren.db");
                f.Taldeno.saveLand(new EvvaTor.TALDENOLand(WettbewerbFixture.Zeile(db, "LAENDER", "LND_ID", "RP", "LND_NAME", "Rheinland-Pfalz")));
                f.Taldeno.saveBezirk(new EvvaTor.TALDENOBezirk(WettbewerbFixture.Zeile(db, "BEZIRKE", "BEZ_ID", 4, "BEZ_LND_ID", "RP", "BEZ_NR", 4, "BEZ_NAME", "Bezirk 4")));
                f.Taldeno.saveGruppe(new EvvaTor.TALDENOGruppe(WettbewerbFixture.Zeile(db, "GRUPPEN", "GRP_ID", 4, "GRP_BEZ_ID", 4, "GRP_NR", 1, "GRP_NAME", "Gruppe 4")));
                f.Taldeno.saveAutor(new EvvaTor.TALDENOAutor(WettbewerbFixture.Zeile(db, "AUTOREN_VIEW", "AUT_ID", 6, "AUT_GRP_ID", 4, "AUT_NR", 6, "AUT_NAME1", "Name6")));
                f.AddWerk(9, 6, "C", false, false);
                // The competition is reopened and a new WTBStatistik is built so the added records
                // are read.
                f.Wtb.oeffnen(f.Ordner, f.Taldeno);
                data = new WTBStatistik(f.Wtb);
                filter = new PunkteFilter { landid = "", bezid = -1, grpid = -1, autid = -1 };
                // Group 4 appears with 0 points because work 9 is in group C, and author 6 stays
                // out of the author list.
                Assert.Equal("Gruppe 1:8,Gruppe 2:7,Gruppe 4:0", Punkte(data.getGruppenPunkte(filter), p => p.Gruppe));
                Assert.Equal("1:5,2:3,3:7,4:3", Punkte(data.getAutorenPunkte(filter), p => p.AutorID));
                Assert.Contains("Bezirk 4", new MelleNor.forms.sub.StatistikRTF(data).Text);
            }
        }

        [Fact]
        public void J11_ListenDesCSVExports()
        {
            using (WettbewerbFixture f = new WettbewerbFixture())
            {
                // ein Titel mit Semikolon bleibt in den Listen ein Feld
                f.Wtb.Sqlite.executeCommand("update BILDER set BILD_TITEL='Titel; 1' where BILD_ID=1");
                Jurieren(f);
                // Jurygruppe B Jugend (Werk 9) noch ohne Startnummern und Durchgang
                f.AddWerk(9, 4, "B", true, true);
                new WTBJuryGroup(f.Wtb, f.Taldeno, "B") { AutorGruppe = Wettbewerb.Autorgruppe.jugend }.save();
                // WTBCSVExport nach seinem Ordnerdialog: Teile in den Exportordner des gewählten Verzeichnisses
                string ziel = TALDENODateiFunction.createExportFolder(f.Wtb.Pfad, "Export", "Listen");
                WTBCSVExport export = Teil<WTBCSVExport>("data", new WTBStatistik(f.Wtb), "destdir", ziel);
                Rufe(export, "exportAnnahmeListe");
                // exportAlleWerke runs inside MainWindowTests.MitDialogen, and the collection that
                // call returns must be empty.
                Assert.Empty(MainWindowTests.MitDialogen(() => Rufe(export, "exportAlleWerke")));
                Rufe(export, "exportPunkte", new PunkteFilter { landid = "", bezid = -1, grpid = -1, autid = -1, clipping = true, clippvalue = 1 });
                Rufe(export, "exportStatistik");

                // Reads one list in code page 1252, split into lines.
                Func<string, string[]> zeilen = n => File.ReadAllLines(ziel + "\\" + n, Encoding.GetEncoding(1252));
                // Ordinal sorting keeps the expected order independent of culture; there is one
                // AlleWerke file per jury group, including B-J, whose group was only saved.
                Assert.Equal(new[] { "A-AlleWerke.csv", "A-J-AlleWerke.csv", "Annahmen.csv", "AutorenPunktenErw.csv", "AutorenPunktenJgd.csv",
                    "B-AlleWerke.csv", "B-J-AlleWerke.csv", "GruppenPunkte.csv", "Statistik.rtf" }, Directory.GetFiles(ziel).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
                // alle Werke je Jurygruppe mit den Werten der Juroren
                Assert.Equal(new[] { 5, 2, 4 }, new[] { "A", "A-J", "B" }.Select(g => zeilen(g + "-AlleWerke.csv").Length));
                // Work 1: district, group, "Name, Vorname", number, the title quoted because of
                // its semicolon, juror values 9;10;8, sum 27, prize ID 4 and prize name.
                Assert.Equal("01 Bezirk 1;01 Gruppe 1;Name1, Vorname1;A-1;\"Titel; 1\";9;10;8;27;4;Silber;W1.jpg", zeilen("A-AlleWerke.csv")[1]);
                // Work 9 has no Wertung, so its juror, sum and prize-name cells stay empty and its
                // prize ID is 0.
                Assert.Equal("02 Bezirk 2;01 Gruppe 2;Name4, Vorname4;A-9;Titel 9;;;;;0;;W9.jpg", zeilen("B-J-AlleWerke.csv")[1]);
                // Annahmen: Jugendkennung und Bildnummer, je Wettbewerbsgruppe beste Werke zuerst
                Assert.Equal("A-3,A-1,A-2,JA-5,A-6,A-7", string.Join(",", zeilen("Annahmen.csv").Skip(1).Select(z => z.Split(';')[1] + z.Split(';')[2])));
                // The author key matches NRW, BEZ_NR 01, GRP_NR 01 and AUT_NR 001 from the
                // fixture; author 3 gives NRW0201003 the same way.
                Assert.StartsWith("A Gruppe A;;A-1;\"Titel; 1\";NRW0101001;", zeilen("Annahmen.csv")[2]);
                Assert.Equal(new[] { "NRW0201003;Bezirk 2;Gruppe 2;Name3;Vorname3;7", "NRW0101001;Bezirk 1;Gruppe 1;Name1;Vorname1;5",
                    "NRW0101002;Bezirk 1;Gruppe 1;Name2;Vorname2;3" }, zeilen("AutorenPunktenErw.csv").Skip(1));
                Assert.Equal("NRW0201004;Bezirk 2;Gruppe 2;Name4;Vorname4;3", zeilen("AutorenPunktenJgd.csv").Last());
                string[] gruppen = zeilen("GruppenPunkte.csv");
                Assert.Equal("Beste Gruppen, ermittelt aus den Punkten der 1 besten Autoren", gruppen[0]);
                // The last two lines hold the clipped group points, 7 for group 2 and 5 for group
                // 1.
                Assert.Equal(new[] { "01;Bezirk 2;Gruppe 2;7", "01;Bezirk 1;Gruppe 1;5" }, gruppen.Skip(gruppen.Length - 2));
                string rtf = File.ReadAllText(ziel + "\\Statistik.rtf");
                Assert.StartsWith("{\\rtf", rtf);
                Assert.Contains(" A           4        1         5", rtf);
                // Bezirk 2 counts authors 3 and 4 from its single group.
                Assert.Contains(" 02 Bezirk 2                            2 Autoren aus 1 Gruppe", rtf);
            }
        }

        [Fact]
        public void J12_WebPraesentationDerPraemiertenWerke()
        {
            using (WettbewerbFixture f = new WettbewerbFixture())
            {
                Jurieren(f);
                // Werke 1 und 2 gleich bewertet (Bronze, Summe 24); Werk 6 sehr flach
                f.Wtb.Sqlite.executeCommand("update WERTE set WERTE='8;9;7' where BILD_ID=1; update BILDER set PRAEMIE_ID=3 where BILD_ID=1");
                // The 1000x2 file replaces W6 to test the smallest thumbnail height.
                using (Bitmap bmp = new Bitmap(1000, 2))
                {
                    bmp.Save(Path.Combine(f.Ordner, "Bilder", "W6.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                // die Arbeit des Konstruktors, Fehler als Ausnahme statt als MessageBox
                Rufe(Teil<WTBPresentationExport>("wtb", f.Wtb, "data", new WTBStatistik(f.Wtb)), "manageDirectories");
                string web = f.Wtb.Pfad + "\\Export\\Web\\";
                Func<string, string> html = n => File.ReadAllText(web + n);
                // Collects thumbnail names in page order; the pattern takes a single digit, which
                // is enough for W1 to W8.
                Func<string, string> bilder = n => string.Join(",", System.Text.RegularExpressions.Regex.Matches(html(n), "thumbs/(W\\d)").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value));
                // je Jurygruppe der Erwachsenen eine Seite, Jugend auf einer Seite; nur prämierte Werke, höchste Prämie zuerst, dann Summe, dann Bildnummer
                Assert.Equal(new[] { "W3,W1,W2", "W6,W7", "W5" }, new[] { "A.html", "B.html", "Jugend.html" }.Select(bilder));
                Assert.Contains("title=\"Gold: Name3 Vorname3, Gruppe 2 - Titel 3\"", html("A.html"));
                // The Annahme work has no prize name in its title, unlike the Gold work above.
                Assert.Contains("title=\"Name1 Vorname1, Gruppe 1 - Titel 7\"", html("B.html"));
                Assert.False(File.Exists(web + "img\\W4.jpg"));
                // die letzte Zeile der Jugend mit leeren Zellen aufgefüllt und geschlossen
                Assert.Contains("<td>&nbsp;</td>\n<td>&nbsp;</td>\n<td>&nbsp;</td>\n</tr>\n</table>", html("Jugend.html"));
                // Bild und Vorschau eingepasst in 720x600 und 160x140 (Quelle 60x40)
                foreach (var ordnerGroesse in new[] { Tuple.Create("img", new Size(720, 480)), Tuple.Create("thumbs", new Size(160, 107)) })
                {
                    using (Stream s = File.OpenRead(web + ordnerGroesse.Item1 + "\\W7.jpg"))
                    using (Image i = Image.FromStream(s))
                    {
                        Assert.Equal(ordnerGroesse.Item2, i.Size);
                        Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, i.RawFormat.Guid);
                    }
                }
                using (Stream s = File.OpenRead(web + "thumbs\\W6.jpg"))
                using (Image i = Image.FromStream(s))
                {
                    // 1000x2 scaled by 0.16 gives a height of 0.32, which ends up as one pixel.
                    Assert.Equal(new Size(160, 1), i.Size);
                }

                // prämiertes Werk 8 ohne Bilddatei: Fehler, die Seite B.html ist danach geschlossen
                f.Wtb.Sqlite.executeCommand("update BILDER set PRAEMIE_ID=1 where BILD_ID=8");
                Assert.ThrowsAny<Exception>(() => Rufe(Teil<WTBPresentationExport>("wtb", f.Wtb, "data", new WTBStatistik(f.Wtb)), "manageDirectories"));
                // Opening B.html exclusively succeeds only if the failed export released its
                // handle on the page.
                using (File.Open(web + "B.html", FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
            }
        }
    }
}
