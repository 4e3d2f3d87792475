/*
 * Tests single screens and helpers: the group panel keeping selections that are still valid,
 * parsing and reading of the jury input pads, embedded images and form resources, and the XML
 * spreadsheet export of the statistics. The pad test puts a FIFO under a SerialPort by setting its
 * private fields, then feeds key lines and checks which ones reach the callback and which ones are
 * logged. The Feld helper here returns the FieldInfo, so callers can both read and set fields. The
 * workbook test builds jury groups and prizes in a WettbewerbFixture and checks sheet names and
 * cell texts through XPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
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
            // The panel is offered categories 1, 2 and 3 and themes A and B. The group has theme A
            // and categories 1 and 3.
            WTBGruppenPanel p = new WTBGruppenPanel(new List<string> { "1", "2", "3" }, new List<string> { "A", "B" }, g);
            Assert.Equal("A1", p.GruppenID);
            Assert.Equal("Eisenbahn Farbe", p.Gruppenname);
            Assert.Equal("A", p.ThemaID);
            Assert.Equal(new List<string> { "1", "3" }, p.SelectedKatIDs);

            // Thema und Kategorie 3 bleiben, die gelöschte Kategorie 1 fällt weg, neue sind nicht gewählt
            p.updateThemenCombo(new List<string> { "A", "C" });
            // The empty category string is not selected. Only 3 survives as a previous choice.
            p.updateKats(new List<string> { "2", "3", "" });
            Assert.Equal("A", p.ThemaID);
            Assert.Equal(new List<string> { "3" }, p.SelectedKatIDs);
            p.updateThemenCombo(new List<string> { "B" });
            // Once theme A is no longer offered, ThemaID is the empty string.
            Assert.Equal("", p.ThemaID);
        }

        [Fact]
        public void EingabegeraetLiestNurGueltigeZeilen()
        {
            // so liefert ReadLine (NewLine = LF) die Zeilen der Pads
            WTBEingabeEvent e = JurySerialGeraet.auswerten("2,7\r");
            // The pad number is stored zero-based: pad 2 becomes PlatzIndex 1. The trailing CR is
            // accepted.
            Assert.Equal(1, e.PlatzIndex);
            Assert.Equal(7, e.Wert);
            Assert.Equal(10, JurySerialGeraet.auswerten("1,10").Wert);
            // These lines are rejected: not numeric, empty, value 11, value 0, pad 0, wrong
            // separator, and three fields. The values accepted here are 7 and 10.
            foreach (string zeile in new string[] { "Muell", "", "3,11", "3,0", "0,5", "4;2", "1,2,3" })
            {
                Assert.Null(JurySerialGeraet.auswerten(zeile));
            }

            // Lesen: Mono öffnet eine pty oder FIFO nicht als serielle Schnittstelle (siehe stubs/ptymodem.c),
            // daher liest die Schnittstelle hier aus einer FIFO, die ihr als geöffneter Datenstrom untergelegt wird
            string fifo = Path.Combine(WettbewerbFixture.NeuerOrdner(), "pads");
            // The FIFO has to exist before it is opened, hence WaitForExit.
            System.Diagnostics.Process.Start("mkfifo", fifo).WaitForExit();
            // Opening a FIFO for reading and writing does not wait for a second party, so the test
            // can write to it itself.
            FileStream pads = new FileStream(fifo, FileMode.Open, FileAccess.ReadWrite);
            JurySerialGeraet geraet = new JurySerialGeraet(fifo);
            SerialPort port = (SerialPort)Feld(geraet, "port").GetValue(geraet);
            // The stream object is created without a constructor and then gets the FIFO's
            // descriptor as its fd.
            object strom = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(port.GetType().Assembly.GetType("System.IO.Ports.SerialPortStream"));
            Feld(strom, "fd").SetValue(strom, (int)pads.SafeFileHandle.DangerousGetHandle());
            Feld(port, "stream").SetValue(port, strom);
            // With is_open set, the port acts as opened even though Open was never called.
            Feld(port, "is_open").SetValue(port, true);
            port.ReadTimeout = 200;
            List<string> log = new List<string>();
            // Only the first line of each message is logged. The lock is needed because the
            // reading thread calls ERR.
            Feld(geraet, "ERR").SetValue(geraet, new WriteToWTBErrolog((m, ex, s) => { lock (log) log.Add(m.Split('\n')[0]); }));

            // ein Platz über der Zahl der Juroren (wie die Jurierung mit 3 Juroren) wird protokolliert, die nächsten Tasten kommen an
            List<string> angekommen = new List<string>();
            // The callback throws for pad 4 (PlatzIndex 3) and records the other pads as pad
            // number and value.
            geraet.startWatch(ev => { if (ev.PlatzIndex > 2) throw new ArgumentOutOfRangeException(); lock (angekommen) angekommen.Add((ev.PlatzIndex + 1) + "," + ev.Wert); });
            byte[] tasten = System.Text.Encoding.ASCII.GetBytes("4,9\n1,10\n2,9\n3,10\n");
            pads.Write(tasten, 0, tasten.Length);
            pads.Flush();
            // The test waits at most 50 times 100 ms for the three accepted keys.
            for (int t = 0; t < 50 && angekommen.Count < 3; t++) System.Threading.Thread.Sleep(100);

            // eine geschlossene Schnittstelle beendet das Lesen (die FIFO schließt Mono selbst, nicht der Datenstrom der Schnittstelle)
            Feld(strom, "disposed").SetValue(strom, true);
            port.Close();
            // Join returns false if the reading thread is still running after 2 seconds.
            bool beendet = ((System.Threading.Thread)Feld(geraet, "leseThread").GetValue(geraet)).Join(2000);
            pads.Dispose();
            Directory.Delete(Path.GetDirectoryName(fifo), true);
            Assert.Equal(new[] { "1,10", "2,9", "3,10" }, angekommen);
            Assert.True(beendet);
            // Two entries are expected: the rejected pad 4 key, then the read error caused by
            // closing the port.
            Assert.Equal(new[] { "Eingabe Platz 4, Wert 9 nicht übernommen", "Fehler beim Lesen der Eingabegeräte" }, log);
        }

        static System.Reflection.FieldInfo Feld(object o, string name)
        {
            // Returns null if the type has no private instance field of that name.
            return o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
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
            // Every non-public static Bitmap property of the Resources class has to load.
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
                    // Each group gets a start list and a loop before its prizes are written with
                    // saveSQL.
                    g.createStartliste();
                    g.addNewLoop(0, 0);
                    foreach (WTBWertung w in g.LastLoop.Werteliste.Values)
                    {
                        w.PraemieID = (int)(w.bildid % 6);
                        f.Wtb.Sqlite.executeCommand(w.saveSQL());
                    }
                }
                string datei = Path.Combine(f.Dir, "Statistik.xml");
                // The filter values are passed to the workbook unchanged.
                PunkteFilter filter = new PunkteFilter { landid = "", bezid = -1, grpid = -1, autid = -1 };
                // ein Fehler beim Export kommt als MessageBox "Programmfehler": schließen statt hängen
                Assert.Empty(MainWindowTests.MitDialogen(() => new XMLWorkbook(new WTBStatistik(f.Wtb), filter, datei)));

                XmlDocument doc = new XmlDocument();
                doc.Load(datei);
                XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
                // For a sheet name, this returns the data texts of each row's cells.
                Func<string, string[][]> zeilen = name => doc.SelectNodes("/ss:Workbook/ss:Worksheet[@ss:Name='" + name + "']/ss:Table/ss:Row", ns)
                    .Cast<XmlNode>().Select(r => r.SelectNodes("ss:Cell/ss:Data", ns).Cast<XmlNode>().Select(d => d.InnerText).ToArray()).ToArray();

                Assert.Equal(new[] { "Statistik", "Gruppenwertung", "Autorenwertung" },
                    doc.SelectNodes("/ss:Workbook/ss:Worksheet/@ss:Name", ns).Cast<XmlNode>().Select(a => a.Value));
                string[][] statistik = zeilen("Statistik");
                Assert.Equal("Testwettbewerb", statistik[0][0]);
                // Row A is expected to show 4 adult works, 1 youth work and 5 in total. The sum
                // row shows 7, 1 and 8.
                Assert.Contains(new[] { "A", "4", "1", "5" }, statistik);
                Assert.Contains(new[] { "Summe", "7", "1", "8" }, statistik);
                Assert.Contains(new[] { "Autoren:", "4" }, statistik);
                // Gruppe 1: Autoren 1 (1+4+1) und 2 (2+2); Gruppe 2: Autor 3 (3+0), der Jugendliche (5) zählt nicht
                Assert.Equal(new[] { new[] { "Bezirk 1", "Gruppe 1", "10" }, new[] { "Bezirk 2", "Gruppe 2", "3" } }, zeilen("Gruppenwertung").Skip(2));
                Assert.Equal(new[] { "Name1 6", "Name4 5", "Name2 4", "Name3 3" }, zeilen("Autorenwertung").Skip(2).Select(z => z[3] + " " + z[5]));

                // Teilnehmer aus vielen Bezirken (je Bezirk seine Zeile, die Gruppen und eine Leerzeile): die Tabelle deklariert alle Zeilen
                string db = Path.Combine(f.Dir, "autoren.db");
                // Districts 4 to 20 each get one group, author b+2 and work b+5 in theme C, which
                // gives 17 more districts.
                for (int b = 4; b <= 20; b++)
                {
                    f.Taldeno.saveBezirk(new EvvaTor.TALDENOBezirk(WettbewerbFixture.Zeile(db, "BEZIRKE", "BEZ_ID", b, "BEZ_LND_ID", "NRW", "BEZ_NR", b, "BEZ_NAME", "Bezirk " + b)));
                    f.Taldeno.saveGruppe(new EvvaTor.TALDENOGruppe(WettbewerbFixture.Zeile(db, "GRUPPEN", "GRP_ID", b, "GRP_BEZ_ID", b, "GRP_NR", 1, "GRP_NAME", "Gruppe " + b)));
                    f.Taldeno.saveAutor(new EvvaTor.TALDENOAutor(WettbewerbFixture.Zeile(db, "AUTOREN_VIEW", "AUT_ID", b + 2, "AUT_GRP_ID", b, "AUT_NR", b + 2, "AUT_NAME1", "Name" + (b + 2))));
                    f.AddWerk(b + 5, b + 2, "C", false, false);
                }
                // The competition is opened again so that the statistics include the new works.
                f.Wtb.oeffnen(f.Ordner, f.Taldeno);
                Assert.Empty(MainWindowTests.MitDialogen(() => new XMLWorkbook(new WTBStatistik(f.Wtb), filter, datei)));
                doc.Load(datei);
                XmlNode tabelle = doc.SelectSingleNode("/ss:Workbook/ss:Worksheet[@ss:Name='Statistik']/ss:Table", ns);
                // The highest ss:Index used must be at least 60 and must not exceed
                // ExpandedRowCount.
                Assert.InRange(tabelle.SelectNodes("ss:Row/@ss:Index", ns).Cast<XmlNode>().Max(a => int.Parse(a.Value)), 60,
                    int.Parse(tabelle.Attributes["ss:ExpandedRowCount"].Value));
            }
        }
    }
}
