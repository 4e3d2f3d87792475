/*
 * Prints the start list of one jury loop, or shows it as a preview, through a single reusable
 * PrintDocument. The constructor loads the loop's scores if needed, takes their keys as the row
 * order, sets up fonts and builds the title line. preview and printListe set previewstate before a
 * job starts. BeginPrint then resets the page, row and marker counters and picks the hard-margin
 * offsets. PrintPage draws one page per call and keeps its position in index, so the rows continue
 * across pages until the list runs out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using TALDENOWettbewerb;
using MelleNor.data;

namespace MelleNor.ausgaben
{
    internal class JuryLoopStartlistePrint
    {
        WTBJuryLoop loop;
        PrintDialog printDialog;
        PrintPreviewDialog previewDialog;
        PrintDocument printDocument;
        /// <summary>
        /// Read by BeginPrint: true means the coming job is a preview and the hard-margin offsets
        /// are zero. BeginPrint clears it after use, so a later job on the same document uses the
        /// printer's hard margins.
        /// </summary>
        bool previewstate=true;
        WTBJuryGroup group;
        Wettbewerb wtb;
        Font[] fonts;
        Brush brush;
        Pen pen;
        /// <summary>
        /// Keys of Werteliste in their stored order; PrintPage reads them by position and uses each
        /// one as the key back into Werteliste.
        /// </summary>
        IList<int> startnummernliste;

        string titeltext;
        /// <summary>
        /// index is the next row to draw and survives between PrintPage calls, so each page resumes
        /// where the last one stopped; markerzeile counts rows since the last separator line and
        /// also carries over page breaks.
        /// </summary>
        int index, pagenumber, markerzeile;
        int[] x;
        int y, hardX, hardY;
        private WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);

        public JuryLoopStartlistePrint(WTBJuryLoop loop) {
            this.loop = loop;
            group = loop.Jurygroup;
            wtb = group.wtb;
            printDialog = new PrintDialog();
            previewDialog = new PrintPreviewDialog();
            printDocument = new PrintDocument();
            printDocument.BeginPrint += new PrintEventHandler(this.printDocument_BeginPrint);
            printDocument.PrintPage += new PrintPageEventHandler(this.printDocument_PrintPage);

            #region daten holen
            // Scores are read only when the list is missing or empty; both the key list taken next
            // and the work count in the title depend on it being filled.
            if (loop.Werteliste == null || loop.Werteliste.Count == 0) { loop.readWertungen(); }
            startnummernliste = loop.Werteliste.Keys;  //Startnummern sind aber sortiert, für die Sortierung wird die Schlüsselliste genutzt

            #endregion

            #region print
            x = new int[4];
            fonts = new Font[2];
            fonts[0] = new Font("Arial",12, FontStyle.Regular);
            fonts[1] = new Font("Arial", 12, FontStyle.Bold);
            brush = Brushes.Black;
            pen = Pens.Black;
            // Example for loop 2: "Startliste für <group>    2. Durchgang    ab <Minsumme> Punkten
            // (Auswahl ab <Minwertung> Punkten)    <count> Werke "; loop 1 has no threshold parts.
            titeltext = "Startliste für "+group.WtbGruppe.Name;
            titeltext += "    "+loop.Nr+". Durchgang";
            if (loop.Nr > 1) 
            { 
                titeltext += "    ab " + loop.Minsumme + " Punkten";
                titeltext += "    (Auswahl ab " + loop.Minwertung + " Punkten)";
            }
            titeltext += "    " + loop.Werteliste.Count + " Werke ";
            #endregion



           
        }

        #region public Methoden

        public void printListe() {
            try
            {
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    // Marks the job as real printing so BeginPrint uses the printer's hard margins
                    // instead of zero.
                    previewstate = false;
                    // nach der Vorschau steckt unter Mono noch ihr PrintController im Dokument: ohne ihn geht der Auftrag an den Drucker
                    printDocument.PrintController = new StandardPrintController();
                    printDocument.Print();
                }
            }
            catch (Exception e)
            {
                ERR("Fehler beim Drucken\n" + e.Message, e, true);
            }
        }
        
        /// <summary>
        /// zeigt die Startliste als Vorschau an
        /// </summary>
        public void preview()
        {
            try
            {
                previewstate = true;
                previewDialog.Document = printDocument;
                // If the preview closes with OK, the document is printed straight away; any other
                // result opens the print dialog through printListe.
                if (previewDialog.ShowDialog() == DialogResult.OK)
                {
                    previewstate = false;
                    printDocument.Print();
                }
                else
                {
                    // die Druckschaltfläche der Vorschau druckt unter Mono nicht: nach der Vorschau folgt der Druckdialog
                    printListe();
                }
            }
            catch (Exception e)
            {
                ERR("Fehler beim Drucken\n" + e.Message, e, true);
            }
        
        }

        #endregion
        #region private Methoden
        #region printevents
        private void printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            try
            {
                // The counters are reset at the start of every job because preview and print reuse
                // the same document; without this a print after a preview would start past the
                // last row and give an empty page.
                pagenumber = 1;
                index = 0; //Zeilennr.
                markerzeile = 0; //Setzt Markierung nach 5 Zeilen
                // Margins are in hundredths of an inch: 65 left and right, 60 top, 90 bottom,
                // which leaves room for the page number below the text area.
                printDocument.DefaultPageSettings.Margins=new Margins(65,65,60,90);
                if (previewstate)
                {
                    hardX = 0;
                    hardY = 0;
                    previewstate = false;
                }
                else
                {
                    // On a printer the drawing origin sits at the hard margin, so these offsets
                    // are subtracted from every coordinate to keep the output where the preview
                    // shows it.
                    hardX = (int)printDocument.DefaultPageSettings.HardMarginX;
                    hardY = (int)printDocument.DefaultPageSettings.HardMarginY;
                }
                ;
            }
            catch (Exception ex) { ERR("Fehler beim Drucken\n" + ex.Message, ex, true); }
        }

        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                Rectangle pagebounds = e.PageBounds; //gibt die Abmessungen des bedruckbaren Bereichs inkl. Rand zurück
                Rectangle marginbounds = e.MarginBounds; //Grenzen des Druckbereichs ohne Rand
                int rightlimit, pagewidth;
                SizeF size;

                rightlimit = marginbounds.Right - hardX;
                pagewidth = marginbounds.Width;
                // Three text columns: start number, picture number, title. With a left margin of
                // 65 and hardX 0 they start at 65, 120 and 320.
                x[0] = marginbounds.Left - hardX;
                x[1] = x[0] + 55;
                x[2] = x[1] + 200;

                y = marginbounds.Top - hardY;
                Graphics graphics = e.Graphics;
                // unter Mono kommt Text beim Drucker in Punkt statt in 1/100 Zoll an (Linien, Bilder nicht): Einheit Punkt mal 0,72 gibt beidem 1/100 Zoll wie in der Vorschau
                if (!printDocument.PrintController.IsPreview) { graphics.PageUnit = GraphicsUnit.Point; graphics.ScaleTransform(0.72f, 0.72f); }
                size = graphics.MeasureString("J", fonts[0]);
                int lineheight = (int)size.Height;
                // The page number goes one line height below the bottom margin, inside the 90
                // reserved there, and is centred over the margin width.
                int bottomlimit = marginbounds.Bottom + lineheight-hardY;
                graphics.DrawString(titeltext, fonts[1], brush, x[0], y);
                y += lineheight * 2;
                #region Seitenzahl
                string pagestring = "Seite " + pagenumber;
                size = graphics.MeasureString(pagestring, fonts[0]);
                graphics.DrawString(pagestring, fonts[0], brush, (pagewidth - (int)size.Width) / 2 + x[0], bottomlimit);
                #endregion 
                #region drucken
                // Starts at the saved row index, so a page continues the list left by the previous
                // one.
                for (int i = index; i < loop.Werteliste.Count ; i++)
                {
                    int startnummer = startnummernliste[i];
                    WTBWertung wert = loop.Werteliste[startnummer]; //Erst Startnummern holen, mit der Startnummer dann in das Dictionary (index[i] ist nicht in der Schlüsselliste gespeichert!)
                    // The check comes before drawing: the row that does not fit is not counted in
                    // index and becomes the first row of the next page. HasMorePages is set only
                    // here, so the job ends once the loop runs through.
                    if (y > marginbounds.Bottom - lineheight * 2)
                    {
                        pagenumber++;
                        e.HasMorePages = true; //Aufruf der nächsten Seite
                        break;
                    }
                    // The start number is padded to three characters, e.g. 7 becomes "  7".
                    graphics.DrawString((startnummer.ToString()).PadLeft(3, ' '), fonts[0], brush, x[0], y);
                    graphics.DrawString(wert.Bildnummer, fonts[0], brush, x[1], y);
                    graphics.DrawString(wert.Bildtitel, fonts[0], brush, x[2], y);
                    markerzeile++;
                    // markerzeile goes 1 to 5; on the fifth row it resets and a line is drawn
                    // under that row across to the right margin.
                    if (markerzeile > 4) //Strich nach 5. Zeile
                    {
                        markerzeile = 0;
                        graphics.DrawLine(pen, x[0], y + lineheight, rightlimit, y + lineheight); 
                    }
                    // Rows are 1.2 line heights apart, truncated: a line height of 19 gives steps
                    // of 22.
                    y += (int)(lineheight * 1.2);
                    index++; //umd nächste Zeile
                }
                #endregion
            }
            catch (Exception ex) { ERR("Fehler beim Drucken\n" + ex.Message, ex, true); }
        }
        #endregion
        #endregion

    }
}
