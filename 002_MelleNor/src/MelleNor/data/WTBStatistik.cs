/*
 * Loads one competition's jury groups, works and jury scores from its SQLite database when
 * constructed, then serves point and work lists from memory. readData fills the works keyed by
 * image ID and attaches scores to them. It then builds a chain of lookups: land to districts,
 * district to groups, group to authors, author to works. The point methods walk this chain from
 * the top level down to each author's works and sum their PraemienWert values. The filter methods
 * narrow the walk from land to district to group to author. Every query method depends on these
 * lists, so the object is only useful after the constructor has finished.
 */
using System;
using System.Collections.Generic;
using TALDENOWettbewerb;
using TALDENOWettbewerb.data;
using EvvaTor;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using MelleNor.data.statistik;

namespace MelleNor.data
{
    /// <summary>
    /// Klasse zur Statistik.
    /// </summary>
    public class WTBStatistik
    {
        
        /// <summary>
        /// Fehlerprotokoll-Ausgabe-Methode.
        /// </summary>
        private WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);
        /// <summary>
        /// Länder-Schlüssel der Autoren mit Bezirk-ID-Listen.
        /// </summary>
        public SortedList<string, List<long>> laenderkeys;
        /// <summary>
        /// Bezirke-Schlüssel der Autoren mit Gruppen-ID-Listen.
        /// </summary>
        public SortedList<long, List<long>> bezirkekeys;
        /// <summary>
        /// Gruppen-Schlüssel der Autoren mit Autoren-ID-Listen.
        /// </summary>
        public SortedList<long, List<long>> gruppenkeys;
        /// <summary>
        /// Autoren-Schlüssel der Werke mit Bild-ID-Listen.
        /// </summary>
        public SortedList<long, List<long>> autorenkeys;

        /// <summary>
        /// Liste der Werke.
        /// </summary>
        public SortedList<long , WTBStatistikWerk> werke;
        /// <summary>
        /// Liste der WTB-Jurygroups.
        /// </summary>
        public SortedList < long, WTBJuryGroup> jurygroups;
        /// <summary>
        /// Wettbewerb.
        /// </summary>
        public Wettbewerb wtb;
        /// <summary>
        /// TALDENO-Autoren.
        /// </summary>
        private TALDENOData taldeno;
        /// <summary>
        /// Raised by one for each author that getGruppenAutorenPunkte visits when no author filter
        /// is set. Nothing in the shown code resets it, so the count grows across calls.
        /// </summary>
        private int gezaehlteAutoren = 0;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="wtb">Wettbewerb.</param>
        public WTBStatistik(Wettbewerb wtb)
        {
            // All collections are created before readData runs, because readData and its set*
            // helpers add to them directly. Any failure while loading propagates to the caller, so
            // no half-filled instance is returned.
            try
            {
                this.wtb = wtb;
                taldeno = wtb.LocalTALDENO;
                this.autorenkeys = new SortedList<long, List<long>>();
                this.laenderkeys = new SortedList<string, List<long>>();
                this.bezirkekeys = new SortedList<long, List<long>>();
                this.gruppenkeys = new SortedList<long, List<long>>();
                this.werke = new SortedList<long, WTBStatistikWerk>();
                this.jurygroups = new SortedList<long, WTBJuryGroup>();
                readData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Liste der Werke einer Jurygruppe.
        /// </summary>
        public List<WTBStatistikWerk> getWerkeByJurygroupID(long juryid, bool nurAuszeichnungen)
        {
            // Works come out in ascending BildID order because werke is a SortedList keyed by
            // image ID.
            List<WTBStatistikWerk> liste = new List<WTBStatistikWerk>();
            foreach (KeyValuePair<long, WTBStatistikWerk> pair in this.werke)
            {
                if (pair.Value.JuryID == juryid)
                {
                    // When only awards are wanted, a work counts only if its PraemieID is above
                    // zero. Otherwise every work of the jury is added.
                    if (nurAuszeichnungen && nurAuszeichnungen && pair.Value.PraemieID > 0)
                    {
                        liste.Add(pair.Value);
                    }
                    else if (!nurAuszeichnungen)
                    {
                        liste.Add(pair.Value);
                    }
                }
            }
         
            return liste;
        }

        /// <summary>
        /// Liste der Werke nach WTB-Gruppen sortiert.
        /// </summary>
        public SortedList<string, List<WTBStatistikWerk>> getWerkeProWtbgruppe()
        {
            // Groups works by their WtbGruppeID string. Inside each list the works keep ascending
            // BildID order from werke.
            SortedList<string, List<WTBStatistikWerk>> sl = new SortedList<string, List<WTBStatistikWerk>>();
            WTBStatistikWerk item;
            List<WTBStatistikWerk> liste;
            foreach (KeyValuePair<long, WTBStatistikWerk> pair in this.werke)
            {
                item = pair.Value;
                if (sl.ContainsKey(item.WtbGruppeID))
                {
                    sl[item.WtbGruppeID].Add(item);
                }
                else
                {
                    liste = new List<WTBStatistikWerk>();
                    liste.Add(item);
                    sl.Add(item.WtbGruppeID, liste);
                }
            }
            return sl;
        }

        /// <summary>
        /// Gibt die Praemie mit gegebener ID zurück.
        /// </summary>
        /// <param name="id">ID der Praemie.</param>
        /// <returns>Die Praemie.</returns>
        public WTBPraemie getPraemieByID(long id)
        {
            try
            {
                // The long id is cast to int and used as the index into WtbPraemien. A lookup
                // failure is passed on to the caller.
                return this.wtb.WtbPraemien[(int)id];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Statistik je Gruppe.
        /// </summary>
        /// <returns>Liste der Gruppenpunkte.</returns>
        public List<JuryGruppenPunkte> getGruppenPunkte(PunkteFilter filter)
        {
            // With no land filter, every land in the participant data is walked. Each land ID must
            // then be a key in laenderkeys, or the indexer throws. Groups without scored authors
            // still produce an entry with zero points.
            List<JuryGruppenPunkte> liste = new List<JuryGruppenPunkte>();

            if (filter.landid.Length == 0)
            {
                foreach (TALDENOLand land in this.taldeno.Laender.Values)
                {
                    foreach (long bezid in this.laenderkeys[land.ID])
                    {
                        foreach (long grpid in this.bezirkekeys[bezid])
                        {
                            liste.Add(this.getGruppePunkte(grpid, bezid, filter, false));
                        }
                    }
                }
            }
            else if (filter.bezid > -1)
            {
                // A district filter takes precedence over the land ID. A group filter inside it
                // reduces the result to that single group.
                if (filter.grpid > -1)
                {
                    liste.Add(this.getGruppePunkte(filter.grpid, filter.bezid, filter, false));
                }
                else
                {
                    foreach (long grpid in this.bezirkekeys[filter.bezid])
                    {
                        liste.Add(this.getGruppePunkte(grpid, filter.bezid, filter, false));
                    }
                }
            }
            else
            {
                // Only the land is set, so every group in every district of that land is included.
                foreach (long bezid in this.laenderkeys[filter.landid])
                {
                        foreach (long grpid in this.bezirkekeys[bezid])
                        {
                            liste.Add(this.getGruppePunkte(grpid, bezid, filter, false));
                        }
                }
            }


            // Ordering is decided by JuryGruppenPunkte's own comparison.
            liste.Sort();
            return liste;
        }



        /// <summary>
        /// Gruppenpunktestatistik.
        /// </summary>
        /// <param name="grpid">Gruppe-ID.</param>
        /// <param name="bezid">Bezirk-ID.</param>
        /// <returns>Gruppenpunkte.</returns>
        private JuryGruppenPunkte getGruppePunkte(long grpid, long bezid, PunkteFilter filter, bool mitJugend)
        {

            // Sums an author-level breakdown into one group total. The only caller always passes
            // mitJugend as false, so authors flagged as youth are left out of group totals.
            List<JuryAutorenPunkte> mlPunkteListe = new List<JuryAutorenPunkte>();
            TALDENOBezirk bezirk = taldeno.Bezirke[bezid];
            JuryAutorenPunkte mlPunkte;
            foreach (long mlid in this.gruppenkeys[grpid])
            {

                mlPunkte = this.getAutorPunkte(mlid);
                // A null result means the author has no loaded works.
                if (mlPunkte == null)
                    continue;
                // Authors with fewer than one point are skipped, so they neither add to the total
                // nor appear in the breakdown.
                if (mlPunkte.Punkte <1)
                    continue;
                if (mitJugend)
                {
                    mlPunkteListe.Add(mlPunkte);
                    continue;
                }
                else if (!mlPunkte.Jugend)
                    mlPunkteListe.Add(mlPunkte);
                
            }

            // The list is sorted with JuryAutorenPunkte's comparison, and clipping keeps whichever
            // entries come first in that order.
            mlPunkteListe.Sort();
            int pkte = 0;
            // Iterates from the back so that removing entry i does not shift the indices still to
            // be visited. Example: five authors and clippvalue 3 remove indices 4 and 3, and the
            // points of indices 0 to 2 are summed. Without clipping, every remaining author is
            // summed.
            for (int i = mlPunkteListe.Count - 1; i >= 0; i--)
            {
                if (filter.clipping)
                {
                    if (i < filter.clippvalue)
                    {
                        pkte += mlPunkteListe[i].Punkte;
                    }
                    else
                    {
                        mlPunkteListe.Remove(mlPunkteListe[i]);
                    }
                }
                else
                    pkte += mlPunkteListe[i].Punkte;                
            }
            // The group and district must exist in the participant data, because their number,
            // names and land ID label the result.
            TALDENOGruppe grp = taldeno.Gruppen[grpid];
            JuryGruppenPunkte gruppePkte = new JuryGruppenPunkte( pkte, grp.NummerAsString, grp.Name, bezirk.Name, bezirk.LandID);
            gruppePkte.Autorenpunkte = mlPunkteListe;
            
            return gruppePkte;
        }

        /// <summary>
        /// Liste mit den Punkten aller Autoren in absteigender Reihenfolge.
        /// </summary>
        public List<JuryAutorenPunkte> getAlleAutorenPunkte()
        {
            // Walks every known author, including those without works, for whom getAutorPunkte
            // returns null. Only authors with more than zero points are kept.
            List<JuryAutorenPunkte> liste = new List<JuryAutorenPunkte>();
            JuryAutorenPunkte pkte;
            foreach (TALDENOAutor aut in this.taldeno.Autoren.Values)
            {
                pkte = getAutorPunkte(aut.ID);
                if (pkte != null && pkte.Punkte>0)
                    liste.Add(pkte);
            }
            liste.Sort();
            return liste;
        }

        /// <summary>
        /// Punktestatistik nach Auswahlfilter.
        /// </summary>
        /// <param name="filter">Auswahlfilter.</param>
        public List<JuryAutorenPunkte> getAutorenPunkte(PunkteFilter filter)
        {
            List<JuryAutorenPunkte> liste = new List<JuryAutorenPunkte>();
            // With a land set, the district, group and author filters are applied further down the
            // chain. Without one, getLandAutorenPunkte runs once for each land with the same
            // filter, and the results are concatenated unsorted.
            if (filter.landid.Length > 0) // Automatisch auch nach Bezirk- und Gruppe-Filter
                liste = this.getLandAutorenPunkte(filter.landid, filter);
            else
            {
                foreach (TALDENOLand land in this.taldeno.Laender.Values)
                {
                    liste.AddRange(this.getLandAutorenPunkte(land.ID, filter));
                }
            }

            return liste;
        }


        /// <summary>
        /// Punktestatistik für ein Land.
        /// </summary>
        /// <param name="landid">Land-id.</param>
        /// <param name="filter">Filter.</param>
        /// <returns>Liste der Mitgliederpunkte.</returns>
        public List<JuryAutorenPunkte> getLandAutorenPunkte(string landid, PunkteFilter filter)
        {
            TALDENOLand land = this.taldeno.Laender[landid];
            List<JuryAutorenPunkte> liste = new List<JuryAutorenPunkte>();
            // A set district ID is used as given, whatever land was passed in. Otherwise every
            // district recorded for the land in laenderkeys is visited.
            if (filter.bezid >= 0) // Automatisch auch nach Gruppe-Filter
                liste.AddRange(this.getBezirkAutorenPunkte(filter.bezid, filter));
            else
            {
                foreach (long bezid in this.laenderkeys[landid])
                {
                    liste.AddRange(this.getBezirkAutorenPunkte(bezid, filter));
                }
            }
            return liste;
        }


        /// <summary>
        /// Punktestatistik für eine Bezirk.
        /// </summary>
        /// <param name="bezid">Bezirk-id.</param>
        /// <param name="filter">Filter.</param>
        /// <returns>Liste der Mitgliederpunkte.</returns>
        public List<JuryAutorenPunkte> getBezirkAutorenPunkte(long bezid, PunkteFilter filter)
        {
            List<JuryAutorenPunkte> liste = new List<JuryAutorenPunkte>();
            TALDENOBezirk bezirk = taldeno.Bezirke[bezid];
            // A set group ID replaces the passed district's groups entirely.
            if (filter.grpid >= 0) // Automatisch auch nach Autor-Filter
                liste.AddRange(this.getGruppenAutorenPunkte(filter.grpid, filter));
            else
            {
                foreach (long grpid in this.bezirkekeys[bezid])
                {
                    liste.AddRange(this.getGruppenAutorenPunkte(grpid, filter));
                }
            }

            return liste;
        }

        /// <summary>
        /// Punktestatistik für eine Gruppe.
        /// </summary>
        /// <param name="grpid">Gruppe-id.</param>
        /// <param name="filter">Filter.</param>
        /// <returns>Liste der Mitgliederpunkte.</returns>
        public List<JuryAutorenPunkte> getGruppenAutorenPunkte(long grpid, PunkteFilter filter)
        {
            TALDENOGruppe gruppe = taldeno.Gruppen[grpid];
            List<JuryAutorenPunkte> liste = new List<JuryAutorenPunkte>();
            JuryAutorenPunkte pkte;
            // With an author filter, that author's points are returned even when they are zero,
            // and only a null result (no works) is dropped. The group ID plays no part in this
            // branch.
            if (filter.autid >= 0)
            {
                pkte = this.getAutorPunkte(filter.autid);
                if (pkte != null)
                {
                    liste.Add(pkte);
                }
            }
            else
            {
                foreach (long autid in this.gruppenkeys[grpid])
                {
                    // Counts every author of the group before the points check, including those
                    // later dropped for zero points.
                    this.gezaehlteAutoren++;
                    pkte = this.getAutorPunkte(autid);
                    if (pkte != null)
                    {
                        if (pkte.Punkte > 0)
                            liste.Add(pkte);
                    }
                }
            }
            return liste;
        }

        /// <summary>
        /// Punkte pro Autor.
        /// </summary>
        /// <param name="autid">Autor-id.</param>
        /// <returns>Punkteliste.</returns>
        public JuryAutorenPunkte getAutorPunkte(long autid)
        {
            // Authors without any loaded work have no entry here and yield null, which callers
            // treat as "skip".
            if (!this.autorenkeys.ContainsKey(autid))
            {
                return null;
            }
            bool jug = false;
            TALDENOAutor aut = this.taldeno.Autoren[autid];

            int pkte = 0;
            // Example: works worth 3 and 0 points, one of them flagged as youth, give 3 points and
            // a youth flag of true. One youth work is enough to flag the whole author.
            foreach (long werkid in this.autorenkeys[autid])
            {
                if (this.werke[werkid].isJugend)
                    jug = true;
                pkte += this.werke[werkid].PraemienWert; 
            }

            // The display name is built as Name1, a space, then Vorname.
            return new JuryAutorenPunkte(pkte, autid, aut.TALDENONummer, aut.Name1+" "+aut.Vorname, jug, aut.GruppenName, aut.BezirkName, aut.LandID);
        }

        /// <summary>
        /// Liste der Werke, die der Autor eingesandt hat (nach wertung sortiert).
        /// </summary>
        /// <param name="autid">Autor-ID.</param>
        /// <param name="mitPunkten">Einschränkung auf Werke mit Wertung.</param>
        /// <returns>Liste der Werke.</returns>
        public List<WTBStatistikWerk> getWerkeByAutor(long autid, bool mitPunkten)
        {
            List<WTBStatistikWerk> liste = new List<WTBStatistikWerk>();
            // The author must have at least one loaded work, or the autorenkeys indexer throws.
            // With mitPunkten set, only works with PraemienWert above zero are kept.
            foreach (long werkid in this.autorenkeys[autid])
            {
                if (!mitPunkten || this.werke[werkid].PraemienWert > 0)
                    liste.Add(this.werke[werkid]);
            }
            liste.Sort(new WerkPunkteComparer(true));
            return liste;
          
        }

        /// <summary>
        /// Alle Wtbgruppen mit den dazugehörigen JuryGruppen.
        /// </summary>
        /// <returns>Liste.</returns>
        public SortedList<string , List<WTBJuryGroup>> getJurygroupsSortByWTBGroup()
        {
            SortedList<string, List<WTBJuryGroup>> sl = new SortedList<string, List<WTBJuryGroup>>();
            List<WTBJuryGroup> jurygroupliste = new List<WTBJuryGroup>(jurygroups.Values);
            // Orders jury groups by WtbGruppe ID, then by AutorGruppe. The final Compare against
            // zero turns the raw difference into -1, 0 or 1.
            jurygroupliste.Sort(delegate(WTBJuryGroup g1, WTBJuryGroup g2)
            {
                int i = 0;
                i = g1.WtbGruppe.ID.CompareTo(g2.WtbGruppe.ID);
                if (i == 0)
                {
                    i = g1.AutorGruppe.CompareTo(g2.AutorGruppe);
                }
                // Example: IDs equal and AutorGruppe comparing to 5 gives Compare(5, 0) = 1.
                return Comparer<int>.Default.Compare(i, 0);
            });
            List<WTBJuryGroup> jliste;
            // Because the list is already sorted, each per-group list receives its jury groups in
            // AutorGruppe order.
            foreach (WTBJuryGroup item in jurygroupliste)
            {
                if (!sl.ContainsKey(item.WtbGruppe.ID))
                {
                    jliste = new List<WTBJuryGroup>();
                    sl.Add(item.WtbGruppe.ID, jliste);                            
                }
                    sl[item.WtbGruppe.ID].Add(item);
                }
             return sl;
        }

        /// <summary>
        /// Einlesen der Daten aus der Datenbank.
        /// </summary>
        private void readData()
        {
            try
            {

                // Jury groups are loaded first, together with their loops and each loop's scores.
                // Score rows read later resolve their loop through getLoop, which only searches
                // these groups.
                string cmdstr = "select * from JURYGROUPS order by JURY_GROUPID, JURY_AUTGRP";

                DataTable result = wtb.Sqlite.executeQuery(cmdstr);
                WTBJuryGroup group;



                foreach (DataRow row in result.Rows)
                {
                    group = new WTBJuryGroup(wtb, row);
                    // Loops must be read before their scores can be read. jurygroups.Add throws if
                    // two rows share the same group ID.
                    group.readLoops();
                    foreach (WTBJuryLoop current in group.Loops)
                    {
                        current.readWertungen();
                    }
                    this.jurygroups.Add(group.ID, group);
                }

                // The inner join with JURYGROUPS loads only images whose JURY_ID matches a jury
                // group. Images without a jury assignment never enter werke or the author lists.
                cmdstr = "select BILDER.BILD_ID,BILD_NUMMER, AUT_ID, BILD_THEMA_ID,BILD_KAT_ID, ";
                cmdstr += "BILD_GRUPPE_ID,BILD_TITEL, BILD_DATEI, BILD_JUGEND,BILD_STARTNR,";
                cmdstr += "JURYGROUPS.JURY_ID, PRAEMIE_ID from BILDER,  JURYGROUPS where JURYGROUPS.JURY_ID=BILDER.JURY_ID  order by BILDER.BILD_ID";
                
                result = this.wtb.Sqlite.executeQuery(cmdstr);

                WTBStatistikWerk werk;

                foreach (DataRow row in result.Rows)
                {
                     werk = new WTBStatistikWerk(wtb, wtb.LocalTALDENO, row);
                   
                    this.werke.Add(werk.BildID, werk);
                    // Each work is registered under its author here, so autorenkeys ends up
                    // holding only authors who have at least one loaded work. werke.Add throws on
                    // a duplicate BildID.
                    this.setAutor(werk.TaldenoAutorID, werk.BildID);
                }

                // Scores are read ordered by LOOP_NR, so addWertung receives each work's scores in
                // loop order.
                cmdstr = "select WERTE.LOOP_ID, WERTE.BILD_ID, SUMME, WERTE, AUT_ID  from ";
                cmdstr += "WERTE, JURYLOOPS, BILDER  where WERTE.LOOP_ID=JURYLOOPS.LOOP_ID AND BILDER.BILD_ID=WERTE.BILD_ID order by LOOP_NR";


                
                result = wtb.Sqlite.executeQuery(cmdstr);
                
                foreach (DataRow row in result.Rows)
                {
                    long bildid = (long)row["BILD_ID"];
                    // The cast requires BILD_ID to be stored as a 64-bit integer. A score whose
                    // image was not loaded, for example because it lacked a jury group, is
                    // reported in a message box and otherwise ignored.
                    if (this.werke.ContainsKey(bildid))
                    {
                        // getLoop returns null when no loaded jury group owns this LOOP_ID, and
                        // that null is handed to WTBWertung unchanged.
                        WTBJuryLoop loop = getLoop((long)row["LOOP_ID"]);
                        WTBWertung wtg = new WTBWertung(loop, row);
                        this.werke[bildid].addWertung(wtg);
                    }
                    else
                        MessageBox.Show("WTBStatistik: Wertung ohne Bild!");
                }

                // Order matters: setBezirke reads the keys that setGruppen wrote, and setLaender
                // reads the keys that setBezirke wrote.
                this.setGruppen();
                this.setBezirke();
                this.setLaender();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public WTBJuryLoop getLoop(long loopid)
        {
            // Linear search over every loop of every jury group. The first loop with a matching ID
            // wins, and null is returned if none matches.
            foreach (WTBJuryGroup group in this.jurygroups.Values)
            {
                foreach (WTBJuryLoop loop in group.Loops)
                {
                    if (loop.ID == loopid)
                    {
                        return loop;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Merkt sich die BildIds des Autors.
        /// </summary>
        /// <param name="autorID">Autor-ID.</param>
        /// <param name="bildID">BildID.</param>
        private void setAutor(long autorID, long bildID)
        {
            try
            {
                // The author is looked up in the participant data before the list is created or
                // extended, so every work ID is appended to its author's list in BildID order.
                TALDENOAutor aut = wtb.LocalTALDENO.getAutorByID(autorID);
                if (!this.autorenkeys.ContainsKey(aut.ID))
                    this.autorenkeys.Add(autorID, new List<long>());
                this.autorenkeys[autorID].Add(bildID);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sortiert die Autoren nach Gruppe.
        /// </summary>
        private void setGruppen()
        {
            try
            {
                TALDENOAutor autor;
                TALDENOGruppe grp;

                // jede Gruppe der Teilnehmerdaten, auch ohne jurierte Werke (leere Autorenliste), damit auch ihr Bezirk und Land
                foreach (long id in this.taldeno.Gruppen.Keys)
                    this.gruppenkeys.Add(id, new List<long>());

                // autorenkeys only holds authors with loaded works, so only those authors are
                // filed under their group. Groups from the participant data stay in the list with
                // no authors.
                foreach (long id in this.autorenkeys.Keys)
                {
                    autor = this.taldeno.getAutorByID(id);

                    grp = this.wtb.LocalTALDENO.getGruppeByID(autor.GruppenID);

                    if (!this.gruppenkeys.ContainsKey(grp.ID))
                        this.gruppenkeys.Add(grp.ID, new List<long>());
                    this.gruppenkeys[grp.ID].Add(autor.ID);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sortiert die Gruppen nach Bezirk.
        /// </summary>
        private void setBezirke()
        {

            TALDENOGruppe grp;
            TALDENOBezirk bezirk;
            // Each group key appears once, so each group is listed exactly once under its
            // district. The lists come out in ascending group ID order because gruppenkeys is
            // sorted.
            foreach (long id in this.gruppenkeys.Keys)
            {
                grp = this.taldeno.getGruppeByID(id);
                 bezirk = this.taldeno.getBezirkByID(grp.BezirkID);

                 if (!this.bezirkekeys.ContainsKey(bezirk.ID))
                     this.bezirkekeys.Add(bezirk.ID, new List<long>());
                 this.bezirkekeys[bezirk.ID].Add(grp.ID);
            }
        }


        /// <summary>
        /// Sortiert die Bezirke nach Land.
        /// </summary>
        private void setLaender()
        {

            TALDENOBezirk bezirk;
            TALDENOLand land;
            // Every district that owns at least one group is attached to its land. Because
            // setGruppen adds every known group, this covers every land that has a group, even one
            // without scored works.
            foreach (long id in this.bezirkekeys.Keys)
            {
                bezirk = this.taldeno.getBezirkByID(id);
                land = this.taldeno.getLandByID(bezirk.LandID);

                if (!this.laenderkeys.ContainsKey(land.ID))
                    this.laenderkeys.Add(land.ID, new List<long>());
                this.laenderkeys[land.ID].Add(bezirk.ID);
            }
        }
    }
}
