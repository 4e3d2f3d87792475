using System.Collections.Generic;

namespace TALDENOWettbewerb
{
    /// <summary>
    /// Wettbewerbsgruppe: ein Thema mit den zugelassenen Kategorien (z.B. "A1 Eisenbahn Papierbilder")
    /// </summary>
    public class WTBGruppe
    {
        private string id = "";
        private string name = "";
        private string themaID = "";
        private List<string> katIDs = new List<string>();

        public WTBGruppe()
        {
        }

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string ThemaID
        {
            get { return themaID; }
            set { themaID = value; }
        }

        public List<string> KatIDs
        {
            get { return katIDs; }
            set { katIDs = value; }
        }

        /// <summary>
        /// ID und Name, z.B. "A1 Eisenbahn"
        /// </summary>
        public string WtbGruppennameLang
        {
            get { return id + " " + name; }
        }
    }
}
