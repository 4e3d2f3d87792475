using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using MelleNor.data;

namespace MelleNor.forms
{

  public partial class Bildanzeige : Form
  {
    /// <summary>
    /// Called from FormClosed; must be non-null, or closing the window throws.
    /// </summary>
    private BildanzeigeClosedHandler windowHandler;

    #region Konstruktoren

    /// <summary>
    /// Constructor. Gets a filename to view an image, a title for the window and a handler to signal closed window.
    /// </summary>
    /// <param name="bildpfad">Path to image file</param>
    /// <param name="bildtitel">Title for image window</param>
    /// <param name="closedHandler">Handler to signal closing the window</param>
    public Bildanzeige(string bildpfad, string bildtitel, BildanzeigeClosedHandler closedHandler)
    {

      InitializeComponent();
      this.windowHandler = closedHandler;
      this.Text          = bildtitel;
      // If the file is missing, the box keeps the designer's AutoSize mode with no image, and the
      // window opens empty under the given title.
      if( File.Exists( bildpfad ) )
      {
        // Zoom fits the whole image into the window and keeps its aspect ratio.
        this.pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
        this.pictureBox.Image    = Image.FromFile( bildpfad );

      }
    }

    #endregion

    #region Ereignishandler

    /// <summary>
    /// Closing the image window invokes the closed handler
    /// </summary>
    /// <param name="sender">caller</param>
    /// <param name="e">Button event</param>
    private void btnExit_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Completion event of image window namely: closing the Form
    /// Signals the closing to the parent.
    /// </summary>
    /// <param name="sender">caller event</param>
    /// <param name="e">closed event</param>
    private void Bildanzeige_FormClosed(object sender, FormClosedEventArgs e)
    {
      // The image was loaded from a file; disposing it releases that file. With no file it stays
      // null.
      if( this.pictureBox.Image != null )
        this.pictureBox.Image.Dispose( );
      windowHandler.Invoke();
    }
    #endregion
  }
}
