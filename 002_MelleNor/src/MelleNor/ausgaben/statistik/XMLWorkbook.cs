/*
 * Writes one spreadsheet workbook as XML. The constructor opens a UTF-8 writer on the file and
 * writes the root Workbook element with its namespace declarations and a Styles block. It then
 * hands the same open writer to XMLStatistik and XMLRanking, and closes the root element after
 * both have returned. Any exception from the export is caught and passed to the error log
 * delegate, so the constructor does not throw to its caller. A file that has already been created
 * may then remain incomplete.
 */
using System;
using System.Text;
using System.Xml;

namespace MelleNor.ausgaben
{
    /// <summary>
    /// Schreibt die Statistik und die Ranglisten als XML-Tabelle (SpreadsheetML 2003, für Excel und LibreOffice):
    /// Workbook mit den Namensräumen ss/x und den Styles, in die XMLStatistik und XMLRanking ihre Worksheets schreiben
    /// </summary>
    class XMLWorkbook
    {
        /// <summary>
        /// This namespace is used twice: as the default namespace of Workbook and as the ss prefix.
        /// Unprefixed child elements such as Styles, Style and Font inherit it from the root, so
        /// they share the namespace of the ss: attributes.
        /// </summary>
        const string NS_SS = "urn:schemas-microsoft-com:office:spreadsheet";

        internal TALDENOWettbewerb.WriteToWTBErrolog ERR = new TALDENOWettbewerb.WriteToWTBErrolog(TALDENOWettbewerb.WTBDelegates.WriteToErrorLog);

        public XMLWorkbook(data.WTBStatistik data, data.PunkteFilter filter, string filename)
        {
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                // Passing false leaves out the byte order mark at the start of the file.
                settings.Encoding = new UTF8Encoding(false);
                using (XmlWriter writer = XmlWriter.Create(filename, settings))
                {
                    writer.WriteStartDocument();
                    // This processing instruction comes before the root element and marks the file
                    // as a spreadsheet workbook for applications that read it.
                    writer.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                    writer.WriteStartElement("Workbook", NS_SS);
                    // The prefix declarations must be written directly after the start tag, before
                    // any child element. writeStyle passes a null namespace for its ss: attributes
                    // and depends on the ss prefix declared here.
                    writer.WriteAttributeString("xmlns", "o", null, "urn:schemas-microsoft-com:office:office");
                    writer.WriteAttributeString("xmlns", "x", null, "urn:schemas-microsoft-com:office:excel");
                    writer.WriteAttributeString("xmlns", "ss", null, NS_SS);

                    writer.WriteStartElement("Styles");
                    // Only the Default style gets a ss:Name ("Normal"). Size is given in points as
                    // a string.
                    writeStyle(writer, "Default", "Normal", "10", false);
                    writeStyle(writer, "DefaultFett", null, "10", true);
                    writeStyle(writer, "s31", null, "14", true);
                    writeStyle(writer, "s32", null, "12", true);
                    writer.WriteEndElement();

                    // Both receive the still-open writer and write straight into Workbook. They
                    // must run after Styles is closed and before the root end tag.
                    new XMLStatistik(writer, data, data.wtb);
                    new XMLRanking(writer, filter, data, data.wtb);

                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
            }
            catch (Exception ex)
            {
                ERR("Fehler beim Export der XML-Tabelle\n" + ex.Message, ex, true);
            }
        }

        /// <summary>
        /// Writes one Style with a single Arial Font child. The Name and Bold attributes are
        /// written only when a name is given or fett is true; otherwise they are omitted, not
        /// written as empty.
        /// </summary>
        private void writeStyle(XmlWriter writer, string id, string name, string size, bool fett)
        {
            writer.WriteStartElement("Style");
            writer.WriteAttributeString("ss", "ID", null, id);
            if (name != null)
            {
                writer.WriteAttributeString("ss", "Name", null, name);
            }
            writer.WriteStartElement("Font");
            writer.WriteAttributeString("ss", "FontName", null, "Arial");
            writer.WriteAttributeString("ss", "Size", null, size);
            if (fett)
            {
                writer.WriteAttributeString("ss", "Bold", null, "1");
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }
}
