/*
 * Ties one competition picture to a jury loop and holds the scores read for that picture.
 * readWertungen loads all score rows of the picture, ordered by loop ID, and turns each row into a
 * WTBWertung bound to this object's loop. The list stays empty until it is called.
 */
using System;
using System.Collections.Generic;

using System.Data;
using TALDENOWettbewerb;

namespace MelleNor.data
{
    class WTBJurybild
    {
        WTBBild bild;
        WTBJuryLoop loop;
        List<WTBWertung> wertungen;
        Wettbewerb wtb;

        public WTBJurybild(WTBBild bild, Wettbewerb wtb, WTBJuryLoop loop)
        {
            this.bild = bild;
            this.wtb = wtb;
            this.loop = loop;
            wertungen = new List<WTBWertung>();
        }
        /// <summary>
        /// liefert das Wettbewerbsbild für die Wertung
        /// </summary>
        public WTBBild Bild
        {
            get
            {
                return bild;
            }
        }
        /// <summary>
        /// liefert die Wertungsliste des Wettbewerbsbildes für alle Jurymitglieder bzw. Juryloops
        /// </summary>
        public List<WTBWertung> Wertungen { get { return wertungen; } }
        /// <summary>
        /// liefert nur die Anzahl der Wertungen zurück
        /// </summary>
        public int AnzahlWertung
        {
            // Stays 0 until readWertungen has run.
            get { return wertungen.Count; }
        }

        public void readWertungen()
        {
            try
            {
                // The query selects by picture ID only, so it returns the scores from every jury
                // loop.
                string sql = "select * from WERTE where BILD_ID=" + bild.ID + " order by JURYLOOP_ID";
                DataTable wertungsTable = wtb.Sqlite.executeQuery(sql);
                foreach (DataRow lrow in wertungsTable.Rows)
                {
                    // Each row is wrapped with this object's loop whatever loop ID the row holds.
                    // The list is not cleared first, so a second call adds the same rows again.
                    WTBWertung wert = new WTBWertung(loop, lrow);
                    wertungen.Add(wert);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }


    }
}
