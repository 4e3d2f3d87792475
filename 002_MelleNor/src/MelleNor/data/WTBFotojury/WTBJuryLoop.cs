using System;
using System.Collections.Generic;
using System.Data;
using TALDENOWettbewerb;

namespace MelleNor.data
{
    /// <summary>
    /// Ein Durchgang (Runde) einer Jurygruppe mit den Wertungen der Werke
    /// </summary>
    public class WTBJuryLoop
    {
        public enum LoopStatus
        {
            neu = 0,
            started = 1,
            ended = 2
        }

        private long id = -1;
        private int nr;
        private long minsumme;
        private long minwertung;
        private WTBJuryGroup group;
        private SortedList<int, WTBWertung> werteliste = new SortedList<int, WTBWertung>();

        /// <summary>
        /// Konstruktor für einen gespeicherten Durchgang (Zeile aus JURYLOOPS), liest auch die Wertungen
        /// </summary>
        public WTBJuryLoop(WTBJuryGroup group, DataRow row)
        {
            try
            {
                this.group = group;
                long.TryParse(row["LOOP_ID"].ToString(), out id);
                int.TryParse(row["LOOP_NR"].ToString(), out nr);
                long.TryParse(row["LOOP_MIN_SUMME"].ToString(), out minsumme);
                long.TryParse(row["LOOP_MIN_WERTUNG"].ToString(), out minwertung);
                readWertungen();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Konstruktor für einen neuen Durchgang, er folgt auf die bestehenden Durchgänge der Gruppe
        /// </summary>
        public WTBJuryLoop(WTBJuryGroup group, long minsumme, long minwertung)
        {
            this.group = group;
            this.nr = group.LoopZ + 1;
            this.minsumme = minsumme;
            this.minwertung = minwertung;
            this.Loopstatus = LoopStatus.neu;
        }

        public LoopStatus Loopstatus { get; set; }
        public long ID { get { return id; } }
        public int Nr { get { return nr; } }
        public long Minsumme { get { return minsumme; } }
        public long Minwertung { get { return minwertung; } }
        public WTBJuryGroup Jurygroup { get { return group; } }

        /// <summary>
        /// Wertungen des Durchgangs, Schlüssel ist die Startnummer
        /// </summary>
        public SortedList<int, WTBWertung> Werteliste { get { return werteliste; } }

        /// <summary>
        /// speichert den Durchgang; ein neuer Durchgang erhält dabei seine LOOP_ID
        /// </summary>
        public void save(WTBSQLite sqlite)
        {
            try
            {
                if (id < 0)
                {
                    sqlite.executeCommand("insert into JURYLOOPS (LOOP_NR, JURY_ID, LOOP_MIN_SUMME, LOOP_MIN_WERTUNG) VALUES (" +
                        nr + ", " + group.ID + ", " + minsumme + ", " + minwertung + ")");
                    DataTable dt = sqlite.executeQuery("select last_insert_rowid() from JURYLOOPS");
                    long.TryParse(dt.Rows[0][0].ToString(), out id);
                }
                else
                {
                    sqlite.executeCommand("update JURYLOOPS set LOOP_NR=" + nr + ", JURY_ID=" + group.ID + ", LOOP_MIN_SUMME=" + minsumme +
                        ", LOOP_MIN_WERTUNG=" + minwertung + " where LOOP_ID=" + id);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// löscht den Durchgang mit seinen Wertungen
        /// </summary>
        public void delete(WTBSQLite sqlite)
        {
            try
            {
                sqlite.executeCommand("delete from WERTE where LOOP_ID=" + id);
                sqlite.executeCommand("delete from JURYLOOPS where LOOP_ID=" + id);
                werteliste.Clear();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// legt die Wertungen des (gespeicherten) Durchgangs an: im ersten Durchgang für alle Werke der Gruppe
        /// mit Startnummer, danach für die Werke, die im vorigen Durchgang mindestens Minsumme erreicht haben
        /// </summary>
        public void createWertungen()
        {
            try
            {
                string werte = string.Join(";", new int[group.wtb.JurorZ]);
                string sql = "insert or ignore into WERTE (JURY_ID, LOOP_ID, BILD_ID, SUMME, WERTE) select " + group.ID + ", " + id +
                    ", BILD_ID, 0, '" + werte + "' from ";
                if (nr <= 1)
                {
                    sql += "BILDER where " + group.getBildgruppeSQL() + " AND BILD_STARTNR>0";
                }
                else
                {
                    sql += "WERTE where LOOP_ID=" + group.getPrevLoop(nr - 1).ID + " AND SUMME>=" + minsumme;
                }
                group.wtb.Sqlite.executeCommand(sql);
                // Startnummern der Werke können sich geändert haben
                group.readBilder();
                readWertungen();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// liest die Wertungen des Durchgangs; der Status ergibt sich aus den gegebenen Werten
        /// </summary>
        public void readWertungen()
        {
            try
            {
                werteliste.Clear();
                DataTable dt = group.wtb.Sqlite.executeQuery("select * from WERTE where LOOP_ID=" + id);
                int bewertet = 0;
                foreach (DataRow row in dt.Rows)
                {
                    WTBWertung wertung = new WTBWertung(this, row);
                    werteliste.Add((int)wertung.Startnr, wertung);
                    if (wertung.hasValidValues) bewertet++;
                }
                if (bewertet == 0)
                {
                    Loopstatus = LoopStatus.neu;
                }
                else if (bewertet == werteliste.Count)
                {
                    Loopstatus = LoopStatus.ended;
                }
                else
                {
                    Loopstatus = LoopStatus.started;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// liefert die Wertung des Bildes in diesem Durchgang oder null
        /// </summary>
        public WTBWertung getWertung(long bildid)
        {
            foreach (WTBWertung wertung in werteliste.Values)
            {
                if (wertung.bildid == bildid) return wertung;
            }
            return null;
        }
    }
}
