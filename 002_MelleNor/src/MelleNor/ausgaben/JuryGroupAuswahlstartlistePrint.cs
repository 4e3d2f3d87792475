using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using MelleNor.data;
using TALDENOWettbewerb;
using EvvaTor;

namespace MelleNor.ausgaben
{
    /// <summary>
    /// Prints the start list of one Durchgang, limited to the Wertungen whose Summe reaches the
    /// threshold. Rows come in ascending key order, and the key is printed as the start number.
    /// </summary>
    class JuryGroupAuswahlstartlistePrint
    {
        private WTBJuryLoop loop;
        private PrintDialog printDialog;
        private PrintPreviewDialog previewDialog;
        private PrintDocument printDocument;
        private WTBJuryGroup group;
        private Wettbewerb wtb;
        private Font[] fonts;
        private Brush brush;
        private Pen pen;
        private SortedList<int, WTBWertung> auswahlliste;
        private IList<int> startliste;
        private int mindestPunktzahl = 1;
        private int index = 0;
        private int pagenumber = 0;
        private int markerzeile = 0;
        private float[] x;
        private float y;
        private float hardX = 0;
        private float hardY = 0;
        private bool previewstate = true;
        private WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);
        /// <summary>
        /// Konstruktor für den Druck der Auswahl-Startliste eines Durchgangs.
        /// Übernommen werden alle Wertungen des Durchgangs, die mindestens die angegebene Summe erreichen.
        /// </summary>
        /// <param name="loop"></param>
        /// <param name="mindestSumme"></param>
        public JuryGroupAuswahlstartlistePrint(WTBJuryLoop loop, int mindestSumme)
        {
            this.loop = loop;
            this.group = loop.Jurygroup;
            this.wtb = group.wtb;
            this.mindestPunktzahl = mindestSumme;
            auswahlliste = new SortedList<int, WTBWertung>();
            foreach (KeyValuePair<int, WTBWertung> wtbwert in loop.Werteliste)
            {
                if (wtbwert.Value.Summe >= mindestSumme)
                {
                    auswahlliste.Add(wtbwert.Key, wtbwert.Value);
                }
            }
            // The keys of the SortedList, ascending; printDocument_PrintPage reads them by
            // position.
            startliste = auswahlliste.Keys;
            printDialog = new PrintDialog();
            previewDialog = new PrintPreviewDialog();
            printDocument = new PrintDocument();
            printDocument.BeginPrint += new PrintEventHandler(this.printDocument_BeginPrint);
            printDocument.PrintPage += new PrintPageEventHandler(this.printDocument_PrintPage);
            x = new float[] { 0, 0, 0, 0 };
            fonts = new Font[2];
            fonts[0] = new Font("Arial", 12, FontStyle.Regular);
            fonts[1] = new Font("Arial", 12, FontStyle.Bold);
            brush = Brushes.Black;
            pen = Pens.Black;

        }

        //drukct die Liste der Teinhmer
        public void printListe()
        {
            try
            {
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    // Printing to the device, so BeginPrint takes the printer's hard margins.
                    previewstate = false;
                    // nach der Vorschau steckt unter Mono noch ihr PrintController im Dokument: ohne ihn geht der Auftrag an den Drucker
                    printDocument.PrintController = new StandardPrintController();
                    printDocument.Print();
                }
            }
            catch (Exception ex)
            {
                ERR("Fehler beim Drucken\n" + ex.Message, ex, true);
            }
        }
        //Zeigt die Druckvorschau
        public void preview()
        {
            try
            {
                // Preview, so BeginPrint uses zero hard margins, since the preview draws from the
                // page corner.
                previewstate = true;
                previewDialog.Document = printDocument;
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
            catch (Exception ex)
            {
                ERR("Fehler beim Drucken\n" + ex.Message, ex, true);
            }
        }
        
        /// <summary>
        /// Beginn es Druckauftrages
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            try
            {
                // Paging state is reset for every run, because the same document is printed again
                // after the preview. Without the reset the second run would start behind the last
                // entry.
                pagenumber = 1;
                index = 0;
                markerzeile = 0;
                //das sind die gewünschten Ränder.
                printDocument.DefaultPageSettings.Margins = new Margins(65, 65, 60, 90);
                if (previewstate)
                {
                    hardX = 0;
                    hardY = 0;
                    // Reset here, so a later run without preview() uses the hard margins.
                    previewstate = false;
                }
                else
                {
                    // On the printer the drawing origin sits at the hard margin, so these values
                    // are subtracted from every coordinate.
                    hardX = (int)printDocument.DefaultPageSettings.HardMarginX;
                    hardY = (int)printDocument.DefaultPageSettings.HardMarginY;
                }
            }
            catch (Exception ex)
            {
                ERR("Fehler beim Drucken\n" + ex.Message, ex, true);
            }

        }
        /// <summary>
        /// Drucken einer Seite
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                //die PageBounds umfassen die gesamte Seite inklusive unbedruckbarem Bereich
                Rectangle pagebounds = e.PageBounds;
                //die MarginBounds umfassen den Bereich innerhalb der Ränder. 
                Rectangle marginbounds = e.MarginBounds;
                //deshalb lege ich zunächst fest wo der Bereich endet. vom rechten Rand aus gerechnet
                float right = marginbounds.Right - hardX;
                SizeF size;
                //Die Spalten mit fixen Breiten setzen
                x[0] = marginbounds.Left - hardX;
                // Example with left margin 65 and hardX 0: the columns start at 65, 145, 345 and
                // 665.
                x[1] = x[0] + 80;
                x[2] = x[1] + 200;
                x[3] = x[2] + 320 ;

                string t;

                //Y wird an den oberen Rand gesetzt.
                y = marginbounds.Top - hardY;
                Graphics gr = e.Graphics;
                // unter Mono kommt Text beim Drucker in Punkt statt in 1/100 Zoll an (Linien, Bilder nicht): Einheit Punkt mal 0,72 gibt beidem 1/100 Zoll wie in der Vorschau
                if (!printDocument.PrintController.IsPreview) { gr.PageUnit = GraphicsUnit.Point; gr.ScaleTransform(0.72f, 0.72f); }
                size = gr.MeasureString("J", fonts[0]);
                float lineheight = size.Height;
                //die Y-Position des Seitenende bzw. der Fußzeile.
                float yPageBottom = marginbounds.Bottom + lineheight - hardY;
            
                //Standardausgabe ueber die Gruppe
                t = "Startliste " + group.WtbGruppe.ID + " " + group.WtbGruppe.Name + " " + loop.Nr + ". Durchgang, ";
                // The heading is drawn again on every page.
                gr.DrawString(t, fonts[1], brush, x[0], y);
                y += lineheight * 1.2f;
                t = "Auswahl ab " + mindestPunktzahl.ToString() + " Punkten  " + auswahlliste.Count.ToString() + " Werke " ;
                gr.DrawString(t, fonts[1], brush, x[0], y);

                y += lineheight * 2;
                t = "Seite " + pagenumber;
                size = gr.MeasureString(t, fonts[0]);
                // Centred within the margins: a width of 700 and a text width of 50 give (700 -
                // 50) / 2 + x[0] = 325 + x[0].
                gr.DrawString(t, fonts[0], brush, (marginbounds.Width - (int)size.Width) / 2 + x[0], yPageBottom);
                //Spalten Überschriften
                gr.DrawString("Startnr.", fonts[1], brush, x[0], y);
                gr.DrawString("Bildnr.", fonts[1], brush, x[1], y);
                gr.DrawString("Titel", fonts[1], brush, x[2], y);
                gr.DrawString("Punkte", fonts[1], brush, x[3], y);
                //Titelzeile
                y += lineheight * 1.2f;
                //einzelne Auskunftseinträge
                int startnr;
                WTBWertung w;
                while (index < startliste.Count)
                {
                    startnr = startliste[index];
                    w = auswahlliste[startnr];
                    // index only advances inside this branch, so every entry must pass this test.
                    // The constructor admits only entries at or above the same threshold.
                    if (w.Summe >= mindestPunktzahl)
                    {
                        // The check comes before drawing and before index++, so the entry that no
                        // longer fits opens the next page.
                        if (y > (marginbounds.Bottom - lineheight * 2))
                        {
                            pagenumber++;
                            e.HasMorePages = true;
                            break;
                        }
                        gr.DrawString(startnr.ToString().PadLeft(3, ' '), fonts[0], brush, x[0], y);
                        gr.DrawString(w.Bildnummer, fonts[0], brush, x[1], y);
                        gr.DrawString(w.Bildtitel, fonts[0], brush, x[2], y);
                        gr.DrawString(w.Summe.ToString().PadLeft(2), fonts[0], brush, x[3], y);
                        // Every fifth row gets a rule beneath it. The counter is not reset per
                        // page, so the rhythm continues across page breaks.
                        markerzeile++;
                        if (markerzeile > 4)
                        {
                            markerzeile = 0;
                            gr.DrawLine(pen, x[0], y + lineheight, right, y + lineheight);
                        }
                        index++;
                        // The step is cut to whole units: a line height of 18.4 gives 22.08, so y
                        // grows by 22.
                        y += (int)(lineheight * 1.2);
                    }
                   
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not thrown. HasMorePages stays false, so the run ends with
                // this page.
                ERR("Fehler beim Drucken", ex, true);
            }
        }
    }
}
