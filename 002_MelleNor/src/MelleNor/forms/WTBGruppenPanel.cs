using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TALDENOWettbewerb;

namespace MelleNor.forms
{
    /// <summary>
    /// Eine Wettbewerbsgruppe in der Ausschreibung (ID, Name, Thema, Kategorien)
    /// </summary>
    public class WTBGruppenPanel : UserControl
    {
        public WTBGruppenPanel(List<string> katIDs, List<string> themenIDs) { throw new NotImplementedException(); }
        public WTBGruppenPanel(List<string> katIDs, List<string> themenIDs, WTBGruppe gruppe) { throw new NotImplementedException(); }
        public string GruppenID { get { throw new NotImplementedException(); } }
        public string Gruppenname { get { throw new NotImplementedException(); } }
        public string ThemaID { get { throw new NotImplementedException(); } }
        public List<string> SelectedKatIDs { get { throw new NotImplementedException(); } }
        public void updateThemenCombo(List<string> themenIDs) { throw new NotImplementedException(); }
        public void updateKats(List<string> katIDs) { throw new NotImplementedException(); }
    }
}
