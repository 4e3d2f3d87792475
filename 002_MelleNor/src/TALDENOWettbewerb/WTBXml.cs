/*
 * Converts a Wettbewerb to and from an XML document whose root element holds one child element per
 * scalar value, followed by the lists Themen, Kategorien, Praemien and Gruppen with one
 * attribute-carrying element per entry. writeDefinition builds the tree with the helper neu and
 * then saves it, while readDefinition loads a file and looks up the same element and attribute
 * names. Both methods must therefore be changed together whenever a name is added or renamed.
 * Dates, numbers and booleans go through XmlConvert in both directions, so the text does not
 * depend on the current culture.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using TALDENOWettbewerb.data;

namespace TALDENOWettbewerb
{
    /// <summary>
    /// Lesen und Schreiben der Wettbewerbsdefinition (.wtb, XML)
    /// </summary>
    public class WTBXml
    {
        public WTBXml()
        {
        }

        /// <summary>
        /// schreibt die Definition des Wettbewerbs in die Datei filename
        /// </summary>
        public void writeDefinition(string filename, Wettbewerb wtb)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // The XML declaration has to be the document's first node, so it is appended
                // before the root element.
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
                XmlElement root = doc.CreateElement("Wettbewerb");
                doc.AppendChild(root);

                neu(root, "ID").InnerText = wtb.ID;
                neu(root, "Titel").InnerText = wtb.Titel;
                neu(root, "KurzTitel").InnerText = wtb.KurzTitel;
                // Each DateTime passes through datum, which keeps its Kind: a local value is
                // written with its offset, a UTC value with a trailing Z, and an unspecified one
                // with neither.
                neu(root, "EDatum").InnerText = datum(wtb.EDatum);
                neu(root, "JDatum1").InnerText = datum(wtb.JDatum1);
                neu(root, "JDatum2").InnerText = datum(wtb.JDatum2);
                neu(root, "ADatum").InnerText = datum(wtb.ADatum);
                // XmlConvert writes integers and booleans without regard to culture, and writes
                // booleans as "true" or "false".
                neu(root, "JAge").InnerText = XmlConvert.ToString(wtb.JAge);
                neu(root, "hasJugend").InnerText = XmlConvert.ToString(wtb.hasJugend);
                neu(root, "changedate").InnerText = datum(wtb.changedate);
                neu(root, "JurorZ").InnerText = XmlConvert.ToString(wtb.JurorZ);

                XmlElement liste = neu(root, "Themen");
                foreach (WTBThema t in wtb.Themen)
                {
                    // Each theme becomes an empty element with three attributes, e.g. Thema with
                    // ThemaID, Thema and Anzahl="3". The theme's own category list is not written.
                    neu(liste, "Thema", "ThemaID", t.ThemaID, "Thema", t.Thema, "Anzahl", XmlConvert.ToString(t.Anzahl));
                }

                liste = neu(root, "Kategorien");
                foreach (WTBKategorie k in wtb.Kategorien)
                {
                    neu(liste, "Kategorie", "ID", k.ID, "Kategorie", k.Kategorie, "Datei", XmlConvert.ToString(k.Datei));
                }

                liste = neu(root, "Praemien");
                foreach (WTBPraemie p in wtb.WtbPraemien)
                {
                    neu(liste, "Praemie", "ID", XmlConvert.ToString(p.ID), "Praemierung", p.Praemierung, "Wert", XmlConvert.ToString(p.Wert));
                }

                liste = neu(root, "Gruppen");
                foreach (WTBGruppe g in wtb.WtbGruppen)
                {
                    // A group keeps ID, Name and ThemaID as attributes and gets one KatID child
                    // element per category ID, in list order.
                    XmlElement e = neu(liste, "Gruppe", "ID", g.ID, "Name", g.Name, "ThemaID", g.ThemaID);
                    foreach (string katid in g.KatIDs)
                    {
                        neu(e, "KatID").InnerText = katid;
                    }
                }

                // Nothing is written until the whole tree is built, so an exception from a getter
                // or converter above leaves the target file as it was.
                doc.Save(filename);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// liest die Definition eines Wettbewerbs aus der Datei filename
        /// </summary>
        public Wettbewerb readDefinition(string filename)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // If the file is missing or is not well-formed XML, Load throws, and the exception
                // is passed on to the caller.
                doc.Load(filename);
                XmlElement root = doc.DocumentElement;
                // The new object starts with empty lists and today's dates, and every scalar
                // element below overwrites its default.
                Wettbewerb wtb = new Wettbewerb();

                // The indexer returns the first child element with that name, or null, so a
                // missing element ends the read with a NullReferenceException.
                wtb.ID = root["ID"].InnerText;
                wtb.Titel = root["Titel"].InnerText;
                wtb.KurzTitel = root["KurzTitel"].InnerText;
                wtb.EDatum = datum(root["EDatum"].InnerText);
                wtb.JDatum1 = datum(root["JDatum1"].InnerText);
                wtb.JDatum2 = datum(root["JDatum2"].InnerText);
                wtb.ADatum = datum(root["ADatum"].InnerText);
                wtb.JAge = XmlConvert.ToInt32(root["JAge"].InnerText);
                // Besides "true" and "false", ToBoolean also accepts "1" and "0".
                wtb.hasJugend = XmlConvert.ToBoolean(root["hasJugend"].InnerText);
                wtb.changedate = datum(root["changedate"].InnerText);
                wtb.JurorZ = XmlConvert.ToInt32(root["JurorZ"].InnerText);

                foreach (XmlElement e in root["Themen"].ChildNodes)
                {
                    // Each theme is created with a new empty category list, because the file
                    // stores no categories per theme.
                    wtb.Themen.Add(new WTBThema(e.GetAttribute("ThemaID"), e.GetAttribute("Thema"), XmlConvert.ToInt32(e.GetAttribute("Anzahl")), new List<WTBKategorie>()));
                }

                foreach (XmlElement e in root["Kategorien"].ChildNodes)
                {
                    wtb.Kategorien.Add(new WTBKategorie(e.GetAttribute("ID"), e.GetAttribute("Kategorie"), XmlConvert.ToBoolean(e.GetAttribute("Datei"))));
                }

                foreach (XmlElement e in root["Praemien"].ChildNodes)
                {
                    // A missing ID or Wert attribute reads as an empty string, which ToInt32
                    // rejects with a FormatException.
                    wtb.WtbPraemien.Add(new WTBPraemie(XmlConvert.ToInt32(e.GetAttribute("ID")), e.GetAttribute("Praemierung"), XmlConvert.ToInt32(e.GetAttribute("Wert"))));
                }

                foreach (XmlElement e in root["Gruppen"].ChildNodes)
                {
                    WTBGruppe g = new WTBGruppe();
                    g.ID = e.GetAttribute("ID");
                    g.Name = e.GetAttribute("Name");
                    g.ThemaID = e.GetAttribute("ThemaID");
                    // Every child element of a group is taken as a category ID, whatever its
                    // element name.
                    foreach (XmlElement k in e.ChildNodes)
                    {
                        g.KatIDs.Add(k.InnerText);
                    }
                    wtb.WtbGruppen.Add(g);
                }

                return wtb;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// hängt an parent ein neues Element an; attribute sind Paare aus Name und Wert
        /// </summary>
        private XmlElement neu(XmlElement parent, string name, params string[] attribute)
        {
            XmlElement e = parent.OwnerDocument.CreateElement(name);
            // Attributes are read in pairs: for "ID","1","Wert","5" the loop runs with i = 0 and 2
            // and sets ID="1" and Wert="5". An odd count makes attribute[i + 1] run past the end
            // and throws IndexOutOfRangeException.
            for (int i = 0; i < attribute.Length; i += 2)
            {
                e.SetAttribute(attribute[i], attribute[i + 1]);
            }
            // The element is attached to parent here and also returned, so callers can set
            // InnerText or nest further children under it.
            parent.AppendChild(e);
            return e;
        }

        private string datum(DateTime d)
        {
            // RoundtripKind writes the full tick precision together with the DateTimeKind, and the
            // string overload below reads it back with the same Kind.
            return XmlConvert.ToString(d, XmlDateTimeSerializationMode.RoundtripKind);
        }

        private DateTime datum(string s)
        {
            return XmlConvert.ToDateTime(s, XmlDateTimeSerializationMode.RoundtripKind);
        }
    }
}
