using System;
using System.Data;

using System.Data.SQLite;
using System.IO;

namespace EvvaTor
{
	/// <summary>
	/// Datenzugriff fuer TALDENO-Autoren ueber die SQLite-Datenbank
	/// </summary>
	public class BSWSQLite
	{
		private SQLiteConnection dataConnection;
		
		private string databaseFilename;
		private string connectionString;
		private int conerrors;

		/// <summary>
		/// Konstruktor für Datenzugriff ueber Sqlite-DB
		/// </summary>
		/// <param name="dbfile">(Datenbank-)Dateiname</param>
		public BSWSQLite(string dbfile)
		{
			try {
				this.databaseFilename = dbfile;
				// For dbfile "taldeno.db" this yields "Data
				// Source=taldeno.db;New=FALSE;UTF8Encoding=True;Version=3".
				connectionString = "Data Source=" + databaseFilename + ";New=FALSE;UTF8Encoding=True;Version=3";
				initDB();
			}
			catch(Exception ex) {
				throw ex;
			}
		}
		/// <summary>
		/// ueberladener Konstruktor zum Datenhandling mit SQLite
		/// </summary>
		/// <param name="databaseFilename">(Datenbank-)Dateiname</param>
		/// <param name="connectionString">Verbindungsstring für Datenzugriff</param>
		public BSWSQLite(string databaseFilename, string connectionString)
		{
			// Only the existence check uses this name. The connection opens whatever
			// connectionString names.
			this.databaseFilename = databaseFilename;
			this.connectionString = connectionString;
			initDB();
		}
		
		/// <summary>
		/// Initialisiert die SQLite-Datenbankverbindung
		/// </summary>
		private void initDB() {
				FileInfo f = new FileInfo (databaseFilename);
				// Checked before opening so a missing file fails with FileNotFoundException rather
				// than an SQLite error.
				if(!f.Exists) 
					throw new FileNotFoundException("Datenbankdatei " + databaseFilename + " nicht gefunden!");
			try {
				dataConnection = new SQLiteConnection(connectionString);
				dataConnection.Open();
			}
			catch(SQLiteException ex) {
				string message = "Datenbank kann nicht geöffnet werden.\n" + ex.Message;
				// The new exception keeps only the combined message. The original is not attached.
				throw new SQLiteException(message);
			}
		}

		/// <summary>
		/// fuehrt auch einen SQL-Statement aus und beantwortet dies
		/// mit einem DataTable
		/// </summary>
		/// <param name="sql">der SQL-String</param>
		/// <returns>falls Tabellendaten vorliegen, werden diese in einem DataTable übergeben</returns>
		public DataTable executeQuery(string sql)
		{
			DataSet dsresult = new DataSet();
			try {
				if (dataConnection.State == ConnectionState.Closed)
					dataConnection.Open();
				
				SQLiteDataAdapter da = new SQLiteDataAdapter(sql, dataConnection);
				da.Fill(dsresult);
				// Every query closes the shared connection, and the filled DataTable stays usable.
				// A statement with no result set fails at Tables[0].
				this.close();
				return dsresult.Tables[0];
			}
			catch(Exception ex){
				this.close();
				throw ex;
			}
		}

		/// <summary>
		/// Fuehrt einen SQL-Statement aus und beantwortet dies ggf mit einem Datareader
		/// </summary>
		/// <param name="sql">SQL-String</param>
		/// <returns>ein Reader mit dem Datenergebnis</returns>
		public SQLiteDataReader executeCommand(string sql)
		{
			SQLiteDataReader reader = null;
			try {
				if (dataConnection.State == ConnectionState.Closed)
					dataConnection.Open();
				
				SQLiteCommand cmd = new SQLiteCommand();
				cmd.Connection = dataConnection;
				cmd.CommandText = sql;
				// The reader needs the open connection, so callers must finish reading before
				// close() or executeQuery closes it.
				reader = cmd.ExecuteReader();
				conerrors = 4;
			}
			catch(SQLiteException ex){
				this.close();
				throw ex;
			}

			return reader;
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
