/*
 * Shows and edits the ratings of one jury loop in a grid: one row per work with start number,
 * image number, title, award, sum and one column per juror. configTable builds the DataSet once in
 * the constructor, holding a WERTUNGEN table and a PRAEMIERUNG table filled from wtb.WtbPraemien
 * and linked by a relation. updateTable refills WERTUNGEN from the loop's ratings, optionally only
 * the awarded ones, then configGrid rebinds the grid, swaps the award column for a text combo box
 * and attaches the events. Edits pass CellValidating for range checks, then CellValueChanged
 * writes them into the WTBWertung, and RowValidated calls valueHandler when the row is left.
 */
namespace MelleNor.forms.sub
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using MelleNor.data;
    using System.Windows.Forms;
    using TALDENOWettbewerb;

    internal class JuryWertungstabelle : DataGridView
    {
        DataSet ds;
        Wettbewerb wtb;
        WTBJuryLoop loop;
        /// <summary>
        /// Column names "#1" to "#n", one per juror; updateTable uses them to address juror values
        /// by position.
        /// </summary>
        string[] jurnamen;
        bool nurAnnahmen;

        /// <summary>
        /// Set by CellValueChanged and cleared by RowValidated, so valueHandler fires only once a
        /// row with changes is left.
        /// </summary>
        bool valuesChanged = false;
        bool praemieChanged = false;
        /// <summary>
        /// Set when the award cell is validated as empty; cleared by the next DataError.
        /// </summary>
        bool stringEmptyEvent = false;

        DataGridViewCellStyle numberstyle;
        DataGridViewCellStyle numberheaderstyle;
        ValuesChangedEventhandler valueHandler;

        
        //Konstruktoren

        public JuryWertungstabelle(Wettbewerb wtb, ValuesChangedEventhandler valueHandler)
        {
            this.wtb = wtb;
            this.valueHandler = valueHandler;
            numberstyle = new DataGridViewCellStyle();
            numberstyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            numberheaderstyle = new DataGridViewCellStyle();
            numberheaderstyle.Alignment = DataGridViewContentAlignment.TopCenter;
            numberheaderstyle.BackColor = Color.LightGray;
            this.ColumnHeadersDefaultCellStyle = numberheaderstyle;

            configTable();
        }

        //Tabelle erstellen
        public void updateTable(WTBJuryLoop loop)
        {
            // Grid column layout after configGrid: 0 BILDID (hidden), 1 Startnr, 2 Bildnr, 3
            // Titel, 4 award combo, 5 Summe, 6 and up the jurors. The event handlers rely on these
            // indexes.
            try
            {
                this.loop = loop;

                ds.Tables["WERTUNGEN"].Clear();

                List<WTBWertung> werteListe = getGefilterteWertungen(loop);
                foreach (WTBWertung wertung in werteListe)
                {
                    DataRow zeile = ds.Tables[0].NewRow();
                    zeile["BILDID"] = wertung.bildid;
                    zeile["Startnr"] = wertung.Startnr;
                    zeile["Bildnr"] = wertung.Bildnummer;
                    zeile["Titel"] = wertung.Bildtitel;
                    zeile["Auszeichnung"] = wertung.PraemieID;
                    // The lookup takes the first match, so every PraemieID must exist in
                    // PRAEMIERUNG; the relation also enforces this when the row is added.
                    zeile["PraemieText"] = ds.Tables[1].Select("PR_ID=" + wertung.PraemieID)[0]["PR_TEXT"];

                    // Example: juror values 7, 8 and 9 give a Summe of 24. Werte must not hold
                    // more entries than wtb.JurorZ, because jurnamen has exactly that many names.
                    int summe = 0;
                    for (int i = 0; i < wertung.Werte.Count; i++)
                    {
                        zeile[jurnamen[i]] = wertung.Werte[i];
                        summe += wertung.Werte[i];
                    }
                    zeile["Summe"] = summe;
                    ds.Tables[0].Rows.Add(zeile);
                }

                configGrid();

            }catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The filter is applied only in updateTable, so a change takes effect on the next call.
        /// </summary>
        public bool NurAnnahmen
        {
            set { this.nurAnnahmen = value; }
            get { return nurAnnahmen; }
        }
    

        private List<WTBWertung> getGefilterteWertungen(WTBJuryLoop loop)
        {
            List<WTBWertung> list = new List<WTBWertung>();

            foreach (WTBWertung wertung in loop.Werteliste.Values)
            {
                
                //Bei NurAnnahmen - nur die Bilder mit einer Praemierung 
                //Sonst alle Bilder übergeben
                if ((this.nurAnnahmen && wertung.PraemieID > 0) || !this.nurAnnahmen)
                {
                    list.Add(wertung);
                }
            }
            return list;
        }

        //Tabellen Eigenschaften setzen
        private void configGrid()
        {
            try
            {
                this.AllowUserToAddRows = false;
                this.AllowUserToDeleteRows = false;
                this.DataSource = ds.Tables["WERTUNGEN"];

                //Erstellung Auszeichnungsspalte
                this.Columns.Remove("Auszeichnung");
                this.Columns.Remove("PraemieText");
                DataGridViewComboBoxColumn comboCol = new DataGridViewComboBoxColumn();

                //Auszeichnungstexte als Einträge: Mono übersetzt in der Combobox nicht zwischen
                //ValueMember (PR_ID) und DisplayMember (PR_TEXT), PR_ID ermittelt CellValueChanged
                foreach (DataRow pr in ds.Tables[1].Rows)
                    comboCol.Items.Add(pr["PR_TEXT"]);
                // Binding the combo box to the PraemieText column makes the cell show and store
                // the award text; CellValueChanged turns that text back into a PR_ID.
                comboCol.DataPropertyName = "PraemieText";
                comboCol.Name = "Auszeichnung";
                comboCol.HeaderText = "Auszeichnung";
                comboCol.Width = 100;
                comboCol.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                comboCol.FlatStyle = FlatStyle.Popup;
                this.Columns.Insert(4, comboCol);

                //Ausblenden
                this.Columns[0].Visible = false;        //BILDID

                //Template Zahlen
                this.Columns[1].DefaultCellStyle = numberstyle;     //Startnr
                this.Columns[1].Width = 30;

                //Event
                this.CellValidating -= new DataGridViewCellValidatingEventHandler(JuryWertungstabelle_CellValidating);
                // Each handler is removed before it is added, so calling configGrid again does not
                // attach it twice.
                this.CellValueChanged -= new DataGridViewCellEventHandler(JuryWertungstabelle_CellValueChanged);
                this.RowValidated -= new DataGridViewCellEventHandler(JuryWertungstabelle_RowValidated);
                this.DataError -= new DataGridViewDataErrorEventHandler(JuryWertungstabelle_DataError);
                this.CellValidating += new DataGridViewCellValidatingEventHandler(JuryWertungstabelle_CellValidating);
                this.CellValueChanged+=new DataGridViewCellEventHandler(JuryWertungstabelle_CellValueChanged);
                this.RowValidated+=new DataGridViewCellEventHandler(JuryWertungstabelle_RowValidated);
                this.DataError += new DataGridViewDataErrorEventHandler(JuryWertungstabelle_DataError);

                //Anzeige Konfiguration
                this.Columns[1].Width = 42; //Stnr
                this.Columns[2].Width = 140; //BildNr
                this.Columns[3].Width = 200; //Titel

                this.Columns[5].Width = 60; //Summ
                this.Columns[5].DefaultCellStyle = numberstyle;
               

                //Juryspalten
                for (int i = 0; i < wtb.JurorZ; i++)
			    {
                    this.Columns[i+6].Width = 40;
                    this.Columns[i+6].DefaultCellStyle =numberstyle;
			    }

                //Sperren Spalten
                for (int i = 1; i < 6; i++)
                {
                    // Skipping index 4 makes columns 1, 2, 3 and 5 read-only, which leaves the
                    // award and juror cells as the only editable ones.
                    if (i == 4)
                        i++;
                    this.Columns[i].ReadOnly = true;
                }

                // Awards can be edited only in the group's last loop; in earlier loops the award
                // column is hidden.
                if (! loop.Jurygroup.isLastLoop(loop))
                {
                    this.Columns[4].Visible = false;
                }

            }catch(Exception ex)
            {
                throw ex;
            }
        }

        //Eventhandling

        

        void JuryWertungstabelle_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (this.stringEmptyEvent == true)
                this.stringEmptyEvent = false;
        }

        void JuryWertungstabelle_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 holds the hidden BILDID that identifies the work.
            long bildid = (long)this.Rows[e.RowIndex].Cells[0].Value;

            //Wertung aus Loop holen
            WTBWertung w = loop.getWertung(bildid);
            
            //Event auslösen, um Auszeichnungstabelle zu aktualisieren
            if(valuesChanged)
                valueHandler();
            if(praemieChanged)
                valueHandler();

            valuesChanged = false;
            praemieChanged = false;

        }

        
        void JuryWertungstabelle_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The sum column is skipped because this handler writes it below, and that write
            // raises this event again.
            if (e.ColumnIndex == 5)
                return;

            DataGridViewRow zeile = Rows[e.RowIndex];
            DataGridViewCell zelle = zeile.Cells[e.ColumnIndex];


            long bildid = (long)zeile.Cells[0].Value;
            // Juror columns start at index 6, so column 7 is juror index 1.
            int jurynr = e.ColumnIndex - 6;

            //Wertung aus Loop holen
            WTBWertung w = loop.getWertung(bildid);
            // For the award column the displayed text is looked up in PRAEMIERUNG to get its
            // PR_ID; single quotes are doubled so the filter expression stays valid. Every other
            // column is read as an int.
            int val = e.ColumnIndex == 4 ? (int)ds.Tables[1].Select("PR_TEXT='" + zelle.Value.ToString().Replace("'", "''") + "'")[0]["PR_ID"] : (int)zelle.Value;
            if (e.ColumnIndex > 5)
            {
                w.setWert(val, jurynr);
                zeile.Cells[5].Value = w.Summe;
                valuesChanged = true;
            }
                

            if (e.ColumnIndex == 4)
            {
                w.PraemieID = val;
                this.praemieChanged = true;
            }
        }
        


        /// <summary>
        /// A non-numeric value parses to 0. In the award column that means any award text passes
        /// when at least one award exists, and only a numeric value outside 0..Count-1 is rejected.
        /// </summary>
        void JuryWertungstabelle_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            //Validierung Praemie
            if(e.ColumnIndex == 4)
            {
                int praemieID = 0;
                string val = e.FormattedValue.ToString();

                if (val == String.Empty)
                    this.stringEmptyEvent = true;

                Int32.TryParse(val, out praemieID);

                if (praemieID < 0 || praemieID >= wtb.WtbPraemien.Count)
                    e.Cancel = true;
                else
                    return;
            }

            //Validierung Jurybewertung
            if (e.ColumnIndex > 5)
            {
                int wert =0 ;
                string val = e.FormattedValue.ToString();

                //Versuch String in Int32 umzuwandeln 
                Int32.TryParse(val, out wert);

                // An ended loop accepts only values from loop.Minwertung to 10. Example: with
                // Minwertung 5, an entry of 4 is cancelled. An open loop accepts 0 to 10.
                if(loop.Loopstatus == WTBJuryLoop.LoopStatus.ended)
                {
                    if(   wert < loop.Minwertung || wert > 10)
                        e.Cancel = true;
                    else
                        return;
                }


                if(wert < 0 || wert > 10)
                    e.Cancel = true;
            }

        }

        //Datenstruktur
        private void configTable()
        {
            try
            {

            ds = new DataSet();

            //Tabelle Bilder
            DataTable bilder = new DataTable("WERTUNGEN");
            bilder.Columns.Add(new DataColumn("BILDID", typeof(long)));
            bilder.Columns.Add(new DataColumn("Startnr", typeof(int)));
            bilder.Columns.Add(new DataColumn("Bildnr", typeof(string)));
            bilder.Columns.Add(new DataColumn("Titel", typeof(string)));
            bilder.Columns.Add(new DataColumn("Auszeichnung", typeof(int)));
            bilder.Columns.Add(new DataColumn("Summe", typeof(int)));

            //Jurorspalten anlegen
            jurnamen = new string[wtb.JurorZ];
            for (int i = 0; i < wtb.JurorZ; i++)
            {
                String name = "#" + (i + 1).ToString();
                jurnamen[i] = name;
                bilder.Columns.Add(new DataColumn(name, typeof(int)));
            }
            //Text der Auszeichnung für die Auszeichnungsspalte
            bilder.Columns.Add(new DataColumn("PraemieText", typeof(string)));

            ds.Tables.Add(bilder);

            //Tabelle Auszeichnungen
            DataTable preise = new DataTable("PRAEMIERUNG");
            preise.Columns.Add(new DataColumn("PR_ID", typeof(int)));
            preise.Columns.Add(new DataColumn("PR_TEXT", typeof(string)));
            

            ds.Tables.Add(preise);

            //Datenzeilen einfuegen
            foreach (TALDENOWettbewerb.data.WTBPraemie pr in wtb.WtbPraemien)
            {
                DataRow praemie = ds.Tables[1].NewRow();
                praemie["PR_ID"] = pr.ID;
                praemie["PR_TEXT"] = pr.Praemierung;

                ds.Tables[1].Rows.Add(praemie);
            }
            DataColumn prID = ds.Tables[1].Columns[0];
            DataColumn autorPrID = ds.Tables[0].Columns[4];
            // The relation makes PRAEMIERUNG.PR_ID the parent of WERTUNGEN.Auszeichnung and
            // creates constraints. Award IDs in wtb.WtbPraemien must therefore be unique, and
            // every rating row must carry an existing award ID.
            DataRelation praemien = new DataRelation("praemien", prID, autorPrID, true);
            ds.Relations.Add(praemien);

            }catch(Exception ex)
            {
                throw ex;
            }
        }



    }
}
