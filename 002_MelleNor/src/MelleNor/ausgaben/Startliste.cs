/*
 * Collects jury groups, either every group from the JURYGROUPS table or one group given by the
 * caller, and walks over their pictures. For each group, startExport calls exportListe.
 * exportListe queries the pictures, checks each start number, and builds a district/group label
 * from parts of the picture number whenever that part changes from the previous row.
 * JurygroupBinding wraps a list of groups in a BindingList.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using EvvaTor;
using TALDENOWettbewerb;
using MelleNor.data;

namespace MelleNor.data
{
    /// <summary>
    /// Passes the given list to BindingList as its backing list.
    /// </summary>
    class JurygroupBinding : System.ComponentModel.BindingList<WTBJuryGroup>
    {
        public JurygroupBinding(List<WTBJuryGroup> jurygroups) : base(jurygroups) { ;}
    }

    class Startliste
    {
        #region Felder
        Wettbewerb wtb;
        TALDENOData taldeno;
        List<WTBJuryGroup> groups = new List<WTBJuryGroup>();
        /// <summary>
        /// Konstruktor für alle Jurygruppen
        /// </summary>
        /// <param name="wtb"></param>
        /// <param name="taldeno"></param>
        #endregion
        public Startliste(Wettbewerb wtb, TALDENOData taldeno) 
        {
            try
            {
                this.wtb = wtb;
                this.taldeno = taldeno;
                // readGroups fills the groups field and returns that same list, so this assignment
                // keeps the same instance.
                groups = readGroups();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Konstruktor für einzelne Jurygruppe
        /// </summary>
        /// <param name="wtb"></param>
        /// <param name="taldeno"></param>
        /// <param name="group"></param>
        public Startliste(Wettbewerb wtb, TALDENOData taldeno, WTBJuryGroup group)
        {
            this.wtb = wtb;
            this.taldeno = taldeno;
            groups.Add(group);
        }

        #region öffentliche Methoden
        /// <summary>
        /// Ausgabe der Startliste
        /// </summary>
        /// <param name="order">0=Bildnummer, 1=Startnummer</param>
        public void startExport(int order)
        {
            // Each group is passed with order 0, so the rows come sorted by picture number.
            foreach (WTBJuryGroup group in groups)
            {
                exportListe(group, 0);
            }
        }

        private void exportListe(WTBJuryGroup group, int order)
        {
            //taldeno-teil
            TALDENOBezirk b = null;
            TALDENOGruppe g = null;
            string oldbsw = "";
            string taldenoText, bildnr;
            // The WHERE condition comes from the group; order 0 sorts by picture number, any other
            // value by start number.
            string sql = "select BILD_NUMMER, BILD_STARTNR from BILDER where " + group.getBildgruppeSQL();
            if (order == 0) { sql += " order by BILD_NUMMER"; }
            else { sql += " order by BILD_STARTNR"; }
            DataTable dt = wtb.Sqlite.executeQuery(sql);
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in dt.Rows)
            {
                long startnr = -1;
                bildnr = row[0].ToString();
                // The key is characters 0–1 plus characters 7–10 of the picture number, so every
                // picture number must be at least 11 characters long or Substring throws.
                string taldenoKennung = bildnr.Substring(0, 2)+bildnr.Substring(7, 4);
                // A start number that is empty, not numeric or negative stops the whole run with
                // an exception.
                if (!long.TryParse(row[1].ToString(), out startnr) || startnr < 0) { throw new Exception("Falsche Startnummer"); }
                // The lookups run only when the key differs from the previous row, so they happen
                // once for each run of adjacent rows that share a key.
                if (oldbsw != taldenoKennung)
                {
                    long nrB = -1; long nrG = -1;
                    // Characters 2–3 give the district number and 4–5 the group number; if
                    // TryParse fails, the value becomes 0.
                    long.TryParse(bildnr.Substring(2, 2), out nrB);
                    long.TryParse(bildnr.Substring(4, 2), out nrG);
                    taldenoText = taldenoKennung.Substring(0, 2);
                    b = taldeno.getBezirkByNr(taldenoText, nrB);
                    g = taldeno.getGruppeByNr(taldenoKennung.Substring(0,2), nrB, nrG);
                    
                    sb.Append(taldenoText + "-" + b.NummerAsString + g.NummerAsString + "\t");
                    oldbsw = taldenoKennung;
                }
                
            }
        }
        #endregion
        #region private Methoden
        private List<WTBJuryGroup> readGroups()
        {
            string sql = "";
            try
            {
                // Rows are read in jury number order, and each one becomes a WTBJuryGroup added to
                // the groups field.
                sql = "select * from JURYGROUPS order by JURY_NR";
                DataTable jurygroups = wtb.Sqlite.executeQuery(sql);
                foreach (DataRow row in jurygroups.Rows)
                {
                    WTBJuryGroup group = new WTBJuryGroup(wtb, taldeno, row);
                    groups.Add(group);
                }
                return groups;
            }
            catch (Exception e)
            {
                throw e;
            }

        }
        #endregion

    }
}
