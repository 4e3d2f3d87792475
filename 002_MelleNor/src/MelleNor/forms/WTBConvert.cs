/*
 * Converts a competition folder's Bilder.db SQLite database from the old jury layout to the new
 * one. The constructor asks for the folder, and on cancel or a missing Bilder.db it hooks Close
 * onto Load. checkDB classifies the database by its table names into typ 0, 1 or 2. The convert
 * button first copies the file to _oldBilder.db and classifies it again, then runs
 * JuryaltToJuryneu only for typ 1. The migration creates WERTE, adds PRAEMIE_ID to BILDER, and
 * rebuilds JURYGROUPS and JURYLOOPS from renamed copies with fewer columns. It then splits every
 * WERTUNGEN value string into one WERTE row per loop and finally drops WERTUNGEN.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using TALDENOWettbewerb;
using System.Data.SQLite;
using MelleNor.data;
using System.IO;

namespace MelleNor.forms
{
    public class WTBConvert : Form
    {
        private WTBSQLite sqlite;
        private List<String> tabellen;
        private String dbfile;
        /// <summary>
        /// 0 means an old input database, 1 an old jury database, 2 a new jury database, as set by
        /// checkDB.
        /// </summary>
        private int typ;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Button button2;
        public WTBConvert()
        {
            InitializeComponent();

            FolderBrowserDialog fd = new FolderBrowserDialog();
            fd.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            fd.Description = "Ordner mit Wettbewerbsdaten auswählen...";
            // ohne Wettbewerbsordner gibt es nichts zu konvertieren: das Formular schließt sich beim Öffnen gleich wieder
            if (fd.ShowDialog() == DialogResult.Cancel)
            {
                // Close is deferred to the Load event, so the form shuts as soon as it is shown
                // instead of being closed from its own constructor.
                this.Load += delegate { this.Close(); };
                return;
            }
            labelInfo.Text = "";
            dbfile = fd.SelectedPath + "\\Bilder.db";
            if (!System.IO.File.Exists(dbfile))
            {
                System.Windows.Forms.MessageBox.Show(fd.SelectedPath + " ist kein gültiger Wettbewerbsordner!");
                this.Load += delegate { this.Close(); };
                return;
            }
            sqlite = new WTBSQLite(dbfile);
            tabellen = new List<string>();
            this.checkDB();
           

        }
        private void checkDB()
        {
            try
            {

                // sqlite_master returns one row per table; names are then matched with
                // case-sensitive Contains.
                string hsql = "select tbl_name from sqlite_master where type='table'";
                DataTable tab = this.sqlite.executeQuery(hsql);
                tabellen.Clear();
                foreach (DataRow row in tab.Rows)
                {
                    tabellen.Add(row[0].ToString());
                }
                // For example, tables BILDER, JURYGROUPS and WERTUNGEN without WERTE give typ 1,
                // the only type the convert button migrates.
                if (tabellen.Contains("JURYGROUPS"))
                {
                    if (tabellen.Contains("WERTE"))
                    {

                        this.typ = 2;
                        labelInfo.Text = "Neue Jury-DB";
                    }
                    else
                    {
                        this.typ = 1;
                        labelInfo.Text = "Alte Jury-DB";
                    }
                }
                else
                {
                    this.typ = 0;
                    labelInfo.Text = "Alte Eingabe-DB";
                }
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.ToString());
            }
        }
        private void JuryaltToJuryneu()
        {
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                String hsql = "";

                // One row per jury, loop and picture; the unique index below makes a second insert
                // for the same triple fail.
                hsql = "CREATE TABLE IF NOT EXISTS WERTE(" +
                    "JURY_ID integer," +
                    "LOOP_ID integer," +
                    "BILD_ID integer," +
                    "SUMME integer," +
                    "WERTE varchar(256))";
                sqlite.executeCommand(hsql);
                hsql = "CREATE UNIQUE INDEX IF NOT EXISTS WERTE_ID on WERTE(JURY_ID, LOOP_ID, BILD_ID)";
                sqlite.executeCommand(hsql);
                // Empties WERTE, which the IF NOT EXISTS above may have left from an earlier run.
                hsql = "delete from WERTE";
                sqlite.executeCommand(hsql, true);

                // neues Feld PRAEMIE_ID in Bildtabelle
                try
                {
                    // Fails when the column already exists; the method then shows the error and
                    // stops, after WERTE has already been emptied.
                    hsql = "alter table BILDER add column PRAEMIE_ID";
                    sqlite.executeCommand(hsql);
                }
                catch (Exception e)
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    System.Windows.Forms.MessageBox.Show(e.ToString());
                    return;
                }

                // Every picture starts unassigned with jury -1 and prize 0; only pictures with
                // ratings get real values further down.
                hsql = "update BILDER set JURY_ID=-1, PRAEMIE_ID=0";
                sqlite.executeCommand(hsql, true);

                // The old tables are renamed so the new ones can take their names, then copied
                // over by column position and dropped.
                hsql = "alter table JURYGROUPS rename to _JURYGROUPS";
                sqlite.executeCommand(hsql);

                hsql = "alter table JURYLOOPS rename to _JURYLOOPS";
                sqlite.executeCommand(hsql);

                hsql = "CREATE TABLE JURYGROUPS(JURY_ID integer PRIMARY KEY,JURY_GROUPID varchar(3),JURY_AUTGRP integer)";
                sqlite.executeCommand(hsql);
                hsql = "CREATE TABLE JURYLOOPS (LOOP_ID integer PRIMARY KEY,LOOP_NR integer, JURY_ID integer, LOOP_MIN_SUMME, LOOP_MIN_WERTUNG integer)";
                sqlite.executeCommand(hsql);
                hsql = "CREATE UNIQUE INDEX IF NOT EXISTS JURY_LOOP_NR on JURYLOOPS (JURY_ID, LOOP_NR)";
                sqlite.executeCommand(hsql);

                hsql = "select * from _JURYGROUPS";
                DataTable tab = sqlite.executeQuery(hsql);

                String sql = "";

                foreach (DataRow row in tab.Rows)
                {
                    // Takes the old columns 0, 6 and 3 as jury ID, group text with single quotes
                    // doubled, and author group; columns 0 and 3 must hold integers or the cast
                    // throws.
                    sql = "insert into JURYGROUPS VALUES(" + (long)row[0] + ",'" + row[6].ToString().Replace("'", "''") + "'," + (long)row[3] + ")";
                    sqlite.executeCommand(sql);
                }

                hsql = "select * from _JURYLOOPS";
                tab.Clear();
                tab = sqlite.executeQuery(hsql);
                foreach (DataRow row in tab.Rows)
                {
                    // Copies old columns 0, 1, 2, 4 and 5; column 3 is not carried over.
                    sql = "insert into JURYLOOPS VALUES(" + (long)row[0] + "," + (long)row[1] + "," + (long)row[2] + "," + (long)row[4] + "," + (long)row[5] + ")";
                    sqlite.executeCommand(sql);
                }
                hsql = "drop table _JURYLOOPS";
                sqlite.executeCommand(hsql);
                hsql = "drop table _JURYGROUPS";
                sqlite.executeCommand(hsql);
                int mod = 0;
                hsql = "select * from WERTUNGEN ";
                tab = this.sqlite.executeQuery(hsql);

                foreach (DataRow row in tab.Rows)
                {
                    long bildid = (long)row[0];
                    long juryid = (long)row[1];
                    long startnr = (long)row[2];
                    long praemieid = (long)row[4];

                    String wertestr = row[5].ToString();

                    // Pictures with an empty value string get no WERTE rows and keep jury -1.
                    if (wertestr.Length == 0)
                    {
                        continue;
                    }
                    // Loops are separated by '#' and single values by ';': "5;7;6#8;9" gives loop
                    // 1 with sum 18 and loop 2 with sum 17; a non-numeric piece makes long.Parse
                    // throw and ends the whole conversion in the outer catch.
                    String[] loopwerte = wertestr.Split('#');
                    for (int i = 0; i < loopwerte.Length; i++)
                    {
                        String[] werte = loopwerte[i].Split(';');
                        long summe = 0;
                        for (int j = 0; j < werte.Length; j++)
                        {
                            summe += long.Parse(werte[j]);
                        }
                        // The position in the string gives the loop number, and it must exist in
                        // JURYLOOPS for this jury; if it does not, the break skips this and all
                        // later loops of the picture.
                        hsql = "select LOOP_ID from JURYLOOPS where JURY_ID=" + juryid + " and LOOP_NR=" + (i + 1);
                        DataTable tab2 = sqlite.executeQuery(hsql);
                        long loopid = 0;
                        try
                        {
                            loopid = (long)tab2.Rows[0][0];
                        }
                        catch
                        {
                            break;
                        }

                        // The raw loop string is stored as it is, next to its computed sum.
                        hsql = "insert into WERTE (JURY_ID, LOOP_ID, BILD_ID, SUMME, WERTE) VALUES (" + juryid + "," + loopid + "," + bildid + "," + summe + ",'" + loopwerte[i] + "')";
                        sqlite.executeCommand(hsql);
                        // Runs once per loop, writing the same jury, prize and start number each
                        // time.
                        hsql = "update BILDER set JURY_ID=" + juryid + ",PRAEMIE_ID=" + praemieid + ",BILD_STARTNR=" + startnr + " where BILD_ID=" + bildid;
                        sqlite.executeCommand(hsql);
                        // mod is compared before it is incremented, so it counts 0 to 120, and the
                        // picture ID appears as a progress message after every 121 inserted loop
                        // rows.
                        if (mod++ == 120)
                        {
                            System.Windows.Forms.MessageBox.Show(bildid.ToString());
                            mod = 0;
                        }
                    }
                }
                // Reached only if no step above threw; otherwise WERTUNGEN remains beside the
                // partly filled new tables.
                hsql = "drop table WERTUNGEN";
                sqlite.executeCommand(hsql);
                this.Cursor = System.Windows.Forms.Cursors.Default;
                System.Windows.Forms.MessageBox.Show("Fertig");


            }
            catch (Exception exc)
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                System.Windows.Forms.MessageBox.Show(exc.ToString());
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // overwrite is false, so once _oldBilder.db exists this throws IOException and
                // nothing is converted, which keeps the first backup intact.
                File.Copy(dbfile, Path.GetDirectoryName(dbfile) + "\\_oldBilder.db", false);
                // Reclassifies first, so a database already converted (typ 2) or an input database
                // (typ 0) is left unchanged.
                checkDB();
                if (typ == 1)
                {
                    JuryaltToJuryneu();
                }

            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.labelInfo = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(364, 83);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(244, 85);
            this.button1.TabIndex = 0;
            this.button1.Text = "Konvertieren";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(32, 19);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(25, 13);
            this.labelInfo.TabIndex = 1;
            this.labelInfo.Text = "Info";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(12, 83);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(244, 85);
            this.button2.TabIndex = 2;
            this.button2.Text = "Check DB";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += delegate { this.checkDB(); };
            // 
            // WTBConvert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 259);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.button1);
            this.Name = "WTBConvert";
            this.Text = "WTBConvert";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
