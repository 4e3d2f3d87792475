/*
 * Static setters that store directory and file paths into Properties.Settings.Default. None of
 * them calls Save, so the values stay in memory until other code persists the settings.
 */
namespace EvvaTor
{
  public class EvvaTorSettings
  {
    public static void setErrorlog(string errorlog)
    {
       Properties.Settings.Default.ERRORLOG = errorlog;
    }

    public static void setLastDataImportDir(string pfad)
    {
      Properties.Settings.Default.LastDataImportPath = pfad;
    }

 
    public static void setTaldenoDir(string pfad)
    {
      Properties.Settings.Default.BSWDIR = pfad;
    }
 
    public static void setAutorenDB(string dbfile)
    {
      Properties.Settings.Default.AutorenDB = dbfile;
    }
  }
}
