/*
 * Writes the group scores from data.getGruppenPunkte(filter) to GruppenPunkte.csv in the export
 * directory, keeping the list's order, with all the work done in the constructor. A heading line
 * states whether the filter's clipping limited the scores to the best authors. It is followed by a
 * semicolon-separated header and one row per group.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using TALDENOWettbewerb;
using MelleNor.data;

namespace MelleNor.ausgaben
{
    /// <summary>
    /// Datei die eine Liste der Gruppen und ihrer Punkte liefert, nach Punkten sortiert, beste Gruppe zuerst
    /// </summary>
    class ExportGruppenlisteNachPunkten
    {
        public ExportGruppenlisteNachPunkten(WTBStatistik data, string exportdir, PunkteFilter filter)
        {

            List<MelleNor.data.statistik.JuryGruppenPunkte> punkte = data.getGruppenPunkte(filter);
       
            FileStream stream = null;
            StreamWriter sw = null;
            try
            {

                stream = new FileStream(exportdir + "\\GruppenPunkte.csv", FileMode.Create, FileAccess.Write);
                // Code page 1252 writes umlauts in district and group names as single Windows
                // bytes.
                sw = new StreamWriter(stream, System.Text.Encoding.GetEncoding(1252));
                string txt = "Beste Gruppen";
                if(filter.clipping)
                {
                    txt += ", ermittelt aus den Punkten der " + filter.clippvalue + " besten Autoren";
                }
                else
                {
                    txt += ", ermittelt aus allen Autoren";
                }
                sw.WriteLine(txt);
                sw.WriteLine();
                // The trailing \n together with WriteLine leaves an empty line between the header
                // and the data rows.
                txt = "Nummer;Bezirk;Gruppe;Punkte\n";
                sw.WriteLine(txt);
                foreach (MelleNor.data.statistik.JuryGruppenPunkte p in punkte)
                {
                    txt = p.TALDENOKennung + ";" + p.Bezirk + ";" + p.Gruppe + ";" + p.Punkte;
                    sw.WriteLine(txt);
                }
                sw.Flush();
                stream.Flush();
                sw.Close();
                stream.Close();
                sw = null;
                stream = null;
            }
            catch (Exception ex)
            {
                // On failure both writers are closed before the exception is rethrown, so the file
                // handle is released.
                if (sw != null) { sw.Close(); }
                if (stream != null) { stream.Close(); }
                stream = null;
                sw = null;
                throw ex;
            }
        }



    }
}
