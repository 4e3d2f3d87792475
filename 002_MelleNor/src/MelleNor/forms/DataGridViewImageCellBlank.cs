/*
 * Image cell whose new-row placeholder value is null, so the new row of a grid shows no default
 * image.
 */
using System.Windows.Forms;

namespace MelleNor.forms
{
    class DataGridViewImageCellBlank : DataGridViewImageCell
    {
        public DataGridViewImageCellBlank() : base() { }
        public DataGridViewImageCellBlank(bool valueIsIcon) : base(valueIsIcon) { }

        public override object DefaultNewRowValue
        {
            get
            {
                return null;
            }
        }
    }
}
