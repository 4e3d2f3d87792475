/*
 * Builds a static HTML gallery of the awarded pictures of one competition. The constructor builds
 * a WTBStatistik from the competition and calls manageDirectories. That method creates the export
 * folder and then calls createListen, which splits the awarded works by jury group. Each non-youth
 * jury group gets its own page. The works of all youth jury groups share one Jugend.html. Both
 * page writers sort their list in place, copy every picture into img and thumbs folders, and lay
 * out thumbnails four per row with lightbox links. Any exception from these steps rises to the
 * constructor, which logs it and does not rethrow it.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using EvvaTor;
using System.Collections.Generic;
using TALDENOWettbewerb;
using MelleNor.data;

namespace MelleNor.ausgaben
{
    /// <summary>
    /// Exportiert die prämierten Bilder als HTML-Seiten
    /// </summary>
    class WTBPresentationExport
    {
        /// <summary>
        /// Root folder of the export, set by manageDirectories before any page is written; every
        /// output path is built from it with backslash separators.
        /// </summary>
        string exportOrdner;
        Wettbewerb wtb;
        /// <summary>
        /// Statistics built from wtb in the constructor; createListen reads its jurygroups and
        /// werke dictionaries.
        /// </summary>
        WTBStatistik data;

        /// <summary>
        /// Error reporter bound to WTBDelegates.WriteToErrorLog; callers pass a message, the
        /// exception and the flag true.
        /// </summary>
        WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);

        /// <summary>
        /// The whole export runs inside construction, so creating the object writes the pages.
        /// </summary>
        public WTBPresentationExport(Wettbewerb wtb, TALDENOData taldeno)
        {
            try
            {

                this.wtb = wtb;
                this.data = new WTBStatistik(wtb);
                this.manageDirectories();
            }
            catch (Exception ex)
            {
                // Catches failures from statistics, folder creation, file writing and picture
                // copying alike; the export may stop after some pages are already written, and the
                // caller still receives the object.
                ERR("Fehler beim Export\n" + ex.Message, ex, true);
            }
        }
        /// <summary>
        /// Takes two passes over the jury groups. The first writes one page per non-youth group and
        /// only collects the youth group IDs. The second merges all awarded youth works into one
        /// list for Jugend.html. Example: with three jury groups, two of them youth, this writes
        /// one group page plus Jugend.html holding the awarded works of both youth groups.
        /// </summary>
        private void createListen()
        {
            try
            {

                string filename = "";
                List<long> jugends = new List<long>();
                //alle nicht jugends html erstellen
                foreach (WTBJuryGroup grp in data.jurygroups.Values)
                {
                    // Youth groups are only remembered here so their works can be merged into the
                    // single youth page after the loop.
                    if (grp.AutorGruppe == Wettbewerb.Autorgruppe.Jugend)
                    {
                        jugends.Add(grp.ID);
                    }
                    else
                    {
                        List<WTBStatistikWerk> werkliste = new List<WTBStatistikWerk>();
                        foreach (WTBStatistikWerk werk in data.werke.Values)
                        {
                            // A work counts as awarded only when PraemieID is above 0, so works
                            // with 0 or a negative ID never appear on any page.
                            if (werk.JuryID == grp.ID && werk.PraemieID > 0)
                            {
                                werkliste.Add(werk);
                            }
                        }
                        // The page name comes from the competition group's ID, not the jury
                        // group's ID; FileMode.Create in the writer replaces any existing file of
                        // that name.
                        filename = exportOrdner + "\\" + grp.WtbGruppe.ID + ".html";
                        writeHTMLFile(werkliste, filename, grp.WtbGruppe);
                    }
                }
                //jugend html erstellen
                List<WTBStatistikWerk> jugendwerkliste = new List<WTBStatistikWerk>();

                // Jugend.html is written even when there are no youth groups, and then holds an
                // empty table.
                foreach (long jugendid in jugends)
                {

                    // Looks up each remembered group by the ID collected in the first pass.
                    WTBJuryGroup grp = data.jurygroups[jugendid];
                    foreach (WTBStatistikWerk werk in data.werke.Values)
                    {
                        if (werk.JuryID == grp.ID && werk.PraemieID > 0)
                        {
                            jugendwerkliste.Add(werk);
                        }
                    }
                }
                filename = exportOrdner + "\\Jugend.html";
                writeHTMLJugendFile(jugendwerkliste, filename);
            }
            catch (Exception ex) { throw ex; }

        }
        /// <summary>
        /// Only builds a path of the form exportOrdner\include\&lt;groupid&gt;.js; it creates no
        /// file.
        /// </summary>
        private string createIncludeFile(string groupid)
        {
            return exportOrdner + "\\include\\" + groupid + ".js";
        }
        /// <summary>
        /// Writes one group page. The list is sorted in place: highest PraemienWert first, then
        /// highest Summe, then lowest Bildnummer. Example: two works with award value 3 and sums 40
        /// and 38 put the 40 first; if the sums were equal, the lower picture number would come
        /// first.
        /// </summary>
        private void writeHTMLFile(List<WTBStatistikWerk> werkliste, string htmlfilename, WTBGruppe wtbgruppe)
        {
            FileStream fs = null;
            StreamWriter datei = null;
            try
            {
                werkliste.Sort(delegate(WTBStatistikWerk w1, WTBStatistikWerk w2)
                {
                    int n = w2.PraemienWert.CompareTo(w1.PraemienWert);
                    if (n == 0)
                    {
                        n = w2.Summe.CompareTo(w1.Summe);
                        if (n == 0) { n = w1.Bildnummer.CompareTo(w2.Bildnummer); }
                    }
                    return n;
                });

                // FileMode.Create replaces an existing page of the same name.
                fs = new FileStream(htmlfilename, FileMode.Create, FileAccess.Write);
                datei = new StreamWriter(fs, System.Text.Encoding.UTF8);

                datei.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">");
                datei.WriteLine("<html xmlns=\"http://www.w3.org/1999/xhtml\">");
                datei.WriteLine("<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />");
                // Group names and file names are HTML-encoded wherever they enter markup or
                // attributes.
                datei.WriteLine("<title>" + WebUtility.HtmlEncode(wtbgruppe.Name) + "</title></head>");
                datei.WriteLine("<script type=\"text/javascript\" src=\"js/prototype.js\"></script>");
                datei.WriteLine("<script type=\"text/javascript\" src=\"js/scriptaculous.js?load=effects,builder\"></script>");
                datei.WriteLine("<script type=\"text/javascript\" src=\"js/lightbox.js\"></script>");
                datei.WriteLine("<link href=\"css/lightbox.css\" rel=\"stylesheet\" type=\"text/css\" />");
                datei.WriteLine("<link href=\"css/bswfoto.css\" rel=\"stylesheet\" type=\"text/css\" />");

                datei.WriteLine("<body>");
                datei.WriteLine("<div id=\"content\">");
                datei.WriteLine("<table class=\"menutable\" width=\"100%\"><tr><td align=\"left\" valign=\"bottom\"><h2>TALDENO Bundesfotoschau 2010</h2></td>");
                datei.WriteLine("<td align=\"right\"><img src=\"images/TALDENO-Logo20.gif\" alt=\"Stiftung TALDENO\" width=\"60\" height=\"22\" vspace=\"3\" /></td>");
                datei.WriteLine("</table>");
                datei.WriteLine("<div id=\"subtitle\">" + WebUtility.HtmlEncode(wtbgruppe.Name) + "</div>");
                datei.WriteLine("<div id=\"centerdiv\">");
                datei.WriteLine("<table class=\"bildtable\">");

                // rcount counts the picture cells already in the open row (0 to 3); first records
                // whether the back link has been written.
                int rcount = 0;
                int first = 0;

                foreach (WTBStatistikWerk werk in werkliste)
                {
                    // Every row opens with a leading cell before the pictures. The first row
                    // carries the back link to index.html and later rows a blank, so a full row
                    // has five cells.
                    if (rcount == 0)
                    {
                        datei.WriteLine("<tr><td>");
                        if (first == 0)
                        {
                            datei.WriteLine("<a href=\"index.html\"><img id=\"backimg\" src=\"images/back.png\" alt=\"Zur Startseite\" width=\"17\" height=\"17\" /></a>");
                            first = 1;
                        }
                        else
                        {
                            datei.WriteLine("&nbsp;");
                        }
                        datei.WriteLine("</td>");
                    }
                    string caption = "";
                    // The award name goes into the caption only when PraemienWert is above 1,
                    // giving for example "Award: Author, Group - Title"; otherwise the caption
                    // begins at the author.
                    if (werk.PraemienWert > 1)
                    {
                        caption = werk.Praemie + ": ";
                    }
                    caption = caption + werk.Autorname + ", " + werk.TALDENOGruppe + " - " + werk.Bildtitel;
                    // Works without a file name get no cell and do not count toward the four
                    // pictures of a row.
                    if (werk.Dateiname.Length > 0)
                    {
                        datei.WriteLine("<td>");
                        // Copies the source picture from wtb.Bildpfad into the img and thumbs
                        // folders under the same file name; the link and thumbnail written below
                        // point to exactly these relative paths.
                        TALDENOBildFunctions.CopyWebPicture(wtb.Bildpfad + "\\" + werk.Dateiname,
                            exportOrdner + "\\img\\" + werk.Dateiname,
                            exportOrdner + "\\thumbs\\" + werk.Dateiname, true, 720, 600, 160, 140, 90L);
                        // Forces a generation-0 collection and waits for finalizers after every
                        // copy, so objects left by the copy are finalized before the next picture.
                        GC.Collect(0, GCCollectionMode.Forced);
                        GC.WaitForPendingFinalizers();
                        // rel="lightbox[group name]" places all pictures of this page in one set
                        // for the script; the title attribute carries the caption.
                        datei.WriteLine("<a href=\"img/" + WebUtility.HtmlEncode(werk.Dateiname) + "\" rel=\"lightbox[" + WebUtility.HtmlEncode(wtbgruppe.Name) + "]\" title=\"" + WebUtility.HtmlEncode(caption) + "\" >");
                        datei.WriteLine("<img src=\"thumbs/" + WebUtility.HtmlEncode(werk.Dateiname) + "\" />");
                        datei.WriteLine("</a>");
                        datei.WriteLine("</td>");
                        rcount++;
                        // After the fourth picture the row is closed and the next picture opens a
                        // new one.
                        if (rcount == 4)
                        {
                            datei.WriteLine("</tr>");
                            rcount = 0;
                        }
                    }
                }
                // Pads an incomplete last row with empty cells; with 6 pictures the second row
                // holds 2 pictures and 2 padding cells. With no pictures rcount stays 0 and no row
                // is written.
                if (rcount > 0 && rcount < 4)
                {
                    for (int j = rcount; j < 4; j++)
                    {
                        datei.WriteLine("<td>&nbsp;</td>");
                    }
                    datei.WriteLine("</tr>");
                }

                datei.WriteLine("</table>");
                datei.WriteLine("</div>");

                datei.WriteLine("</div>");
                datei.WriteLine("</body></html>");
                // Closing the writer first flushes the buffered text into the stream.
                datei.Close();
                fs.Close();
                fs.Dispose();
                datei.Dispose();
            }
            catch (Exception ex)
            {
                // Datei auch bei einem Fehler (z.B. beim Kopieren eines Bildes) schließen
                if (datei != null) { datei.Close(); }
                // On failure the stream is still closed and the exception rethrown; the file
                // written so far stays on disk.
                if (fs != null) { fs.Close(); }
                throw ex;
            }
        }

        /// <summary>
        /// Writes the merged youth page with one title row per competition group.
        /// </summary>
        private void writeHTMLJugendFile(List<WTBStatistikWerk> werkliste, string htmlfilename)
        {
            FileStream fs = null;
            StreamWriter datei = null;
            try
            {
                werkliste.Sort(delegate(WTBStatistikWerk w1, WTBStatistikWerk w2)
                {
                    // Sorting first by WtbGruppeID keeps the works of one group together; the
                    // title logic below depends on this, since it writes a heading each time the
                    // ID changes.
                    int n = w1.WtbGruppeID.CompareTo(w2.WtbGruppeID);
                    if (n == 0) { n = w2.PraemienWert.CompareTo(w1.PraemienWert); }
                    if (n == 0)
                    {
                        n = w2.Summe.CompareTo(w1.Summe);
                        if (n == 0) { n = w1.Bildnummer.CompareTo(w2.Bildnummer); }
                    }
                    return n;
                });

                fs = new FileStream(htmlfilename, FileMode.Create, FileAccess.Write);
                datei = new StreamWriter(fs, System.Text.Encoding.UTF8);

                datei.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">");
                datei.WriteLine("<html xmlns=\"http://www.w3.org/1999/xhtml\">");
                datei.WriteLine("<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />");
                datei.WriteLine("<title>Jugend</title></head>");
                datei.WriteLine("<script type=\"text/javascript\" src=\"js/prototype.js\"></script>");
                datei.WriteLine("<script type=\"text/javascript\" src=\"js/scriptaculous.js?load=effects,builder\"></script>");
                datei.WriteLine("<script type=\"text/javascript\" src=\"js/lightbox.js\"></script>");
                datei.WriteLine("<link href=\"css/lightbox.css\" rel=\"stylesheet\" type=\"text/css\" />");
                datei.WriteLine("<link href=\"css/bswfoto.css\" rel=\"stylesheet\" type=\"text/css\" />");

                datei.WriteLine("<body>");
                datei.WriteLine("<div id=\"content\">");
                datei.WriteLine("<table class=\"menutable\" width=\"100%\"><tr><td align=\"left\" valign=\"bottom\"><h2>TALDENO Bundesfotoschau 2010</h2></td>");
                datei.WriteLine("<td align=\"right\"><img src=\"images/TALDENO-Logo20.gif\" alt=\"Stiftung TALDENO\" width=\"60\" height=\"22\" vspace=\"3\" /></td>");
                datei.WriteLine("</table>");
                datei.WriteLine("<div id=\"subtitle\">Jugend</div>");
                datei.WriteLine("<div id=\"centerdiv\">");

                datei.WriteLine("<table class=\"bildtable\">");

                int rcount = 0;
                int first = 0;
                // gname and wtbgrpid track the current group; wtbgrpid starts empty, so the first
                // work with a non-empty group ID opens a heading.
                string gname = "";
                string wtbgrpid = "";
                foreach (WTBStatistikWerk werk in werkliste)
                {
                    // On a group change, the previous group's open row is padded and closed, and a
                    // title row follows.
                    if (!werk.WtbGruppeID.Equals(wtbgrpid))
                    {

                        if (rcount > 0 && rcount < 4)
                        {
                            for (int j = rcount; j < 4; j++)
                            {
                                datei.WriteLine("<td>&nbsp;</td>");
                            }
                            datei.WriteLine("</tr>");
                        }

                        // The title uses the long group name, and wtbgrpid takes the ID of the
                        // group object that was found.
                        WTBGruppe wg = wtb.getGruppeByID(werk.WtbGruppeID);
                        gname = wg.WtbGruppennameLang;
                        wtbgrpid = wg.ID;
                        wg = null;
                        // The first title row holds the back link in its leading cell; colspan 4
                        // spans the picture columns.
                        if (first == 0)
                        {
                            datei.WriteLine("<tr><td>");
                            datei.WriteLine("<a href=\"index.html\"><img id=\"backimg2\" src=\"images/back.png\" alt=\"Zur Startseite\" width=\"17\" height=\"17\" /></a></td>");
                            datei.WriteLine("<td colspan=\"4\"><div  class=\"grptitel\">" + WebUtility.HtmlEncode(gname) + "</div></td></tr>");
                            first = 1;
                        }
                        else
                        {
                            datei.WriteLine("<tr><td>&nbsp;</td><td colspan=\"4\"><div class=\"grptitel\">" + WebUtility.HtmlEncode(gname) + "</div></td></tr>");
                        }
                        // Resets the counter so the next picture opens a fresh row under the
                        // title.
                        rcount = 0;
                    }

                    if (rcount == 0)
                    {
                        datei.WriteLine("<tr><td>&nbsp;</td>");
                    }
                    // Youth captions start with the long group name, for example "Group - Award:
                    // Author, Club - Title", with the award part only when PraemienWert is above
                    // 1.
                    string caption = gname;
                    if (werk.PraemienWert > 1)
                    {
                        caption = caption + " - " + werk.Praemie;
                    }
                    caption = caption + ": " + werk.Autorname + ", " + werk.TALDENOGruppe + " - " + werk.Bildtitel;
                    if (werk.Dateiname.Length > 0)
                    {
                        datei.WriteLine("<td>");
                        TALDENOBildFunctions.CopyWebPicture(wtb.Bildpfad + "\\" + werk.Dateiname,
                            exportOrdner + "\\img\\" + werk.Dateiname,
                            exportOrdner + "\\thumbs\\" + werk.Dateiname, true, 720, 600, 160, 140, 90L);
                        GC.Collect(0, GCCollectionMode.Forced);
                        GC.WaitForPendingFinalizers();
                        // All youth pictures form one lightbox set named jugend, across group
                        // boundaries.
                        datei.WriteLine("<a href=\"img/" + WebUtility.HtmlEncode(werk.Dateiname) + "\" rel=\"lightbox[jugend]\" title=\"" + WebUtility.HtmlEncode(caption) + "\" >");
                        datei.WriteLine("<img src=\"thumbs/" + WebUtility.HtmlEncode(werk.Dateiname) + "\" />");
                        datei.WriteLine("</a>");
                        datei.WriteLine("</td>");
                        rcount++;
                        if (rcount == 4)
                        {
                            datei.WriteLine("</tr>");
                            rcount = 0;
                        }
                    }
                }
                if (rcount > 0 && rcount < 4)
                {
                    for (int j = rcount; j < 4; j++)
                    {
                        datei.WriteLine("<td>&nbsp;</td>");
                    }
                    datei.WriteLine("</tr>");
                }

                datei.WriteLine("</table>");
                datei.WriteLine("</div>");
                datei.WriteLine("</div>");
                datei.WriteLine("</body></html>");
                datei.Close();
                fs.Close();
                fs.Dispose();
                datei.Dispose();
            }
            catch (Exception ex)
            {
                // Datei auch bei einem Fehler (z.B. beim Kopieren eines Bildes) schließen
                if (datei != null) { datei.Close(); }
                if (fs != null) { fs.Close(); }
                throw ex;
            }
        }

        /// <summary>
        /// exportOrdner must be set before createListen runs, because every page and picture path
        /// is built from it.
        /// </summary>
        private void manageDirectories()
        {

            try
            {
                exportOrdner = TALDENODateiFunction.createExportFolder(wtb.Pfad, "Export", "Web");
                this.createListen();

            }
            catch (Exception ex) { throw ex; }
        }


    }
}
