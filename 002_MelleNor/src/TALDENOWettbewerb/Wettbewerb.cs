using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using EvvaTor;
using TALDENOWettbewerb.data;

namespace TALDENOWettbewerb
{
    /// <summary>
    /// Ein Wettbewerb: Definition aus der .wtb-Datei, nach dem Öffnen mit den Bilddaten (Bilder.db) seines Ordners
    /// </summary>
    public class Wettbewerb
    {
        /// <summary>
        /// Autorengruppe einer Jurygruppe; wird als Zahl in JURYGROUPS.JURY_AUTGRP gespeichert.
        /// Beide Schreibweisen bezeichnen dieselben Werte.
        /// </summary>
        public enum Autorgruppe : int
        {
            alle = 0,
            erwachsene = 1,
            jugend = 2,
            Beide = alle,
            Erwachsene = erwachsene,
            Jugend = jugend
        }

        private List<WTBGruppe> wtbGruppen = new List<WTBGruppe>();
        private EvvaTor.TALDENOData localTALDENO;
        private WTBSQLite sqlite;
        private string pfad = "";
        private string zmode = "";

        public Wettbewerb()
        {
        }

        public string ID { get; set; } = "";
        public string Titel { get; set; } = "";
        public string KurzTitel { get; set; } = "";
        public DateTime EDatum { get; set; } = DateTime.Today;
        public DateTime JDatum1 { get; set; } = DateTime.Today;
        public DateTime JDatum2 { get; set; } = DateTime.Today;
        public DateTime ADatum { get; set; } = DateTime.Today;
        public int JAge { get; set; }
        public bool hasJugend { get; set; }
        public DateTime changedate { get; set; } = DateTime.Now;
        public int JurorZ { get; set; }
        public List<WTBGruppe> WtbGruppen { get { return wtbGruppen; } }
        public List<WTBThema> Themen { get; set; } = new List<WTBThema>();
        public List<WTBKategorie> Kategorien { get; set; } = new List<WTBKategorie>();
        public List<WTBPraemie> WtbPraemien { get; set; } = new List<WTBPraemie>();

        /// <summary>
        /// Autorendaten der Teilnehmer (nach dem Öffnen)
        /// </summary>
        public EvvaTor.TALDENOData LocalTALDENO { get { return localTALDENO; } }

        /// <summary>
        /// Bilddatenbank Bilder.db im Wettbewerbsordner (nach dem Öffnen)
        /// </summary>
        public WTBSQLite Sqlite { get { return sqlite; } }

        /// <summary>
        /// Wettbewerbsordner
        /// </summary>
        public string Pfad { get { return pfad; } }

        /// <summary>
        /// Ordner der Bilddateien
        /// </summary>
        public string Bildpfad { get { return pfad + "\\Bilder"; } }

        /// <summary>
        /// öffnet den Wettbewerb im Ordner pfad mit seiner Bilddatenbank und den Autorendaten;
        /// fehlende Jury-Tabellen werden angelegt
        /// </summary>
        public void oeffnen(string pfad, TALDENOData taldeno)
        {
            try
            {
                this.pfad = pfad;
                this.sqlite = new WTBSQLite(pfad + "\\Bilder.db");
                sqlite.executeCommand("CREATE TABLE IF NOT EXISTS JURYGROUPS(JURY_ID integer PRIMARY KEY,JURY_GROUPID varchar(3),JURY_AUTGRP integer)");
                sqlite.executeCommand("CREATE TABLE IF NOT EXISTS JURYLOOPS (LOOP_ID integer PRIMARY KEY,LOOP_NR integer, JURY_ID integer, LOOP_MIN_SUMME, LOOP_MIN_WERTUNG integer)");
                sqlite.executeCommand("CREATE UNIQUE INDEX IF NOT EXISTS JURY_LOOP_NR on JURYLOOPS (JURY_ID, LOOP_NR)");
                sqlite.executeCommand("CREATE TABLE IF NOT EXISTS WERTE(JURY_ID integer,LOOP_ID integer,BILD_ID integer,SUMME integer,WERTE varchar(256))");
                sqlite.executeCommand("CREATE UNIQUE INDEX IF NOT EXISTS WERTE_ID on WERTE(JURY_ID, LOOP_ID, BILD_ID)");
                this.localTALDENO = teilnehmerdaten(taldeno);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// legt die Autorendaten der Teilnehmer (Autoren der Werke mit Land, Bezirk und Gruppe) neu in der Datei
        /// Autoren.db des Wettbewerbsordners an; die Statistik zählt Länder, Bezirke, Gruppen und Autoren daraus
        /// </summary>
        private TALDENOData teilnehmerdaten(TALDENOData taldeno)
        {
            string datei = pfad + "\\Autoren.db";
            if (File.Exists(datei))
                File.Delete(datei);
            TALDENOData lokal = new TALDENOData(datei, true);
            foreach (DataRow row in sqlite.executeQuery("select distinct AUT_ID from BILDER").Rows)
            {
                TALDENOAutor autor = taldeno.getAutorByID((long)row[0]);
                TALDENOGruppe gruppe = taldeno.getGruppeByID(autor.GruppenID);
                TALDENOBezirk bezirk = taldeno.getBezirkByID(gruppe.BezirkID);
                if (!lokal.Laender.ContainsKey(bezirk.LandID))
                    lokal.saveLand(taldeno.getLandByID(bezirk.LandID));
                if (!lokal.Bezirke.ContainsKey(bezirk.ID))
                    lokal.saveBezirk(bezirk);
                if (!lokal.Gruppen.ContainsKey(gruppe.ID))
                    lokal.saveGruppe(gruppe);
                lokal.saveAutor(autor);
            }
            return lokal;
        }

        /// <summary>
        /// Modus, nach dem die Anzahl der Werke gezählt wird (z.B. "Thema")
        /// </summary>
        public void setZmode(string mode)
        {
            this.zmode = mode;
        }

        public WTBGruppe getGruppeByID(string id)
        {
            return wtbGruppen.Find(delegate(WTBGruppe g) { return g.ID == id; });
        }

        public WTBThema getThemaByID(string themaid)
        {
            return Themen.Find(delegate(WTBThema t) { return t.ThemaID == themaid; });
        }

        /// <summary>
        /// liefert die Zeile des Bildes aus BILDER
        /// </summary>
        public DataTable getBildByID(long bildid)
        {
            return sqlite.executeQuery("select * from BILDER where BILD_ID=" + bildid);
        }

        /// <summary>
        /// liefert die Bilder zur Bedingung (z.B. "where BILD_GRUPPE_ID='A1'")
        /// </summary>
        public DataTable getBilder(string where)
        {
            return sqlite.executeQuery("select * from BILDER " + where);
        }

        /// <summary>
        /// speichert Startnummer und Jurygruppe des Bildes
        /// </summary>
        public void saveBild(WTBBild bild)
        {
            sqlite.executeCommand("update BILDER set BILD_STARTNR=" + bild.StartNr + ", JURY_ID=" + bild.JuryID + " where BILD_ID=" + bild.ID);
        }
    }
}
