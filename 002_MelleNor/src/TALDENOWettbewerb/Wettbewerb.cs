using System;
using System.Collections.Generic;
using System.Data;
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

        public EvvaTor.TALDENOData LocalTALDENO { get { throw new NotImplementedException(); } }
        public WTBSQLite Sqlite { get { throw new NotImplementedException(); } }
        public string Pfad { get { throw new NotImplementedException(); } }
        public string Bildpfad { get { throw new NotImplementedException(); } }

        /// <summary>
        /// öffnet den Wettbewerb im Ordner pfad (Bilder.db, Bilder) mit den Autorendaten taldeno
        /// </summary>
        public void oeffnen(string pfad, EvvaTor.TALDENOData taldeno) { throw new NotImplementedException(); }

        public void setZmode(string mode) { throw new NotImplementedException(); }
        public WTBGruppe getGruppeByID(string id) { throw new NotImplementedException(); }
        public WTBThema getThemaByID(string themaid) { throw new NotImplementedException(); }
        public DataTable getBildByID(long bildid) { throw new NotImplementedException(); }
        public DataTable getBilder(string where) { throw new NotImplementedException(); }
        public void saveBild(WTBBild bild) { throw new NotImplementedException(); }
    }
}
