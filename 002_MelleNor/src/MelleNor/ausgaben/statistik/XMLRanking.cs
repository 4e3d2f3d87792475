/*
 * Writes two worksheets, a group ranking followed by an author ranking, into an Excel XML
 * spreadsheet (SpreadsheetML) that the caller writes through the passed XmlWriter. The constructor
 * does all the work, so its call order fixes the sheet order. The caller must already have opened
 * the Workbook element and bound the ss and x prefixes, because every attribute here is written
 * with a null namespace and relies on those bindings. Both render methods share rowcount, and an
 * exception inside either of them goes to the error-log delegate instead of propagating.
 */
using System;
using System.Collections.Generic;
using TALDENOWettbewerb;
namespace MelleNor.ausgaben
{
    class XMLRanking
    {
        System.Xml.XmlWriter writer = null;
        data.WTBStatistik data = null;
        Wettbewerb wtb = null;
        /// <summary>
        /// Used twice per sheet: first as the declared row total, then reset and advanced as the
        /// index of the current row.
        /// </summary>
        int rowcount = 0;

        internal WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);

        public XMLRanking(System.Xml.XmlWriter writer, data.PunkteFilter filter, data.WTBStatistik data, Wettbewerb wtb)
        {
            this.writer = writer;
            this.data = data;
            this.wtb = wtb;
           
            renderGruppenPunkte(filter);
            renderAutorenPunkte();

        }



        public void renderGruppenPunkte(data.PunkteFilter filter)
        {
            try
            {
                // Eight Column elements are written below to match the declared column count,
                // though only three columns are filled.
                int cols = 8;
                List<data.statistik.JuryGruppenPunkte> punkte = this.data.getGruppenPunkte(filter);
                // Group rows start at index 4 (see below), so the last one is at Count + 3 and
                // Count + 4 covers it. ss:ExpandedRowCount must not be below the highest row index
                // written.
                rowcount = punkte.Count + 4;

                //workbooksheet mit Section anlegen

                writer.WriteStartElement("Worksheet");
                writer.WriteAttributeString("ss", "Name", null, "Gruppenwertung");

                writer.WriteStartElement("Table");
                writer.WriteAttributeString("ss", "ExpandedColumnCount", null, cols.ToString());
                writer.WriteAttributeString("ss", "ExpandedRowCount", null, rowcount.ToString());
                writer.WriteAttributeString("x", "FullColumns", null, "1");
                writer.WriteAttributeString("x", "FullRows", null, "1");
                writer.WriteAttributeString("ss", "DefaultColumnWidth", null, "60");
                for (int x = 0; x < cols; x++)
                {
                    //Column
                    writer.WriteStartElement("Column");
                    writer.WriteAttributeString("ss", "AutoFitWidth", null, "0");
                    writer.WriteEndElement();

                }

                rowcount = 1;

                //Erste Zeile mit Titel
                string text = "Beste Gruppen";
                // With clipping on, the title says how many top authors count: clippvalue 5 gives
                // "Beste Gruppen, ermittelt aus den Punkten der 5 besten Autoren".
                if (filter.clipping)
                {
                    text += ", ermittelt aus den Punkten der " + filter.clippvalue.ToString() + " besten Autoren";
                }
                else
                {
                    text += ", ermittelt aus allen Autoren";
                }


                writer.WriteStartElement("Row");
                writer.WriteAttributeString("ss", "Index", null, "1");
                writer.WriteAttributeString("ss", "Height", null, "15.75");
                writeCell(writer, "DefaultFett", text, 0);
                writer.WriteEndElement();

                rowcount ++;

                //Zweite Reihe mit Spaltenüberschriften
                writer.WriteStartElement("Row");
                writer.WriteAttributeString("ss", "Index", null, rowcount.ToString());
                writeCell(writer, "Default", "Bezirk", 0);
                writeCell(writer, "Default", "Gruppe", 0);
                writeCell(writer, "Default", "Punkte", 0);
                writer.WriteEndElement();
                // This increment, plus the one at the start of each loop pass, puts the first
                // group at row 4, so row 3 stays empty. With no groups the table ends after the
                // heading row.
                rowcount ++;
                foreach (data.statistik.JuryGruppenPunkte punkt in punkte)
                {
                    rowcount ++;
                    writer.WriteStartElement("Row");
                    writer.WriteAttributeString("ss", "Index", null, rowcount.ToString());
                        writeCell(writer, "Default", punkt.Bezirk, 0);
                        writeCell(writer, "Default", punkt.Gruppe, 0);
                        writeCell(writer, "Default", punkt.Punkte, 0);
                    writer.WriteEndElement();

                }
                // Closes Table, then Worksheet, in the reverse of the order they were opened.
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            catch (Exception ex)
            {
                ERR("Fehler beim Erstellen der Gruppenpunkte\n" + ex.Message, ex, true);
            }
        }

        public void renderAutorenPunkte()
        {
            try
            {
                int cols = 8;
                // Unlike the group sheet, this list is fetched without the filter.
                List<data.statistik.JuryAutorenPunkte> punkte = this.data.getAlleAutorenPunkte();
                // Author rows start at index 5 here, so the last one is at Count + 4, and Count +
                // 10 covers it.
                rowcount = punkte.Count + 10;

                writer.WriteStartElement("Worksheet");
                writer.WriteAttributeString("ss", "Name", null, "Autorenwertung");

                writer.WriteStartElement("Table");
                writer.WriteAttributeString("ss", "ExpandedColumnCount", null, cols.ToString());
                writer.WriteAttributeString("ss", "ExpandedRowCount", null, rowcount.ToString());
                writer.WriteAttributeString("x", "FullColumns", null, "1");
                writer.WriteAttributeString("x", "FullRows", null, "1");
                writer.WriteAttributeString("ss", "DefaultColumnWidth", null, "60");
                for (int x = 0; x < cols; x++)
                {
                    //Column
                    writer.WriteStartElement("Column");
                    writer.WriteAttributeString("ss", "AutoFitWidth", null, "0");
                    writer.WriteEndElement();

                }

                rowcount = 1;

                //Erste Zeile mit Titel
                string text = "Beste Autoren";

                writer.WriteStartElement("Row");
                writer.WriteAttributeString("ss", "Index", null, "1");
                writer.WriteAttributeString("ss", "Height", null, "15.75");
                writeCell(writer, "DefaultFett", text, 0);
                writer.WriteEndElement();

                // Skips row 2, so the column headings land in row 3.
                rowcount += 2;

                //Dritte Reihe mit Spaltenüberschriften
                writer.WriteStartElement("Row");
                writer.WriteAttributeString("ss", "Index", null, rowcount.ToString());
                writeCell(writer, "Default", "Nummer", 0);
                writeCell(writer, "Default", "Bezirk", 0);
                writeCell(writer, "Default", "Gruppe", 0);
                writeCell(writer, "Default", "Name", 0);
                writeCell(writer, "Default", "Vorname", 0);
                writeCell(writer, "Default", "Punkte", 0);
                writer.WriteEndElement();

                // Set to 4 so that the increment in the loop puts the first author at row 5,
                // leaving row 4 empty.
                rowcount = 4;

                
                foreach (data.statistik.JuryAutorenPunkte punkt in punkte)
	            {
                    // Name and first name come from the author record in data.wtb's local
                    // collection, keyed by the AutorID of the points entry. The other cells come
                    // from the points entry itself.
                    EvvaTor.TALDENOAutor aut = data.wtb.LocalTALDENO.Autoren[punkt.AutorID];
                    rowcount++;
                    writer.WriteStartElement("Row");
                    writer.WriteAttributeString("ss", "Index", null, rowcount.ToString());
                            writeCell(writer, "Default", punkt.TALDENOKennung, 0);
                            writeCell(writer, "Default", punkt.Bezirk, 0);
                            writeCell(writer, "Default", punkt.Gruppe, 0);
                            writeCell(writer, "Default", aut.Name1, 0);
                            writeCell(writer, "Default", aut.Vorname, 0);
                            writeCell(writer, "Default", punkt.Punkte, 0);
                        writer.WriteEndElement();

                    }
                    
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            catch (Exception ex)
            {
                ERR("Fehler beim Erstellen der Gruppenpunkte\n" + ex.Message, ex, true);
            }
        }
    

        /// <summary>
        /// Writes one cell whose Data has ss:Type String. A merge above 0 adds ss:MergeAcross, so
        /// the cell spans merge + 1 columns: merge 2 covers three columns, while 0 or less gives a
        /// single cell.
        /// </summary>
        public void writeCell(System.Xml.XmlWriter writer, string styleID, string value, int merge)
        {
            writer.WriteStartElement("Cell");
            writer.WriteAttributeString("ss", "StyleID", null, styleID);
            if (merge > 0)
            {
                writer.WriteAttributeString("ss", "MergeAcross", null, merge.ToString());
            }
            writer.WriteStartElement("Data");
            writer.WriteAttributeString("ss", "Type", null, "String");
            writer.WriteValue(value);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
        /// <summary>
        /// Same as the string overload but typed Number, so the spreadsheet treats the value as
        /// numeric. The int is written as its ToString text.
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
