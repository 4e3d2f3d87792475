/*
 * Shows a small progress form while a background thread unpacks each given zip archive into its
 * own temporary folder. The thread then loads the land, bezirk, gruppe and autor XML files into
 * taldenoData.bswdb. The constructor only prepares the thread, and the Shown handler starts it, so
 * work begins once the form is visible. The worker sends each file name and the final message back
 * through panel.Invoke, which runs showfilename and einlesenBeendet on the UI thread.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;

namespace EvvaTor
{
  public partial class ImportTALDENODataForm : Form
  {
    string[] bswfiles;
    TALDENOData taldenoData;
    /// <summary>
    /// Created as a background thread so it does not keep the process alive. It is started only
    /// from the Shown handler.
    /// </summary>
    Thread th;
    ShowEndeDelegate showEnde;
    ShowFileDelegate showName;
    string msg;

    /// <summary>
    /// filenames are full paths to zip archives. They are processed in array order, one temporary
    /// folder at a time.
    /// </summary>
    public ImportTALDENODataForm(TALDENOData taldenoData,string[] filenames)
    {
      try
      {
        bswfiles = filenames;
        this.taldenoData = taldenoData;
        InitializeComponent();
        showEnde = new ShowEndeDelegate(einlesenBeendet);
        showName = new ShowFileDelegate(showfilename);

        labelDatei.Text = "Importiere ...";
        btnClose.Visible = false;
        pBar.Visible = true;
        
        th = new Thread(new ThreadStart(import));
        th.IsBackground = true;
        this.BringToFront();
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    public void import()
    {
      object[] p = new object[1];
      try
      {
        foreach (string zipPfadDatei in bswfiles)
        {
          FileInfo f=(new FileInfo(zipPfadDatei));
          p[0]=f.Name;
          panel.Invoke(showName, p);

          // Folder name is the archive name without its last extension, e.g. "daten.zip" gives
          // "daten". A name without a dot makes Substring throw, which ends in the generic error
          // message below.
          string tempDir = f.Name.Substring(0,f.Name.LastIndexOf('.'));
          // Each archive gets <temp>\bswtmp\<name>. The folder is removed in the finally block
          // before the next archive starts.
          string impdir=Path.GetTempPath()+"bswtmp\\"+tempDir;
          DirectoryInfo di = new DirectoryInfo(impdir);
          if (!di.Exists)
            di.Create();
          
          try
          {
            // open zip-file
            using (ZipInputStream s = new ZipInputStream(File.OpenRead(f.FullName)))
            {
              ZipEntry theEntry;
              int size = 4096;
              byte[] data = new byte[size];
              // The trailing separator keeps a sibling folder such as "daten2" from passing the
              // prefix test for "daten".
              string basePath = Path.GetFullPath(impdir + "\\");
              while ((theEntry = s.GetNextEntry()) != null)
              {
                // Entries whose resolved path lands outside the archive's folder, e.g. "..\x.xml",
                // fail the prefix check and are skipped.
                string zielDatei = Path.GetFullPath(impdir + "\\" + theEntry.Name);
                if (!zielDatei.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                  continue;
                using (FileStream streamWriter = File.Create(zielDatei))
                {
                  // Copies in 4096-byte chunks until Read returns 0 at the end of the current
                  // entry.
                  while ((size = s.Read(data, 0, data.Length)) > 0)
                    streamWriter.Write(data, 0, size);
                  streamWriter.Flush();
                }
              }
            }

            // write data to database
            foreach (FileInfo fixml in di.GetFiles("*.xml"))
            {
              // Maps the file-name suffix to a table number from 1 to 4 for importXml. XML files
              // matching no suffix keep -1 and are ignored. Only files directly in the folder are
              // scanned.
              int tabellennr=-1;
              if (fixml.Name.EndsWith("land.xml"))
                tabellennr = 1;
              if (fixml.Name.EndsWith("bezirk.xml"))
                tabellennr = 2;
              if (fixml.Name.EndsWith("gruppe.xml"))
                tabellennr = 3;
              if (fixml.Name.EndsWith("autor.xml"))
                tabellennr = 4;
              if (tabellennr > 0)
              {
                taldenoData.bswdb.importXml(fixml.FullName, tabellennr);
                tabellennr=0;
              }
            }
          }
          finally
          {
            // delete tmp-dir
            di.Delete(true);
          }
        }
        msg = "Import beendet";

        p[0]=msg;
       panel.Invoke(showEnde, p);
     }
      catch (System.Threading.ThreadAbortException)
      { }
      catch (Exception)
      {
        // Any failure, including one inside a single archive, stops the remaining archives and
        // reports only this fixed text. The exception itself is discarded.
        p[0]="Beim Importieren ist ein Fehler aufgetreten.";
        panel.Invoke(showEnde,p);
      }
    }

    private void showfilename(string filename)
    {
      labelDatei.Text = "Importiere "+filename;
    }

    private void einlesenBeendet(string msg)
    {
      // Runs through Invoke from the worker, so the worker is blocked inside Invoke when aborted.
      // It then ends in the empty ThreadAbortException catch.
      th.Abort();
      labelDatei.Text =msg;
      btnClose.Visible = true;
      pBar.Visible = false;
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Starting here rather than in the constructor ensures panel has a window handle before the
    /// worker calls panel.Invoke.
    /// </summary>
    private void ImportTALDENODataForm_Shown(object sender, EventArgs e)
    {
      th.Start();
    }

    private void test()
    {
    }
  }
}
