using System.Data.SQLite;
using EvvaTor;

namespace TALDENOWettbewerb
{
    /// <summary>
    /// Datenzugriff auf die Bilddatenbank (Bilder.db) eines Wettbewerbs, wie die Autorendaten über BSWSQLite;
    /// Befehle liefern hier kein Ergebnis
    /// </summary>
    public class WTBSQLite : BSWSQLite
    {
        public WTBSQLite(string dbfile) : base(dbfile)
        {
        }

        /// <summary>
        /// Fuehrt ein SQL-Statement ohne Ergebnis aus; die Verbindung bleibt offen
        /// (z.B. für last_insert_rowid() in der folgenden Abfrage)
        /// </summary>
        public new void executeCommand(string sql)
        {
            executeCommand(sql, false);
        }

        /// <summary>
        /// Fuehrt ein SQL-Statement ohne Ergebnis aus, mit komprimieren=true wird die Datenbank
        /// danach komprimiert (nach Massenänderungen)
        /// </summary>
        public void executeCommand(string sql, bool komprimieren)
        {
            using (SQLiteDataReader reader = base.executeCommand(sql))
            {
            }
            if (komprimieren)
            {
                using (SQLiteDataReader reader = base.executeCommand("vacuum"))
                {
                }
            }
        }
    }
}
