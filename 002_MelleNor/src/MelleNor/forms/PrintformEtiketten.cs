/*
 * Prints award labels for the checked picture groups. Print and Preview both rebuild elist from
 * the checked groups and hand the shared PrintDocument to a dialog. BeginPrint picks the margin
 * offsets and resets printedz. PrintPage then draws up to 14 labels per page from printedz onward
 * and asks for more pages until the list is used up. Positions are given in millimetres of an A4
 * sheet and scaled to the page bounds by pixw and pixh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using EvvaTor;
using TALDENOWettbewerb;
using MelleNor.data;

namespace MelleNor.forms
{
    /// <summary>
    /// Druckt Medaillen Etiketten aus
    /// </summary>
    public partial class PrintformEtiketten : Form
    {
        Wettbewerb wtb;
        TALDENOData taldeno;
        WTBStatistik data;
        Image logo;
        PrintDocument pd;
        /// <summary>
        /// hardW and hardH are the default page bounds, read once in the constructor; hardX and
        /// hardY are the margin offsets set in BeginPrint.
        /// </summary>
        int hardX, hardY, hardW, hardH;
        /// <summary>
        /// Index in elist of the next label to draw; it carries over from one PrintPage call to the
        /// next.
        /// </summary>
        int printedz = 0;
        /// <summary>
        /// Set by the preview button and read and cleared by BeginPrint, so only the first job
        /// after it uses zero offsets.
        /// </summary>
        bool preview=false;
        List<etikettData> elist;
        
        WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);
        public PrintformEtiketten(Wettbewerb wtb, TALDENOData taldeno, WTBStatistik data)
        {
            InitializeComponent();
            this.wtb = wtb;
            this.taldeno = taldeno;
            this.data = data;

            logo = Properties.Resources.TALDENO_Logo_mini;
            
            pd = new PrintDocument();
            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.EndPrint += new PrintEventHandler(pd_EndPrint);
            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            pd.DefaultPageSettings.Margins = new Margins(20, 20, 20, 20);
            hardW = pd.DefaultPageSettings.Bounds.Width;
            hardH = pd.DefaultPageSettings.Bounds.Height;

            // The items are long group names; createEtikettenliste reads the first two characters
            // as the group ID and the rest from index 3 as the name, so for an entry like "01
            // Natur" the ID is "01" and the name "Natur".
            foreach (WTBGruppe g in wtb.WtbGruppen)
            {
                checkedListBox.Items.Add(g.WtbGruppennameLang, false);
            }

        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void createEtikettenliste()
        {
            try
            {
                elist = new List<etikettData>();
                foreach (string item in checkedListBox.CheckedItems)
                {
                    // Substring throws for an item shorter than three characters.
                    string wtbgruppeid = item.Substring(0, 2);
                    string gruppenname = item.Substring(3);
                    WTBGruppe grp = wtb.getGruppeByID(wtbgruppeid);
                    foreach (WTBStatistikWerk werk in data.werke.Values)
                    {
                        // Keeps only awarded works (PraemieID above 0) whose picture group matches
                        // the checked item.
                        if (werk.BildgruppeID.Equals(wtbgruppeid) && werk.PraemieID > 0)
                        {
                            etikettData ed = new etikettData();
                            ed.themaid = werk.WtbThemaID;
                            ed.katid = werk.WTBKatID;
                            ed.bildgruppe = gruppenname;
                            ed.bildgruppeid = wtbgruppeid;
                            // A work whose award is "Annahme" gets a single space, so its award
                            // line stays blank.
                            if (!werk.Praemie.Equals("Annahme"))
                            {
                                ed.praemie = werk.Praemie;

                            }
                            else
                            {
                                ed.praemie = " ";
                            }
                            ed.name = werk.AutorVornameNachname;
                            if (werk.isJugend)
                            {
                                ed.name += " (Jugend)";
                            }
                            ed.fotogruppe = "Fotogruppe " + werk.TALDENOGruppe;
                            ed.titel = werk.Bildtitel;
                            elist.Add(ed);
                        }
                    }
                }
            }
            catch (Exception ex) { throw ex; }
        }
        void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                // unter Mono kommt Text beim Drucker in Punkt statt in 1/100 Zoll an (Linien, Bilder nicht): Einheit Punkt mal 0,72 gibt beidem 1/100 Zoll wie in der Vorschau
                if (!pd.PrintController.IsPreview) { g.PageUnit = GraphicsUnit.Point; g.ScaleTransform(0.72f, 0.72f); }
                Pen b = Pens.Black;
                Brush bb = Brushes.Black;
                Brush bb1 = Brushes.Red;
                Brush bb2 = Brushes.DarkRed;
                using SolidBrush brush1 = new SolidBrush(Color.FromArgb(210, 0, 0));


                using Font font1 = new Font("Arial", 11, FontStyle.Bold);
                using Font fontT = new Font("Arial", 13, FontStyle.Bold);
                using Font font2 = new Font("Arial", 11, FontStyle.Regular);

                Size logosize = new Size(logo.Width, logo.Height);

                // Each label is 85 mm wide inside a 105 mm slot, both 40 mm high. With A4 bounds
                // of 827 by 1169 hundredths of an inch, etw = 334, dpw = 413 and dpwmar = (413 -
                // 334) / 2 = 39, which centres the label in its slot.
                int etw = pixw(85);
                int eth = pixh(40);
                int dpw = pixw(105);
                int dph = pixh(40);
                int dpwmar = (dpw - etw) / 2;
                // Vertical offset of each label in its row: 6 mm, which is 23 on the same A4
                // bounds.
                int dphmar = pixh(6);


                int[] colx = new int[2];
                int[] rowy = new int[8];
                // Offsets of the five text lines inside a label, in page units and not scaled from
                // millimetres: 10, 30, 54, 74 and 94.
                int[] texty = new int[5];
                texty[0] = 10;
                texty[1] = texty[0] + 20;
                texty[2] = texty[1] + 24;
                texty[3] = texty[2] + 20;
                texty[4] = texty[3] + 20;
                colx[0] = dpwmar;
                colx[1] = dpw + dpwmar;
                for (int i = 0; i < rowy.Length; i++)
                {
                    // Top edge of a row: hardY + i * dph + dphmar. With dph = 157 and hardY = 0,
                    // row 2 starts at 23 + 314 = 337.
                    rowy[i] = hardY + (i) * dph + dphmar;
                }

                bool fertig = false;
                // Seven rows of two labels make 14 per page, filled left then right within each
                // row.
                for (int j = 0; j < 7 && !fertig; j++)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        string titel = "Thema: " + wtb.getThemaByID(elist[printedz].themaid).Thema;
                        g.DrawString(elist[printedz].praemie, font1, brush1, new PointF(colx[i], rowy[j] + texty[0]));
                        g.DrawString(elist[printedz].titel, fontT, bb, new PointF(colx[i], rowy[j] + texty[1]));
                        g.DrawString(titel, font2, bb, new PointF(colx[i], rowy[j] + texty[2]));
                        g.DrawString(elist[printedz].name, font2, bb, new PointF(colx[i], rowy[j] + texty[3]));
                        g.DrawString(elist[printedz].fotogruppe, font2, bb, new PointF(colx[i], rowy[j] + texty[4]));
                        // The logo sits 100 units left of the label's right edge, just above the
                        // last text line.
                        g.DrawImage(logo, colx[i] + etw - 100, rowy[j] + texty[4]-2, logosize.Width, logosize.Height);
                        // Stops both loops after the last label and otherwise moves on. With 20
                        // labels, page 1 draws indices 0 to 13 and leaves printedz at 14, and page
                        // 2 draws 14 to 19.
                        if (printedz >=elist.Count - 1)
                        {
                            fertig = true;
                            break;
                        }
                        printedz++;
                    }

                }
                if (!fertig)
                {
                    // HasMorePages is false unless set here, so a page with fertig true ends the
                    // job.
                    e.HasMorePages = true;
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and ends the job, because HasMorePages is not set.
                ERR("Fehler beim Drucken\n" + ex.Message, ex, true);
            }
        }

        void pd_EndPrint(object sender, PrintEventArgs e)
        {
        }

        /// <summary>
        /// Preview draws with zero offsets, while a real print adds the printer's hard margin to
        /// each row through hardY. Clearing preview means a later pd.Print from the preview dialog
        /// uses the hard margins.
        /// </summary>
        void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            try
            {
                if (preview)
                {
                    hardX = 0;
                    hardY = 0;
                }
                else
                {
                    hardX = (int)pd.DefaultPageSettings.HardMarginX;
                    hardY = (int)pd.DefaultPageSettings.HardMarginY;
                }
                preview = false;
                // Every job starts again at the first label, so a print after a preview repeats
                // all labels.
                printedz = 0;
            }
            catch (Exception ex)
            {
                ERR("Fehler beim Drucken\n" + ex.Message, ex, true);
            }
        }
        /// <summary>
        /// The list is rebuilt from the current checks on every click, and nothing is printed when
        /// it is empty.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                createEtikettenliste();
                if (elist.Count < 1)
                {
                    MessageBox.Show("Es sind keine Etiketten zu Drucken.");
                    return;
                }
                preview = false;
                // die Vorschau lässt unter Mono ihren PrintController im Dokument, der Druckdialog seinen: jeder Auftrag beginnt mit dem Standard
                pd.PrintController = new StandardPrintController();
                printDialog.Document = pd;
                // Prints only when the user confirms the print dialog.
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    pd.Print();
                }
            }
            catch (Exception ex) { throw ex; }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                preview = true;
                createEtikettenliste();
                if (elist.Count < 1)
                {
                    MessageBox.Show("Es sind keine Etiketten zu Drucken.");
                    return;
                }
                pd.PrintController = new StandardPrintController();
                printPreviewDialog.Document = pd;
                // If the preview dialog returns OK, the document is printed again; BeginPrint has
                // already cleared preview by then.
                if (printPreviewDialog.ShowDialog() == DialogResult.OK)
                {
                    pd.Print();
                }
            }
            catch (Exception ex) { throw ex; }

        }
        /// <summary>
        /// Berechnet die Pixel im Bezug zur x-Position im Druck
        /// </summary>
        /// <param name="val">Pixel</param>
        private int pixx(double val)
        {
            // Converts a millimetre x position on a 210 mm wide page into page units and subtracts
            // hardX; for example, 10 mm with hardW 827 and hardX 0 gives 39.
            return (int)((val * hardW / 210) - hardX);
        }
        private int pixy(double val)
        {
            // Same conversion for a y position on a 297 mm high page, subtracting hardY.
            return (int)((val * hardH / 297) - hardY);
        }
        private int pixw(double val)
        {
            // Scales a width without any offset, so it fits sizes rather than positions.
            return (int)((val * hardW / 210));
        }
        private int pixh(double val)
        {
            // Scales a height on the 297 mm page height, without any offset.
            return (int)((val * hardH / 297));
        }



    }
}
