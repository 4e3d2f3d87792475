using System;
using System.Collections.Generic;
using System.Data;
using TALDENOWettbewerb;

namespace MelleNor.data
{
    /// <summary>
    /// Die Wertungen (Werte der Juroren und Summe) eines Werkes in einem Durchgang (Tabelle WERTE)
    /// </summary>
    public class WTBWertung
    {
        private WTBJuryLoop loop;
        private WTBBild bild;
        private List<int> werte = new List<int>();

        /// <summary>
        /// Konstruktor aus einer Zeile der Tabelle WERTE (mindestens BILD_ID, LOOP_ID, SUMME, WERTE);
        /// die Werte der Juroren stehen durch ";" getrennt in WERTE, je Juror ein Wert (0 = noch kein Wert)
        /// </summary>
        public WTBWertung(WTBJuryLoop loop, DataRow row)
        {
            try
            {
                this.loop = loop;
                bildid = (long)row["BILD_ID"];
                bild = loop.Jurygroup.getBildByID(bildid);
                PraemieID = bild.PraemieID;
                string[] teile = row["WERTE"].ToString().Split(';');
                for (int i = 0; i < loop.Jurygroup.wtb.JurorZ; i++)
                {
                    int wert = 0;
                    if (i < teile.Length)
                    {
                        int.TryParse(teile[i], out wert);
                    }
                    werte.Add(wert);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public long bildid;
        public long Startnr { get { return bild.StartNr; } }
        public string Bildnummer { get { return bild.Bildnummer; } }
        public string Bildtitel { get { return bild.Titel; } }
        public int PraemieID { get; set; }
        public int LoopNr { get { return loop.Nr; } }
        public List<int> Werte { get { return werte; } }

        public int Summe
        {
            get
            {
                int summe = 0;
                foreach (int wert in werte)
                {
                    summe += wert;
                }
                return summe;
            }
        }

        /// <summary>
        /// true, sobald jeder Juror einen Wert gegeben hat
        /// </summary>
        public bool hasValidValues
        {
            get { return !werte.Contains(0); }
        }

        public int getWertAtPosition(int position)
        {
            return werte[position];
        }

        public void setWert(int wert, int position)
        {
            werte[position] = wert;
        }

        /// <summary>
        /// liefert das SQL-Statement zum Speichern der Wertung; im letzten Durchgang der Gruppe wird
        /// auch die Prämie in den Bilddaten gespeichert
        /// </summary>
        public string saveSQL()
        {
            string sql = "insert or replace into WERTE (JURY_ID, LOOP_ID, BILD_ID, SUMME, WERTE) VALUES (" + loop.Jurygroup.ID + ", " +
                loop.ID + ", " + bildid + ", " + Summe + ", '" + string.Join(";", werte) + "')";
            if (loop.Jurygroup.isLastLoop(loop))
            {
                sql += "; update BILDER set PRAEMIE_ID=" + PraemieID + " where BILD_ID=" + bildid;
            }
            return sql;
        }
    }
}
