/*
 * Writes one "Statistik" worksheet into an Excel XML spreadsheet that the caller writes through
 * the passed XmlWriter. After the title and two captions, the constructor hands the writer to
 * renderWerkeVerteilung for the table of submitted works per competition group. It then hands it
 * to renderBeteiligung for the participation counts and the per-district breakdown. The rowcount
 * field carries the row index from one step to the next, so each section's ss:Index values
 * continue where the previous section stopped. The caller must have bound the ss and x prefixes,
 * and any exception ends up in the error-log delegate.
 */
using System;
using System.Collections.Generic;

namespace MelleNor.ausgaben
{
    class XMLStatistik 
    {
        data.WTBStatistik data = null;
        TALDENOWettbewerb.Wettbewerb wtb = null;
        /// <summary>
        /// First holds the declared row total, then the index of the last written row, and is
        /// shared by both render methods.
        /// </summary>
        int rowcount;
        

        internal TALDENOWettbewerb.WriteToWTBErrolog ERR = new TALDENOWettbewerb.WriteToWTBErrolog(TALDENOWettbewerb.WTBDelegates.WriteToErrorLog);

        public XMLStatistik(System.Xml.XmlWriter writer, data.WTBStatistik data, TALDENOWettbewerb.Wettbewerb wtb)
        {
            this.data = data;
            this.wtb = wtb;
        
            try
            {
                // je Bezirk seine Zeile, die Gruppenzeilen und eine Leerzeile; je Wettbewerbsgruppe eine Zeile der Werkverteilung
                rowcount = 2 * data.bezirkekeys.Count + data.gruppenkeys.Count + data.getJurygroupsSortByWTBGroup().Count + 30;

                writer.WriteStartElement("Worksheet");
                writer.WriteAttributeString("ss", "Name", null, "Statistik");

                writer.WriteStartElement("Table");
                writer.WriteAttributeString("ss", "ExpandedColumnCount", null, "8");
                writer.WriteAttributeString("ss", "ExpandedRowCount", null, rowcount.ToString());
                writer.WriteAttributeString("x", "FullColumns", null, "1");
                writer.WriteAttributeString("x", "FullRows", null, "1");
                writer.WriteAttributeString("ss", "DefaultColumnWidth", null, "60");
                
                // Only four columns get widths. The first is fixed at 124.5 for the labels and the
                // other three keep the default width, matching the four-column merges used for the
                // captions.
                for (int x = 0; x < 4; x++)
                {
                    //Column
                    writer.WriteStartElement("Column");
                    if (x == 0)
                    {
                        writer.WriteAttributeString("ss", "Width", null, "124.5");
                    }
                    else
                    {
                        writer.WriteAttributeString("ss", "AutoFitWidth", null, "0");
                    }
                    writer.WriteEndElement();
                   
                }

                //Titel
                writer.WriteStartElement("Row");
                // No ss:Index is given, so this title row is row 1. MergeAcross 3 spreads the
                // title over columns A to D.
                writer.WriteAttributeString("ss", "Height", null, "18");
                    writer.WriteStartElement("Cell");
                    writer.WriteAttributeString("ss", "MergeAcross", null, "3");
                    writer.WriteAttributeString("ss", "StyleID", null, "s31");
                    writer.WriteStartElement("Data");
                    writer.WriteAttributeString("ss", "Type", null, "String");
                    writer.WriteValue(wtb.Titel);
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                writer.WriteEndElement();


                //Statistik
                writer.WriteStartElement("Row");
                writer.WriteAttributeString("ss", "Index", null, "3");
                writer.WriteAttributeString("ss", "Height", null, "15.75");
                    writeCell(writer, "s32", "Statistik", 3);
                writer.WriteEndElement();


                //Werkverteilung
                writer.WriteStartElement("Row");
                writer.WriteAttributeString("ss", "Index", null, "5");
                    writeCell(writer, "DefaultFett", "Eingereichte Werke", 3);
                writer.WriteEndElement();
                // The works table starts at row 7, which leaves row 6 empty under the caption in
                // row 5.
                rowcount = 7;
                // renderWerkeVerteilung must run first, because it leaves rowcount on its last
                // written row, and renderBeteiligung moves on from there.
                renderWerkeVerteilung(writer);

                renderBeteiligung(writer);

                writer.WriteEndElement();
                writer.WriteEndElement();

            }
            catch (Exception ex)
            {
                ERR("Fehler beim Export der Statistikdaten\n" + ex.Message, ex, true);
            }
        }

        


        /// <summary>
        /// Beteiligung an TALDENO
        /// </summary>
        private void renderBeteiligung(System.Xml.XmlWriter writer)
        {
            // Moving two rows on leaves one row empty. A sum row at 10 puts this heading at 12; if
            // the works table was skipped, rowcount is still 7 and the heading goes to row 9.
            rowcount += 2;
            writer.WriteStartElement("Row");
            writer.WriteAttributeString("ss", "Index", null, rowcount.ToString());
                writeCell(writer, "DefaultFett", "Beteiligung", 0);
            writer.WriteEndElement();
            rowcount ++;
            writer.WriteStartElement("Row");
            writer.WriteAttributeString("ss", "Index", null, rowcount.ToString());
                // The label spans two columns through merge 1, so the count lands in column C.
                writeCell(writer, "Default", "Bezirke:",1);
                writeCell(writer, "Default", wtb.LocalTALDENO.Bezirke.Count, 0);
            writer.WriteEndElement();

            rowcount++;
            writer.WriteStartElement("Row");
            writer.WriteAttributeString("ss", "Index", null, rowcount.ToString());
                writeCell(writer, "Default", "Gruppen:", 1);
                writeCell(writer, "Default", wtb.LocalTALDENO.Gruppen.Count, 0);
            writer.WriteEndElement();

            rowcount++;
            writer.WriteStartElement("Row");
            writer.WriteAttributeString("ss", "Index", null, rowcount.ToString());
                writeCell(writer, "Default", "Autoren:", 1);
                writeCell(writer, "Default", wtb.LocalTALDENO.Autoren.Count, 0);
            writer.WriteEndElement();

            // Districts are copied into a list and sorted by their number text. The comparison is
            // on strings, so "10" sorts before "2".
            List<EvvaTor.TALDENOBezirk> list = new List<EvvaTor.TALDENOBezirk>(wtb.LocalTALDENO.Bezirke.Values);
            list.Sort(delegate(EvvaTor.TALDENOBezirk B1, EvvaTor.TALDENOBezirk b2)
            {
                return Comparer<string>.Default.Compare(B1.NummerAsString, b2.NummerAsString);
            });
            // Leaves one empty row after the author count, before the district table heading.
            rowcount += 2;
            writer.WriteStartElement("Row");
            writer.WriteAttributeString("ss", "Index", null, rowcount.ToString());
                writeCell(writer, "DefaultFett", "Bezirk", 0);
                writeCell(writer, "DefaultFett", "Gruppen", 0);
                writeCell(writer, "DefaultFett", "Autoren", 0);
            writer.WriteEndElement();
            foreach (EvvaTor.TALDENOBezirk bez in list)
            {
                rowcount++;
                writer.WriteStartElement("Row");
                writer.WriteAttributeString("ss", "Index", null, rowcount.ToString());
                int anz = 0;
                List<EvvaTor.TALDENOGruppe> gruppenliste = new List<EvvaTor.TALDENOGruppe>();

                writeCell(writer, "Default", bez.NummerAsString + " " + bez.Name, 0);
                // The group keys for this district come from data.bezirkekeys, while the group
                // records themselves are looked up in the local TALDENO collection.
                foreach (long gruppenkey in this.data.bezirkekeys[bez.ID])
                {
                    gruppenliste.Add(wtb.LocalTALDENO.Gruppen[gruppenkey]);
                }
                // Both sort keys start with the same district number, so the order is decided by
                // the group numbers, again compared as text.
                gruppenliste.Sort(delegate(EvvaTor.TALDENOGruppe g1, EvvaTor.TALDENOGruppe g2)
                {
                    string g1c = bez.NummerAsString + g1.NummerAsString;
                    string g2c = bez.NummerAsString + g2.NummerAsString;
                    return Comparer<string>.Default.Compare(g1c, g2c);
                }
                );
                foreach (EvvaTor.TALDENOGruppe gruppe in gruppenliste)
                {
                    // Each group's entry count in gruppenkeys is added up. Two groups with 12 and
                    // 9 entries give the detail "(2 Gruppen 21 Autoren)".
                    anz += this.data.gruppenkeys[gruppe.ID].Count;
                }
                string detail = "(" + this.data.bezirkekeys[bez.ID].Count.ToString() + " Gruppen " + anz.ToString() + " Autoren)";
                writeCell(writer, "Default", detail, 0);
                
                writer.WriteEndElement();

                
                // One row per group follows the district row. Its empty first cell puts the group
                // name in column B and its count in column C.
                foreach (EvvaTor.TALDENOGruppe grp in gruppenliste)
                {
                    rowcount ++;
                    writer.WriteStartElement("Row");
                    writer.WriteAttributeString("ss", "Index", null, rowcount.ToString());
                        writeCell(writer, "Default", "", 0);
                        writeCell(writer, "Default", grp.NummerAsString + " " + grp.Name, 0);
                        writeCell(writer, "Default", this.data.gruppenkeys[grp.ID].Count, 0);
                    writer.WriteEndElement();
                }

                rowcount++;
            }
         }


        /// <summary>
        /// Verteilung der eingereichten Werke
        /// </summary>
        private void renderWerkeVerteilung(System.Xml.XmlWriter writer)
        {
            // Running totals across all rows: adults, everything not marked adult, and overall.
            int anzreg = 0;
            int anzgruppe = 0;
            int anzjugend = 0;
            int anzalle = 0;

            SortedList<string, List<data.WTBJuryGroup>> list = this.data.getJurygroupsSortByWTBGroup();

            // The table is written only for competitions with a youth section; otherwise nothing
            // is written here and rowcount stays at 7.
            if (wtb.hasJugend)
            {
                //Kopf
                writer.WriteStartElement("Row");
                writer.WriteAttributeString("ss", "Index", null, rowcount.ToString());
                    writeCell(writer, "Default", "", 0);
                    writeCell(writer, "Default", "Erw.", 0);
                    writeCell(writer, "Default", "Jgd.", 0);
                    writeCell(writer, "Default", "Alle", 0);
            
                writer.WriteEndElement();
                
                rowcount ++;
                // Keys come from a SortedList, so rows appear in key order. Each row shows the
                // key, one cell per jury group in list order, and the sum of those groups.
                foreach (KeyValuePair<string, List<data.WTBJuryGroup>> eintrag
                    in list)
                {
                    writer.WriteStartElement("Row");
                    writer.WriteAttributeString("ss", "Index", null, rowcount.ToString());
                        writeCell(writer, "Default", eintrag.Key.ToString(), 0);
                
                        List<data.WTBJuryGroup> groups = eintrag.Value;
                        // Reset for each row so the last cell holds only this key's total.
                        // Erwachsene 12 and a youth group with 5 give the cells 12, 5 and 17.
                        anzgruppe = 0;
                        foreach (data.WTBJuryGroup g in groups)
                        {
                            writeCell(writer, "Default", g.AnzahlBilder, 0);
                            anzgruppe += g.AnzahlBilder;
                            // Any jury group not marked Erwachsene counts towards the youth total.
                            if (g.AutorGruppe == TALDENOWettbewerb.Wettbewerb.Autorgruppe.Erwachsene)
	                        {
                                anzreg += g.AnzahlBilder;
	                        }
                            else
                            {
                                anzjugend += g.AnzahlBilder;
                            }
                            anzalle += g.AnzahlBilder;
                        }
                        writeCell(writer, "Default", anzgruppe, 0);

                    writer.WriteEndElement();
                rowcount ++;
                }
                // The sum row takes the index after the last key row. rowcount is not increased
                // afterwards, so renderBeteiligung counts on from this row.
                writer.WriteStartElement("Row");
                writer.WriteAttributeString("ss", "Index", null, rowcount.ToString());
                    writeCell(writer, "Default", "Summe", 0);
                    writeCell(writer, "Default", anzreg, 0);
                    writeCell(writer, "Default", anzjugend, 0);
                    writeCell(writer, "Default", anzalle, 0);

                writer.WriteEndElement();
            }
        }
        /// <summary>
        /// Writes a String cell; a merge above 0 spans merge + 1 columns, so 3 spans A to D for the
        /// captions.
        /// </summary>
        public void writeCell(System.Xml.XmlWriter writer, string styleID, string value, int merge)
        {
            writer.WriteStartElement("Cell");
            writer.WriteAttributeString("ss", "StyleID", null, styleID);
            if (merge>0)
            {
                writer.WriteAttributeString("ss", "MergeAcross", null, merge.ToString() );
            }
            writer.WriteStartElement("Data");
            writer.WriteAttributeString("ss", "Type", null, "String");
            writer.WriteValue(value);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
        /// <summary>
        /// Number-typed counterpart, used for all counts so the spreadsheet can compute with them.
        /// </summary>
        public void writeCell(System.Xml.XmlWriter writer, string styleID, int value , int merge)
        {
            writer.WriteStartElement("Cell");
            writer.WriteAttributeString("ss", "StyleID", null, styleID);
            if (merge > 0)
            {
                writer.WriteAttributeString("ss", "MergeAcross", null, merge.ToString());
            }
            writer.WriteStartElement("Data");
            writer.WriteAttributeString("ss", "Type", null, "Number");
            writer.WriteValue(value.ToString());
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
    }
}
