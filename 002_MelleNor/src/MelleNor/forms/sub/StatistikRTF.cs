/*
 * Builds a text statistics report inside a RichTextBox from a WTBStatistik object: competition
 * title, a table of submitted works per group, participation counts, and a per-district list of
 * groups and authors. Both constructors run buildInfo, which appends these sections in order and
 * calls werkeVerteilung for the works table. The second constructor also writes the resulting Rtf
 * property to a file. Columns line up only through PadLeft/PadRight and the monospace font set in
 * buildInfo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EvvaTor;
using TALDENOWettbewerb;
using MelleNor.data;

namespace MelleNor.forms.sub
{
  class StatistikRTF : RichTextBox
  {
    /// <summary>
    /// builds a string in to the richtextview containing the jurygroup/age distribution
    /// </summary>
    /// <param name="data">the wtb data</param>
    public StatistikRTF( WTBStatistik data )
    {
      buildInfo( data );
    }
    /// <summary>
    /// builds a string in to the richtextview containing the jurygroup/age distribution
    /// </summary>
    /// <param name="data">the wtb data</param>
    /// <param name="exportfile">filepath for storing the rtf</param>
    public StatistikRTF( WTBStatistik data, string exportfile )
    {
      try
      {

        buildInfo( data );
        using FileStream fs = new FileStream( exportfile, FileMode.Create );
        ASCIIEncoding asc = new ASCIIEncoding();
        fs.Write( asc.GetBytes( this.Rtf ), 0, this.Rtf.Length );
        fs.Flush();
        fs.Close();
      }
      catch (Exception e)
      {
        // Any failure while building or writing reaches the caller of the constructor, so no
        // object is returned in that case.
        throw ( e );
      }
    }

    private void buildInfo( WTBStatistik data )
    {
      // A fixed-width font is needed so the padded counts and names form aligned columns.
      this.Font = new System.Drawing.Font( "Courier new", 12, System.Drawing.FontStyle.Regular );
      TALDENOData bswdata = data.wtb.LocalTALDENO;
      this.Text += data.wtb.Titel + "\n\n";
      this.Text = this.Text + "Statistik \n\n";
      this.Text = this.Text + werkeVerteilung( data );
      this.Text = this.Text + "\nBeteiligung\n\n";
      this.Text = this.Text + string.Format( " {0}:\t{1}\n", "Bezirke", bswdata.Bezirke.Count.ToString().PadLeft( 3 ) );
      this.Text = this.Text + string.Format( " {0}:\t{1}\n", "Gruppen", bswdata.Gruppen.Count.ToString().PadLeft( 3 ) );
      this.Text = this.Text + string.Format( " {0}:\t{1}\n", "Autoren", bswdata.Autoren.Count.ToString().PadLeft( 3 ) );
      this.Text = this.Text + "\n";
      List<TALDENOBezirk> bezlist = new List<TALDENOBezirk>( bswdata.Bezirke.Values );

      // District numbers are compared as text, so "10" would sort before "9".
      bezlist.Sort( ( TALDENOBezirk b1, TALDENOBezirk b2 ) => { return Comparer<string>.Default.Compare( b1.NummerAsString, b2.NummerAsString ); } );

      foreach (TALDENOBezirk bez in bezlist)
      {
        string bezstr = " ";
        int bezAnzAut = 0;
        bezstr+=bez.NummerAsString + " " + bez.Name.PadRight( 30 ) + " ";

        List<TALDENOGruppe> grl = new List<TALDENOGruppe>();
        // bezirkekeys maps a district ID to the IDs of its groups, which are resolved to group
        // objects through the TALDENO data.
        foreach (long ik in data.bezirkekeys[bez.ID] )
        {
          grl.Add( bswdata.Gruppen[ik] );
        }

        // Both keys share the same district prefix, so in effect groups are ordered by their own
        // number string.
        grl.Sort( ( TALDENOGruppe g1, TALDENOGruppe g2 ) => {
          string ssort1 = bez.NummerAsString + " " + g1.NummerAsString;
          string ssort2 = bez.NummerAsString + " " + g2.NummerAsString;
          return Comparer<string>.Default.Compare( ssort1, ssort2 ); } );
        foreach (TALDENOGruppe gr in grl)
        {
          // A district's author count is the sum of the author entries in gruppenkeys for each of
          // its groups.
          bezAnzAut += data.gruppenkeys[gr.ID].Count;
        }

        // For example, 5 authors in 2 groups give "  5 Autoren aus 2 Gruppen".
        bezstr = bezstr + "   " + bezAnzAut.ToString().PadLeft(3) +  pluralAutoren( bezAnzAut ) + " aus "
                  + data.bezirkekeys[bez.ID].Count.ToString() + pluralGruppen( data.bezirkekeys[bez.ID].Count ) +"\n";
        this.Text += bezstr;

        foreach (TALDENOGruppe gr in grl)
        {
          this.Text = this.Text + "    " + gr.NummerAsString + " " + gr.Name.PadRight( 30 )  + " " 
                      + data.gruppenkeys[gr.ID].Count.ToString().PadLeft(3) + pluralAutoren( data.gruppenkeys[gr.ID].Count ) +"\n";
        }
        this.Text+="\n";
      }
    }
    private string werkeVerteilung( WTBStatistik data )
    {
      string str = "Eingereichte Werke\n\n";
      int summe = 0;
      int sumErw = 0;
      int sumJgd = 0;

      // Each key is a competition group name; its list holds that group's jury groups, such as
      // adults and youth.
      SortedList<string, List<WTBJuryGroup>> sortedGroup = data.getJurygroupsSortByWTBGroup( );
      // With youth entries, each row lists one count per jury group, then the row total. Any jury
      // group not marked as adults is added to the youth sum.
      if ( data.wtb.hasJugend )
      {
        str += " ".PadRight(10) + " Erw.     Jgd.      Alle\n";
      foreach (KeyValuePair<string, List<WTBJuryGroup>> kvp in sortedGroup )
      {
        str += " "+kvp.Key.ToString().PadRight(9);

        List<WTBJuryGroup> jgr = kvp.Value;
        int rowSum = 0;
        foreach (WTBJuryGroup g in jgr )
        {
          str = str + g.AnzahlBilder.ToString().PadLeft(4) + " ".PadRight(5);
          rowSum += g.AnzahlBilder;
          if(g.AutorGruppe == Wettbewerb.Autorgruppe.Erwachsene)
            sumErw += g.AnzahlBilder;
          else
            sumJgd += g.AnzahlBilder;
          summe  += g.AnzahlBilder;
        }
        // A group with a single jury group gets a dash in the missing column, so the row total
        // stays under "Alle". For example, 12 works give "  12       -       12".
        if (jgr.Count == 1)
          str += "  -     ";
        str = str + " " + rowSum.ToString().PadLeft( 4 ) + "\n";

        }
        str = str + " Summen".PadRight(10) + sumErw.ToString().PadLeft(4) + " ".PadRight(5) + sumJgd.ToString().PadLeft(4) + " ".PadRight(6) + summe.ToString().PadLeft(4);
      } // if no young autor
      else
      { // only a single column, no tabs in this case
        // Without youth, only the first jury group of each entry is counted. An empty list prints
        // a dash and adds nothing to the sum.
        foreach (KeyValuePair<string, List<WTBJuryGroup>> kvp in sortedGroup)
        {
          str += " " + kvp.Key.ToString().PadRight(9);

          List<WTBJuryGroup> jgr = kvp.Value;
          if ( jgr.Count > 0 )
          {
            str = str + jgr[0].AnzahlBilder.ToString().PadLeft( 3 ) + " ".PadRight( 5 ) + "\n";
            summe += jgr[0].AnzahlBilder;
          }
          else
            str += " -     \n";
        }
        str = str + " Summe".PadRight( 10 ) + summe.ToString().PadLeft( 3 );

      }
      return str + "\n\n";
    }

    /// <summary>
    /// Returns the singular only for exactly 1, so 0 yields " Autoren".
    /// </summary>
    private string pluralAutoren(int z )
    {
      if (z == 1)
        return " Autor";
      return " Autoren";
    }

    private string pluralGruppen(int z)
    {
      if (z == 1)
        return " Gruppe";
      return " Gruppen";
    }
    private string pluralBezirke(int z)
    {
      if (z == 1)
        return " Bezirk";
      return " Bezirke";
    }


  }
}
