#!/usr/bin/env python3
# Stand-in for the entry program (Bilderfassung) that registers a competition's entries before the jury:
# creates or fills <wettbewerbsordner>/Bilder.db (table BILDER) from a CSV with the header line
#   bildnummer;aut_id;gruppe;thema;kategorie;titel;jugend;datei
# aut_id = the author's AUT_ID in the member database, jugend = 1 (youth entry) or 0. A row whose bildnummer
# is already in BILDER replaces it. A picture file missing in <wettbewerbsordner>/Bilder is written as a
# placeholder PNG (also under a .jpg name) showing the picture number.
# Usage: erfassung.py <wettbewerbsordner> <entries.csv>
import csv, os, sqlite3, struct, sys, zlib

ZIFFERN = ['111101101101111', '010110010010111', '111001111100111', '111001111001111', '101101111001001',
           '111100111001111', '111100111101111', '111001001001001', '111101111101111', '111101111001111']


def platzhalter(datei, text):
    # 320x240 Pixel, Farbe aus dem Text, Ziffern des Textes groß in Weiß (3x5-Raster, 16 Pixel je Punkt)
    b, h, s = 320, 240, 16
    farbe = bytes([60 + zlib.crc32(text.encode()) % 150, 90, 120])
    bild = [bytearray(farbe * b) for _ in range(h)]
    ziffern = [int(z) for z in text if z.isdigit()][:5]
    for n, z in enumerate(ziffern):
        for i, bit in enumerate(ZIFFERN[z]):
            if bit == '1':
                x0, y0 = 16 + n * 4 * s + i % 3 * s, 80 + i // 3 * s
                for y in range(y0, y0 + s):
                    bild[y][x0 * 3:(x0 + s) * 3] = b'\xff' * 3 * s
    roh = b''.join(b'\0' + bytes(zeile) for zeile in bild)
    def chunk(art, daten):
        return struct.pack('>I', len(daten)) + art + daten + struct.pack('>I', zlib.crc32(art + daten))
    with open(datei, 'wb') as f:
        f.write(b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', struct.pack('>IIBBBBB', b, h, 8, 2, 0, 0, 0))
                + chunk(b'IDAT', zlib.compress(roh)) + chunk(b'IEND', b''))


ordner, csvdatei = sys.argv[1], sys.argv[2]
bildpfad = os.path.join(ordner, 'Bilder')
os.makedirs(bildpfad, exist_ok=True)
db = sqlite3.connect(os.path.join(ordner, 'Bilder.db'))
db.execute('create table if not exists BILDER (BILD_ID integer primary key, BILD_NUMMER text, AUT_ID integer, '
           'BILD_THEMA_ID text, BILD_KAT_ID text, BILD_GRUPPE_ID text, BILD_TITEL text, BILD_DATEI text, '
           'BILD_JUGEND integer, BILD_STARTNR integer, JURY_ID integer, PRAEMIE_ID integer)')
with open(csvdatei, encoding='utf-8', newline='') as f:
    for r in csv.DictReader(f, delimiter=';'):
        db.execute('delete from BILDER where BILD_NUMMER=?', (r['bildnummer'],))
        db.execute('insert into BILDER (BILD_NUMMER, AUT_ID, BILD_THEMA_ID, BILD_KAT_ID, BILD_GRUPPE_ID, BILD_TITEL, '
                   'BILD_DATEI, BILD_JUGEND, BILD_STARTNR, JURY_ID, PRAEMIE_ID) values (?,?,?,?,?,?,?,?,-1,-1,0)',
                   (r['bildnummer'], int(r['aut_id']), r['thema'], r['kategorie'], r['gruppe'], r['titel'],
                    r['datei'], int(r['jugend'])))
        if r['datei'] and not os.path.exists(os.path.join(bildpfad, r['datei'])):
            platzhalter(os.path.join(bildpfad, r['datei']), r['bildnummer'])
        print(r['bildnummer'], r['titel'])
db.commit()
db.close()
