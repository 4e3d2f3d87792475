using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using TALDENOWettbewerb;
using MelleNor.data;

namespace MelleNor.forms
{
  /// <summary>
  /// Panel to show the received marks in a fomatted table
  /// Implements a furthter panel for image and run info
  /// </summary>
  public partial class JuryWertungsAnzeige : Form
  {
    WTBFensterDelegate fensterhandler;
    /// <summary>
    /// One list per loop row, holding jurorz juror labels followed by the sum label at index
    /// jurorz.
    /// </summary>
    List<List<Label>> labelRows;
    PictureBox pb;
    TableLayoutPanel tableWerte;
    int jurorz , loopz;
    #region overloaded constructor for creating the panel
    /// <summary>
    /// constructor. We expect the panel to be setup in the windows form editor
    /// The constructor will retrieve all needed parameters ( jurers )
    /// </summary>
    /// <param name="wtb">new Wettbewerb object to retrieve jurors ==> columns</param>
    public JuryWertungsAnzeige( Wettbewerb wtb )
    {
      InitializeComponent();
      // Fixed for this instance; configTable and all row fillers size their rows by it.
      jurorz = wtb.JurorZ;
      labelWait.Visible = false;
      labelWTBTitel.Text = wtb.Titel;
      labelRows = new List<List<Label>>( );
      // tableWerte and labelRows must exist before clearForm, which iterates both.
      tableWerte = new TableLayoutPanel();
      clearForm( );
    }
    #endregion
    #region public functions
    /// <summary>
    /// Configures the basic table view according to the parameters in the JuryLoop object
    /// calls the sub functions to create the labels for all mark rows and creates the image headers
    /// </summary>
    /// <param name="loop">Loop Information of current group</param>
    public void configTable( WTBJuryLoop loop )
    {
      // Errors are only shown in a message box and not rethrown, so a failed setup can leave a
      // partly built table.
      try
      {
        loopz = loop.Jurygroup.LoopZ;

        labelGrouptitel.Text = "Gruppe: " + loop.Jurygroup.WtbGruppe.WtbGruppennameLang;
        if ( loop.Jurygroup.AutorGruppe != Wettbewerb.Autorgruppe.Beide )
          labelGrouptitel.Text += " " + loop.Jurygroup.AutorGruppeString;

        labelLooptitel.Text = loop.Nr + ".  Durchgang";
        if( loop.Minsumme > 0 )
          labelLooptitel.Text += ", ab " + loop.Minsumme + " Punkten";
        labelLooptitel.Text += "   (" + loop.Werteliste.Count.ToString() + " Werke)";
        // Expects clearForm to have run before; otherwise the new cells are appended after the old
        // ones in tableWerte.
        labelRows = new List<List<Label>>( );

        Padding pd = new Padding( 8 );
        // One font instance is shared by every cell of the table.
        Font font = new Font( "Microsoft Sans Serif", 24, FontStyle.Bold, GraphicsUnit.Point, 0 );
        tableWerte.AutoSize = true;
        tableWerte.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
        // Columns are round title, one per juror, sum and image; rows are the header plus one per
        // loop. With jurorz 3 and loopz 2 that gives 6 columns and 3 rows.
        tableWerte.ColumnCount = jurorz + 3;
        tableWerte.RowCount = loopz + 1;
        tableWerte.Padding = new Padding( 0 );
        List<Label> currow = new List<Label>();
        // Cells fill left to right, row by row, so the add order alone decides where each cell
        // lands.
        tableWerte.Controls.Add( getLabel( " ", font , ContentAlignment.MiddleCenter, pd ) );
        for (int i = 1; i <= jurorz; i++)
        {
          tableWerte.Controls.Add( getLabel( "Juror " + i, font , ContentAlignment.MiddleCenter,  pd ) );
        }
        Label lb = getLabel( "Summe", font,  ContentAlignment.MiddleCenter ,  pd );
        tableWerte.Controls.Add( lb );
        tableWerte.Controls.Add( getLabel( "Bild" , font, ContentAlignment.MiddleCenter , pd ) );
        for (int rows = 0; rows < loopz; rows++)
        {
          currow = new List<Label>();
          // add the round title in column 0. visual feedback of round
          tableWerte.Controls.Add( getLabel( "Durchgang " + (rows + 1), font, ContentAlignment.MiddleLeft, pd ) );

          for (int cols = 0; cols < jurorz; cols++)
          {
            lb = getLabel( "", font, ContentAlignment.MiddleCenter, pd );
            currow.Add( lb );
            tableWerte.Controls.Add( lb );
          }
          // finally add the sum column
          lb = getLabel( "", font, ContentAlignment.MiddleCenter, pd );
          tableWerte.Controls.Add( lb );
          currow.Add( lb );
          labelRows.Add( currow );
          // create a picture box for the image corresponding to the mark row
          // put the picture in first row, vertical spanning over all marks
          if( rows == 0 )
          {
            // Added last in the first data row, it lands in the image column. The row span keeps
            // that column taken in later rows, which therefore add only jurorz + 2 cells.
            pb = new PictureBox();
            pb.SizeMode = PictureBoxSizeMode.CenterImage;
            tableWerte.Controls.Add( pb );
            if( loopz > 1 ) 
              tableWerte.SetRowSpan( pb, loopz );
          }
        } //end for
        panelJury.Controls.Add( tableWerte );
      }
      catch (Exception ex)
      {
        MessageBox.Show( "Fehler bei Tabellenkonfiguration\n" + ex.ToString( ) );
      }
    }
    /// <summary>
    /// Reset the display for the next round.
    /// Completely delete all table controls.
    /// </summary>
    public void clearForm( )
    {
      labelBildtitel.Text = "";
      labelGrouptitel.Text = "";
      labelLooptitel.Text = "";
      // Runs backwards because disposing a control removes it from Controls, which would shift the
      // later indexes.
      for( int i = tableWerte.Controls.Count - 1; i >= 0; i-- )
        tableWerte.Controls[i].Dispose( );
      tableWerte.Controls.Clear( );
      labelRows.Clear( );
      // Takes the table off the panel; configTable adds it back.
      panelJury.Controls.Clear( );
    }

    /// <summary>
    /// Shows the info text and the thumbnail for the current image
    /// </summary>
    /// <param name="bildtitel">The image title</param>
    /// <param name="bild">Das aktuelle Bild zur Anzeige einer Miniatur</param>
    public void showBildinfo( string bildtitel , WTBBild bild)
    {
      labelBildtitel.Text = bildtitel;
      // pb exists only after configTable has run. An empty file name shrinks the box to a 10x10
      // placeholder instead of hiding it.
      if( bild.Datei.Length > 0 )
      {
        pb.Size = bild.Thumbnail.Size;
        pb.Image = bild.Thumbnail;
      }
      else
      {// no file for image, unset the image and widget
        pb.Image = null;
        pb.Size = new Size(10, 10);
      }

        
    }
    /// <summary>
    /// Callback function from controlling in case of a new mark
    /// Fills all marks and the sum of a row
    /// </summary>
    /// <param name="wertung">The marks of the row</param>
    /// <param name="rowindex">The index of the current label row</param>
    public void fillTableRow( WTBWertung wertung, int rowindex )
    {
      // rowindex must be below loopz, and wertung must supply a value for every juror position
      // from 0 to jurorz - 1.
      for (int i = 0; i < jurorz; i++)
      {
        labelRows[rowindex][i].Text = wertung.getWertAtPosition( i ).ToString();
      }
      labelRows[rowindex][jurorz].Text = wertung.Summe.ToString();
    }
    /// <summary>
    /// Reset the input row to reject the current row
    /// </summary>
    /// <param name="rowindex">The index of the current row to reject</param>
    public void clearRow(int rowindex)
    {
      for (int i = 0; i < jurorz; i++)
      {
        labelRows[rowindex][i].Text = "";
      }
      labelRows[rowindex][jurorz].Text = "";
    }
    /// <summary>
    /// Sets the value into the cell of the last row, defined by the index
    /// </summary>
    /// <param name="value">The value received</param>
    /// <param name="index">Index of the juror column</param>
    public void showNewValue( string value, int index )
    {
      // Live input always goes to the last row, loopz - 1, which is the current round.
      labelRows[loopz-1][index].Text = value;
    }
    /// <summary>
    /// Sets the new value in the summary column
    /// </summary>
    /// <param name="value">string with new value in the result summe column</param>
    public void showSumme( string value )
    {
      labelRows[loopz - 1][jurorz].Text = value;
    }

    #endregion
    #region private subfunctions
    private Label getLabel( string text, Font f, ContentAlignment align, Padding padding )
    {
      return new Label()
      {
        Font      = f,
        Text      = text,
        AutoSize  = true,
        Margin    = padding,
        TextAlign = align,
        Dock      = DockStyle.Fill,
      };
    }

    #endregion
    /// <summary>
    /// Handler to callback caller that the window has been closed.
    /// </summary>
    public WTBFensterDelegate FensterHandler
    {
      set { fensterhandler = value; }
      get { return fensterhandler; }
    }

    #region UI subcontrols, display of the jury state
    public void showStop()
    {
      pgGo.Image = Properties.Resources.stop;
    }
    public void showGo( )
    {
      pgGo.Image = Properties.Resources.weiter;
    }
    /// <summary>
    /// Tells the visual object when no image is needed for the picturebox. happenes mainly after inserting a dummy value for the back button
    /// </summary>
    public void showNoIcon()
    {
      pgGo.Image = null;
    }
    /// <summary>
    /// Extra event, toogle to/from fullscreen
    /// </summary>
    private void panelJury_DoubleClick( object sender, EventArgs e )
    {
      setWindowstyle();
    }

    private void setWindowstyle()
    {
      // The borderless style doubles as the fullscreen flag. A double click flips between
      // borderless maximized and sizable normal.
      if (FormBorderStyle == FormBorderStyle.None)
      {
        FormBorderStyle = FormBorderStyle.Sizable;
        WindowState = FormWindowState.Normal;
      }
      else
      {
        WindowState = FormWindowState.Maximized;
        FormBorderStyle = FormBorderStyle.None;
      }
    }
    #endregion

    private void JuryWertungsAnzeige_FormClosing( object sender, FormClosingEventArgs e )
    {
      try
      {
        tableWerte = null;
        // The handler is optional. Any exception from it is swallowed so it never blocks the
        // closing.
        if( fensterhandler != null )
          fensterhandler( new WTBFensterEvent( WTBFensterEvent.Fensterevent.closed ) );
      }
      catch{ }
    }

  }

}
