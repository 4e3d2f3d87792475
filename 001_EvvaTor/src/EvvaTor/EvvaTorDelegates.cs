/*
 * Appends an exception report (time, product name and version, full exception text, separator
 * line) to the error log file named in the application settings, and shows the message in a box if
 * showForUser is set. If writing the log fails, the exception details are added to the message and
 * shown instead.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace EvvaTor
{
  public class EvvaTorDelegates
  {
    public static void WriteToErrorLog(string msg,Exception ex, bool showForUser)
    {
      try
      {
        StreamWriter sw = new StreamWriter(Properties.Settings.Default.ERRORLOG, true);

        sw.Write(DateTime.Now.ToString() + " Programm: " +
                   Application.ProductName + " Version: " + Application.ProductVersion.ToString() + "\n");
        sw.Write(ex.ToString() + "\n");
        sw.Write("\n--------------------\n");
        sw.Close();

        if (showForUser)
          MessageBox.Show(msg, "Programmfehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch
      {
        // Reached only when the log cannot be written. The user sees this box even when
        // showForUser is false.
        msg = msg + "\n" + ex.Message + "\n" + ex.Source + "\n" + ex.StackTrace;
        MessageBox.Show(msg, "Programmfehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
  }
}
