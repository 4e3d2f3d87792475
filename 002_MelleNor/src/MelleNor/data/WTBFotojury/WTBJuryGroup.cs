using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using TALDENOWettbewerb;
using EvvaTor;

namespace MelleNor.data
{
    /// <summary>
    /// Gruppen der Jury. Jede Gruppe entspricht einer Wettbewerbsgruppe. Für jede Gruppe kann ein 
    /// Durchlauf gestartet werden in dem die Bilder (Wertung 1 bis n) bewertet werden.
    /// Für jeden Durchlauf wird ein Loop-Objekt angelegt.
    /// </summary>
    public class WTBJuryGroup : IComparable
    {
        /// <summary>
        /// Set by checkStartnummerStatus. createStartliste and deleteJurygroup do not update the
        /// stored value.
        /// </summary>
        public enum StartnummerStatus : long
        {
            none = 0, // in den Bilddaten fehlt der Wert für die Startnummer
            created = 1, // alle Bilder in der Gruppe haben eine Startnummer (größer als 0)
            incomplete = 2 //nur ein Teil der Bilder hat eine Startnummer (größer als 0)
        }
        /// <summary>
        /// -1 means not yet stored. In that case save inserts, isValid is false and
        /// checkStartnummerStatus skips the database.
        /// </summary>
        private long id = -1;
        private TALDENOWettbewerb.Wettbewerb.Autorgruppe autorgruppe;
        public TALDENOWettbewerb.Wettbewerb wtb;
        public EvvaTor.TALDENOData taldeno;
        private SortedList<long, WTBBild> bildliste = new SortedList<long, WTBBild>();
        private TALDENOWettbewerb.WTBGruppe wtbGruppe;
        private Sortorder order;
        private StartnummerStatus startstatus;
        private List<WTBJuryLoop> loops = new List<WTBJuryLoop>();
        private bool neu;
        private WTBSQLite sqlite;

        public enum CreateModus : int
        {
            none = 0, // keine Startnummern erstellt
            full = 1,  // Alle Bilder, Startnummern von 1 - Anzahl Bilder - für den ersten Durchgang
            partiell = 2 // nur für einige Bilder, Startnummern fortlaufend nach der letzten Startnummer polnischer-durchgang
        }

        /// <summary>
        /// Konstruktor für neue Gruppen.
        /// </summary>
        /// <param name="wtb"></param>
        /// <param name="WtbGruppeID"></param>
        public WTBJuryGroup(Wettbewerb wtb, TALDENOData taldeno, string WtbGruppeID)
        {
            this.neu = true;
            this.wtb = wtb;
            this.taldeno = taldeno;
            this.sqlite = wtb.Sqlite;
            this.id = -1;
            this.wtbGruppe = wtb.getGruppeByID(WtbGruppeID);
            this.startstatus = StartnummerStatus.none;
            if (!wtb.hasJugend)
            {
                this.autorgruppe = Wettbewerb.Autorgruppe.alle;
            }
            else
            {
               this.autorgruppe = Wettbewerb.Autorgruppe.erwachsene;
            }
           
        }

        /// <summary>
        /// Konstruktor für bestehende Gruppen. Im Konstruktor werden auch die Bilder der Gruppe mit ihren
        /// Wertungen bereits gelesen. Um schneller auf die Bilder zugreifen zu können wird eine SortedList verwendet
        /// die als Key (long) die BILD_ID aus den Bilddaten hat.
        /// </summary>
        /// <param name="wtb"></param>
        /// <param name="row"></param>
        public WTBJuryGroup(Wettbewerb wtb, DataRow row)
        {
            try
            {
                this.wtb = wtb;
                this.taldeno = wtb.LocalTALDENO;
                this.sqlite = wtb.Sqlite;
                this.id = -1;
                long au = -1;
                long.TryParse(row["JURY_ID"].ToString(), out id);
                this.wtbGruppe = wtb.getGruppeByID(row["JURY_GROUPID"].ToString());
                if (wtbGruppe == null)
                {
                    throw new Exception("Wettbewerbsgruppe nicht vorhanden!");
                }
                // The same applies here: an unparseable JURY_AUTGRP becomes 0 and is cast like a
                // stored 0.
                long.TryParse(row["JURY_AUTGRP"].ToString(), out au);
                if (au > -1)
                {
                    this.autorgruppe = (Wettbewerb.Autorgruppe)au;
                }
                // Without youth entries the stored author group is ignored.
                if (!wtb.hasJugend)
                {
                    this.autorgruppe = Wettbewerb.Autorgruppe.alle;
                }
                // readBilder runs before checkStartnummerStatus. The status check writes JURY_ID
                // into the matching BILDER rows, so loading a group also changes the database.
                readBilder();
                checkStartnummerStatus();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Konstruktor für bestehende Gruppen. Im Konstruktor werden auch die Bilder der Gruppe mit ihren
        /// Wertungen bereits gelesen. Um schneller auf die Bilder zugreifen zu können wird eine SortedList verwendet
        /// die als Key (long) die BILD_ID aus den Bilddaten hat.
        /// </summary>
        /// <param name="wtb"></param>
        /// <param name="row"></param>
        public WTBJuryGroup(Wettbewerb wtb, TALDENOData taldeno, DataRow row)
        {
            try
            {
                this.wtb = wtb;
                this.taldeno = taldeno;
                this.sqlite = wtb.Sqlite;
                this.id = -1;
                long au = -1;
                long.TryParse(row["JURY_ID"].ToString(), out id);
                this.wtbGruppe = wtb.getGruppeByID(row["JURY_GROUPID"].ToString());
                long.TryParse(row["JURY_AUTGRP"].ToString(), out au);
                if (au > -1)
                {
                    this.autorgruppe = (Wettbewerb.Autorgruppe)au;
                }
                if(!wtb.hasJugend)
                {
                    this.autorgruppe = Wettbewerb.Autorgruppe.alle;
                }
                readBilder();
                checkStartnummerStatus();


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// liefert die JURY_ID der Jurygruppe aus der Datenbank
        /// </summary>
        public long ID
        {
            get { return id; }
            set { id = value; }
        }
         
        /// <summary>
        /// Number of loops currently in the list, as filled by readLoops, addNewLoop or addLoop.
        /// </summary>
        public int LoopZ
        {
            get { return loops.Count; }
        }

        /// <summary>
        /// verweist auf die Autorengruppe
        /// </summary>
        public TALDENOWettbewerb.Wettbewerb.Autorgruppe AutorGruppe
        {
            get { return autorgruppe; }
            set { autorgruppe = value; }
        }

        /// <summary>
        /// liefert die Bezeichnung der Autorengruppe.
        /// </summary>
        public string AutorGruppeString
        {
            get
            {
                if (autorgruppe == Wettbewerb.Autorgruppe.erwachsene)
                {
                    return "Erw.";
                }
                else if (autorgruppe == Wettbewerb.Autorgruppe.jugend)
                {
                    return "Jgd.";
                }
                else
                {
                    // Autorgruppe.alle and any other value yield an empty string, which CompareTo
                    // sorts before "Erw." and "Jgd.".
                    return "";
                }
            }
        }

        /// <summary>
        /// liefert die zugehörige Wettbewerbsgruppe
        /// </summary>
        public TALDENOWettbewerb.WTBGruppe WtbGruppe
        {
            get { return wtbGruppe; }
            set { wtbGruppe = value; }
        }

        /// <summary>
        /// Gruppe die noch nicht gespeichert wurde
        /// (besteht nur als Objekt in der Anwendung)
        /// </summary>
        public bool Neu
        {
            get { return neu; }
            set { neu = value; }
        }
        

        /// <summary>
        /// liefert ein Bildobjekt mit der angegebenen ID
        /// </summary>
        /// <param name="bid"></param>
        /// <returns></returns>
        public TALDENOWettbewerb.WTBBild getBildByID(long bid)
        {
            try
            {
                // An unknown ID makes the SortedList throw KeyNotFoundException.
                return this.bildliste[bid];
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Anzahl der Bilder in der Gruppe
        /// </summary>
        public int AnzahlBilder
        {
            get { return this.bildliste.Count; }
        }

        /// <summary>
        /// Sortierung anhand der Startnr
        /// </summary>
        public Sortorder Order
        {
            get { return order; }
            set { order = value; }
        }

        /// <summary>
        /// gibt fürs foreach die Liste der Bilder zurück
        /// </summary>
        /// <returns></returns>
        public IList<WTBBild> getBilder()
        {
            // Ordered by BILD_ID. The returned list follows later changes to bildliste, such as a
            // new readBilder.
            return this.bildliste.Values;
        }

        /// <summary>
        /// liest alle Loops zur Jury-Gruppe
        /// die aß einer Gruppe gelesen werden wenn diese geöffnet wird
        /// </summary>
        public void readLoops()
        {
            try
            {
                // Replaces the list. LastLoop, isLastLoop and getPrevLoop treat the position in
                // this list as the loop order.
                loops.Clear();
                string sql = "select * from JURYLOOPS where JURY_ID=" + id.ToString();
                DataTable dt = this.wtb.Sqlite.executeQuery(sql);
                WTBJuryLoop loop;
                foreach (DataRow row in dt.Rows)
                {
                    loop = new WTBJuryLoop(this, row);
                    loops.Add(loop);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// löscht die internen Listen
        /// </summary>
        public void clearListen()
        {
            // Clears only the loops; the images in bildliste stay.
            loops.Clear();
            
        }
        /// <summary>
        /// Einfacher Check
        /// </summary>
        public bool isValid
        {
            get
            {
                if (id < 0) return false;
                return true;
            }
        }

        /// <summary>
        /// fügt einen neuen Loop hinzu
        /// </summary>
        /// <param name="minsumme"></param>
        /// <param name="minwertung"></param>
        public void addNewLoop(long minsumme, long minwertung)
        {
            try
            {
                // The loop joins the list first. The group is then saved, so an unsaved group gets
                // its JURY_ID before the loop is stored and its Wertungen are created. If a step
                // fails, the loop stays in the list.
                WTBJuryLoop loop = new WTBJuryLoop(this,minsumme,minwertung);
                loops.Add(loop);
                save();
                loop.save(wtb.Sqlite);
                loop.createWertungen();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// fügt einen bestehenden Loop hinzu und speichert die Gruppe, falls sie bereits eine ID hat
        /// </summary>
        public void addLoop(WTBJuryLoop loop)
        {
            try
            {
                loops.Add(loop);
                // A group without an ID is not inserted here; that waits for save().
                if (id > -1)
                {
                    save();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Einen Abgleich zwischen der Anzahl der Bilder anhand der Gruppenadtaen und der Anzahl der Bilder
        /// die ID, die der Gruppe zugewiesen wurde mussist. Es muss gesichert sein dass alle Bilder der 
        /// Gruppe als Bezug die ID der Gruppe haben.
        /// </summary>
        /// <returns></returns>
        public bool alleIDsGespeichert()
        {
            bool alle = true;
            long anzIDs = 0;
            long anzBilder = 0;
          
            try
            {
                //zunächst die Anzahl der Bilder anhand der Tabelle BILDER
                string sql = "select count(JURY_ID) from BILDER where " + getBildgruppeSQL();
                DataTable dt = wtb.Sqlite.executeQuery(sql);
                // SQLite returns count() as Int64, hence the cast to long. count(JURY_ID) skips
                // rows whose JURY_ID is NULL.
                anzBilder = (long)dt.Rows[0][0];
                //dann die Anzahl anhand der Gruppen-ID
                sql = "select count(JURY_ID) from BILDER where JURY_ID=" + id;
                dt = wtb.Sqlite.executeQuery(sql);
                anzIDs = (long)dt.Rows[0][0];
                //wenn beide Werte identisch sind wurde die korrekte Gruppen-ID bereits an alle Bilder zugewiesen.
                if (anzBilder != anzIDs)
                {
                    alle = false;
                }
                // Example: if 40 images match the group filter and 40 carry this JURY_ID, the
                // result is true; with 38 of 40 it is false.
                return alle;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }

        /// <summary>
        /// Assigns the group's n images a random permutation of the start numbers 1 to n and clears
        /// their PRAEMIE_ID. save() runs first because it writes JURY_ID into the images, which
        /// both the check and the select depend on. An empty group changes nothing. bildliste and
        /// StartStatus are not refreshed; readBilder and checkStartnummerStatus pick up the new
        /// numbers.
        /// </summary>
        public void createStartliste()
        {
            try
            {
                save();
                
                if (alleIDsGespeichert())
                {
                    
                    //die Bilder der Gruppe indizieren.
                    string sql = "select BILD_ID from BILDER where JURY_ID=" + id.ToString() ;
                    DataTable dt = this.sqlite.executeQuery(sql);
                    int i = 1;
                    List<long> startnummern = new List<long>(); // Liste mit allen Startnummern in der Gruppe
                    List<long> bilder = new List<long>();       // Liste mit allen IDs in der Gruppe
                   
                    foreach (DataRow row in dt.Rows)
                    {

                        // The numbers 1 to n follow query order; the image IDs are collected
                        // alongside.
                        startnummern.Add(i++);
                        bilder.Add((long)row[0]);
                    }
                    Random r = new Random();
                    foreach (long b in bilder)
                    {
                        // Each image takes a random remaining number, which is then removed, so
                        // every number is used exactly once. Example with 3 images: the draws
                        // could give 2, then 3, then 1.
                        int ndx = r.Next(startnummern.Count);
                        long snr = startnummern[ndx];
                        startnummern.Remove(snr);
                        sql = "update BILDER set BILD_STARTNR=" + snr + ", PRAEMIE_ID=0 where BILD_ID=" + b;
                        this.sqlite.executeCommand(sql);

                    }
                    
                }
                else
                {
                    throw new Exception("Fehler beim Speichern der Startnummer.\nEs wurden nicht alle IDs in Bilder eingetragen");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public StartnummerStatus StartStatus
        {
            get { return startstatus; }
            set { startstatus = value; }
        }

        /// <summary>
        /// Listen der Loops
        /// </summary>
        /// <returns></returns>
        public List<WTBJuryLoop> Loops
        {
            get { return loops; }
        }

        /// <summary>
        /// liefert aus der Liste der Loops den letzten Loop
        /// </summary>
        public WTBJuryLoop LastLoop
        {
            get
            {
                if (loops.Count > 0)
                {
                    return loops[loops.Count - 1];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// prüft ob es sich um den letzten Loop handelt
        /// </summary>
        /// <param name="loop"></param>
        /// <returns></returns>
        public bool isLastLoop(WTBJuryLoop loop)
        {
            if (loops.Count < 1) return false;
            WTBJuryLoop testloop = loops[loops.Count-1];
            // Loops are compared by ID, not by reference.
            if (testloop.ID == loop.ID)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// liest alle Bilder, die zur Gruppe gehören
        /// für jedes Bild wird ein Objekt der WTBBild Klasse angelegt
        /// </summary>
        public void readBilder()
        {
            try
            {
                // The list is cleared first, so a failure part way leaves it partial. A BILD_ID
                // that appears twice makes Add throw.
                bildliste.Clear();
                string sql = "select * from BILDER where " + this.getBildgruppeSQL();
                DataTable dt = this.sqlite.executeQuery(sql);
                WTBBild bild;
                foreach (DataRow row in dt.Rows)
                {
                   
                    bild = new WTBBild(row,wtb,taldeno,false);
                    bildliste.Add(bild.ID, bild);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public WTBJuryLoop getPrevLoop (int loopindex)
        {
            // Index 0 has no predecessor and yields null; an index beyond the list throws.
            if (loopindex > 0)
            {
                return loops[loopindex - 1];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// liefert alle  wertungen- Objekt - zu einem Loop
        /// </summary>
        /// <param name="loopindex"></param>
        /// <returns></returns>
        public List<WTBWertung> getWertungen(int loopindex)
        {
            try
            {
                
                // The Wertungen are read from the database on every call and not cached. An index
                // outside the loop list throws.
                WTBJuryLoop loop = loops[loopindex];
                string sql = "select WERTE.JURY_ID, WERTE.BILD_ID, WERTE.LOOP_ID, WERTE, SUMME, AUT_ID from WERTE, " +
                    "BILDER where BILDER.BILD_ID=WERTE.BILD_ID AND LOOP_ID=" + loop.ID;
                DataTable dt = this.sqlite.executeQuery(sql);
                List<WTBWertung> liste = new List<WTBWertung>();
                foreach (DataRow row in dt.Rows)
                {
                    liste.Add(new WTBWertung(loop, row));
                }
                return liste;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// trägt bei der Juryung die ID der Gruppe in die Bilddaten ein.
        /// Diese Programmaktion hat keine wirkliche semantische Bedeutung, ist aber praktisch im Programmablauf
        /// </summary>
        public void setJuryIDinBilder()
        {
            try
            {
                // Overwrites JURY_ID of every image that matches the group filter, including
                // images that carried another group's ID.
                string sql = "update BILDER set JURY_ID=" + this.id + " where " + this.getBildgruppeSQL();
                this.sqlite.executeCommand(sql);
            }
            catch(Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// prüft den Status der Startnummern. Dabei wird auch die Gruppe noch einmal an alle zugehörigen Bilder geschrieben
        /// </summary>
        public void checkStartnummerStatus()
        {
            // An unsaved group gets status none without touching the database.
            if (id < 0)
            {
                this.startstatus = StartnummerStatus.none; 
                return;
            }
            string sql = "";
            try
            {
                this.setJuryIDinBilder();
                //Anzahl der Bilder mit Startnummer > -1
                sql = "select count (BILD_STARTNR) from BILDER where " + this.getBildgruppeSQL() + " AND BILD_STARTNR>-1";
                DataTable dt = this.sqlite.executeQuery(sql);
                long startnummernZahl = (long)dt.Rows[0][0];
                //Anzahl der Bilder in der Gruppe
                sql = "select count (BILD_STARTNR) from BILDER where " + this.getBildgruppeSQL();
                dt = this.sqlite.executeQuery(sql);
                long alleBilder = (long)dt.Rows[0][0];
                //Vergleich beider Zahlen.
                if(alleBilder == startnummernZahl)
                {
                    this.startstatus = StartnummerStatus.created;
                }
                else if (alleBilder > startnummernZahl && startnummernZahl>0)
                {
                    this.startstatus = StartnummerStatus.incomplete;
                }
                else
                {
                    this.startstatus = StartnummerStatus.none; 
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            
        }
        /// <summary>
        /// liefert die Ergänzung für den SQL-Select für den Zugriff auf die Bilder der JuryGruppe
        /// </summary>
        /// <returns></returns>
        public string getBildgruppeSQL()
        {
            // Returns the condition without WHERE, e.g. " BILD_GRUPPE_ID ='A'  AND
            // BILD_JUGEND='1' " for youth. Autorgruppe.alle adds no age condition.
            string gruppenStr = "";
            string sqlstr = "";
            gruppenStr = " BILD_GRUPPE_ID ='" + sqlText(this.wtbGruppe.ID) + "' ";
            string jugendstr = "";
            if (this.autorgruppe == Wettbewerb.Autorgruppe.erwachsene)
            {
                // In SQL a NULL BILD_JUGEND fails both != '1' and = '1', so such images fall into
                // neither the adult nor the youth group.
                jugendstr = "  BILD_JUGEND !='1' ";
            }
            else if (this.autorgruppe == Wettbewerb.Autorgruppe.jugend)
            {
                jugendstr = " BILD_JUGEND='1' ";
            }
            if (jugendstr.Length > 0)
            {
                jugendstr = " AND " + jugendstr;
            }

            return gruppenStr + jugendstr;
        }

        /// <summary>
        /// maskiert Hochkommas für die Verwendung in SQL-Zeichenketten
        /// </summary>
        private static string sqlText(string text)
        {
            // Doubles every single quote, so A'B becomes A''B. null is passed through and
            // concatenates as an empty string.
            if (text == null) return null;
            return text.Replace("'", "''");
        }

        /// <summary>
        /// Speichert ein "neues" Objekt in der Datenbank und liest im Anschluss die vergebene ID
        /// </summary>
        public void save()
        {
            try
            {
                if (this.id < 0)
                {
                    insertJurygroup();
                }
                else
                {
                    string sql = "update JURYGROUPS set JURY_GROUPID='" + sqlText(this.wtbGruppe.ID) + "', JURY_AUTGRP=" + (int)this.autorgruppe +
                    " where JURY_ID=" + this.id;
                    this.sqlite.executeCommand(sql);
                }
                // Runs after insert and update alike, so the images carry the current JURY_ID.
                this.setJuryIDinBilder();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void insertJurygroup()
        {
            try
            {
                string sql = "insert into JURYGROUPS (JURY_GROUPID, JURY_AUTGRP) VALUES ('" + sqlText(this.wtbGruppe.ID) + "', " + (int)this.autorgruppe + ")";
                this.sqlite.executeCommand(sql);
                //anschließend ID des neuen Eintrages holen
                sql = "select last_insert_rowid() from JURYGROUPS";
                System.Data.DataTable dt = sqlite.executeQuery(sql);
                if (dt != null)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        long i = -1;
                        long.TryParse(row[0].ToString(), out i);
                        id = i;
                        
                    }
                }
                // This is the only place where neu is cleared.
                neu = false;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// alle Werte für Praemien in der Datenbank auf null setzen
        /// </summary>
        public void resetPraemien()
        {
            try
            {
                // Resets only images that already carry this JURY_ID.
                string sql = "update BILDER set PRAEMIE_ID=0 where JURY_ID=" + this.ID;
                this.sqlite.executeCommand(sql);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Die Jury_ID in den Bilddaten auf -1 für die Bilder der Gruppe setzen
        /// löscht also die Bilder aus der Jury
        /// </summary>
        public void deleteJurygroup()
        {
            try
            {
                
                string sql = "";
                // Only loops present in the list are removed from WERTE. readLoops must have run
                // first, otherwise the WERTE rows of unloaded loops remain.
                foreach (WTBJuryLoop l in loops)
                {
                    sql = "delete from WERTE where LOOP_ID=" + l.ID;
                    this.sqlite.executeCommand(sql);
                }
                sql = "delete from JURYLOOPS where JURY_ID=" + this.ID;
                this.sqlite.executeCommand(sql);
                sql = "delete from JURYGROUPS where JURY_ID=" + this.ID;
                this.sqlite.executeCommand(sql);
                // The images go back to no group, no start number (-1) and no prize. The object
                // itself keeps its ID and its loop list.
                sql = "update BILDER set JURY_ID=-1, PRAEMIE_ID=0, BILD_STARTNR=-1 where JURY_ID=" + this.ID;
                this.sqlite.executeCommand(sql);
                
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Implementation von IComparable
        /// vergleicht zunächst die Gruppennummer und dann die Autorgruppe
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(Object obj)
        {
            int erg = 0;
            // obj must be a WTBJuryGroup. Anything else leaves testgroup null, and the next line
            // throws NullReferenceException.
            WTBJuryGroup testgroup = obj as WTBJuryGroup;
            erg = WtbGruppe.ID.CompareTo(testgroup.WtbGruppe.ID);
            if (erg == 0)
            {
                erg = this.AutorGruppeString.CompareTo(testgroup.AutorGruppeString);
            }

            return erg;
        }

        public enum Sortorder : int
        {
            Bildnummer = 0 , Startnummer = 1
        }
        
    }
}
