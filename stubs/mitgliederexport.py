#!/usr/bin/env python3
# Stand-in for the member administration's data export that the jury program imports
# (EvvaTor.ImportTALDENODataForm -> BSWdb.importXml): writes a zip with land.xml, bezirk.xml, gruppe.xml and
# autor.xml, each a DataTable in XML with inline schema (as DataTable.WriteXml(..., XmlWriteMode.WriteSchema)),
# columns in the order BSWdb.import* reads them; dates as yyyyMMdd, autor column 17 = change date (today),
# column 18 = birth date. Input: a CSV with the header line
#   art;id;ober_id;nr;name;vorname;geburtsdatum
# art = land|bezirk|gruppe|autor, ober_id = id of the land/bezirk/gruppe above, geburtsdatum as YYYY-MM-DD or empty.
# Usage: mitgliederexport.py <members.csv> <out.zip>
import csv, datetime, sys, zipfile
from xml.sax.saxutils import escape

ADRESSE = ['ANREDE', 'TITEL', 'VNAME', 'NAME1', 'NAME2', 'STRASSE', 'LAND', 'PLZ', 'ORT', 'ORT2', 'TEL1', 'FAX',
           'MOBIL', 'EMAIL']
TABELLEN = {  # art: (Tabelle, Präfix, Spalten, Spalte der ober_id)
    'land': ('LAENDER', 'LND', ['ID', 'NAME'] + ADRESSE, None),
    'bezirk': ('BEZIRKE', 'BEZ', ['ID', 'LND_ID', 'NR', 'NAME'] + ADRESSE, 'LND_ID'),
    'gruppe': ('GRUPPEN', 'GRP', ['ID', 'BEZ_ID', 'NR', 'NAME'] + ADRESSE, 'BEZ_ID'),
    'autor': ('AUTOREN', 'AUT', ['ID', 'GRP_ID', 'NR'] + ADRESSE + ['CHANGE_DATE', 'GEBURTSDATUM'], 'GRP_ID'),
}
ZAHLEN = {'BEZ_ID', 'BEZ_NR', 'GRP_ID', 'GRP_BEZ_ID', 'GRP_NR', 'AUT_ID', 'AUT_GRP_ID', 'AUT_NR'}


def tabellen_xml(tabelle, spalten, zeilen):
    x = ['<?xml version="1.0" standalone="yes"?>', '<NewDataSet>',
         '  <xs:schema id="NewDataSet" xmlns="" xmlns:xs="http://www.w3.org/2001/XMLSchema" '
         'xmlns:msdata="urn:schemas-microsoft-com:xml-msdata">',
         '    <xs:element name="NewDataSet" msdata:IsDataSet="true" msdata:MainDataTable="%s" '
         'msdata:UseCurrentLocale="true">' % tabelle,
         '      <xs:complexType>', '        <xs:choice minOccurs="0" maxOccurs="unbounded">',
         '          <xs:element name="%s">' % tabelle, '            <xs:complexType>', '              <xs:sequence>']
    x += ['                <xs:element name="%s" type="xs:%s" minOccurs="0" />'
          % (s, 'long' if s in ZAHLEN else 'string') for s in spalten]
    x += ['              </xs:sequence>', '            </xs:complexType>', '          </xs:element>',
          '        </xs:choice>', '      </xs:complexType>', '    </xs:element>', '  </xs:schema>']
    for z in zeilen:
        x += ['  <%s>' % tabelle] + ['    <%s>%s</%s>' % (s, escape(z[s]), s) for s in spalten if z.get(s)]
        x += ['  </%s>' % tabelle]
    return '\n'.join(x + ['</NewDataSet>'])


heute = datetime.date.today().strftime('%Y%m%d')
daten = {art: [] for art in TABELLEN}
with open(sys.argv[1], encoding='utf-8', newline='') as f:
    for r in csv.DictReader(f, delimiter=';'):
        tabelle, p, spalten, ober = TABELLEN[r['art']]
        z = {p + '_ID': r['id'], p + '_NR': r['nr'], p + '_NAME': r['name'], p + '_NAME1': r['name'],
             p + '_VNAME': r['vorname'], p + '_GEBURTSDATUM': r['geburtsdatum'].replace('-', ''),
             p + '_CHANGE_DATE': heute}
        if ober:
            z[p + '_' + ober] = r['ober_id']
        daten[r['art']].append(z)
with zipfile.ZipFile(sys.argv[2], 'w', zipfile.ZIP_DEFLATED) as zf:
    for art, (tabelle, p, spalten, ober) in TABELLEN.items():
        zf.writestr(art + '.xml', tabellen_xml(tabelle, [p + '_' + s for s in spalten], daten[art]))
        print(art + '.xml', len(daten[art]))
