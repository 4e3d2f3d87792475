using System;
using System.Windows.Forms;

namespace MelleNor.forms
{
    /// <summary>
    /// Test des Eingabegerätes: zeigt die ankommenden Tastendrücke
    /// </summary>
    internal class ComportTest : Form
    {
        public ComportTest(JurySerialGeraet geraet) { throw new NotImplementedException(); }
    }
}
