using System;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace TALDENOWettbewerb
{
    /// <summary>
    /// Datenzugriff auf die Bilddatenbank (Bilder.db) eines Wettbewerbs
    /// </summary>
    public class WTBSQLite
    {
        private SQLiteConnection dataConnection;
        private string databaseFilename;
        private string connectionString;

        /// <summary>
        /// Konstruktor für Datenzugriff ueber Sqlite-DB
        /// </summary>
        /// <param name="dbfile">(Datenbank-)Dateiname</param>
        public WTBSQLite(string dbfile)
        {
            this.databaseFilename = dbfile;
            if (!File.Exists(databaseFilename))
                throw new FileNotFoundException("Datenbankdatei " + databaseFilename + " nicht gefunden!");
            connectionString = "Data Source=" + databaseFilename + ";New=FALSE;UTF8Encoding=True;Version=3";
            dataConnection = new SQLiteConnection(connectionString);
        }

        /// <summary>
        /// fuehrt ein SQL-Statement aus und beantwortet es mit einem DataTable
        /// </summary>
        public DataTable executeQuery(string sql)
        {
            DataSet dsresult = new DataSet();
            try
            {
                if (dataConnection.State == ConnectionState.Closed)
                    dataConnection.Open();
                SQLiteDataAdapter da = new SQLiteDataAdapter(sql, dataConnection);
                da.Fill(dsresult);
                this.close();
                return dsresult.Tables[0];
            }
            catch (Exception ex)
            {
                this.close();
                throw ex;
            }
        }

        /// <summary>
        /// Fuehrt ein SQL-Statement ohne Ergebnis aus; die Verbindung bleibt offen
        /// (z.B. für last_insert_rowid() in der folgenden Abfrage)
        /// </summary>
        public void executeCommand(string sql)
        {
            executeCommand(sql, false);
        }

        /// <summary>
        /// Fuehrt ein SQL-Statement ohne Ergebnis aus, mit komprimieren=true wird die Datenbank
        /// danach komprimiert (nach Massenänderungen)
        /// </summary>
        public void executeCommand(string sql, bool komprimieren)
        {
            try
            {
                if (dataConnection.State == ConnectionState.Closed)
                    dataConnection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sql, dataConnection);
                cmd.ExecuteNonQuery();
                if (komprimieren)
                {
                    cmd.CommandText = "vacuum";
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                this.close();
                throw ex;
            }
        }

        /// <summary>
        /// schliesst die Datenbankverbindung
        /// </summary>
        public void close()
        {
            if (dataConnection != null)
                dataConnection.Close();
        }
    }
}
