using System;
using System.IO.Ports;
using System.Threading;
using MelleNor.data;
using TALDENOWettbewerb;

namespace MelleNor.forms
{
    /// <summary>
    /// Eingabegerät der Jury an der seriellen Schnittstelle (z.B. zwei 4-fach-Drucktasten-Pads).
    /// 
    /// Protokoll: 9600 Baud, 8 Datenbits, keine Parität, 1 Stoppbit. Jeder Tastendruck kommt als eine
    /// ASCII-Zeile "Platz,Wert" mit LF am Ende (ein CR davor wird ignoriert), z.B. "2,7\r\n".
    /// Platz = Position des Jurors (1..n), Wert = 1..10. Daraus wird new WTBEingabeEvent(Platz - 1, Wert).
    /// Zeilen, die sich so nicht lesen lassen, werden ignoriert.
    /// 
    /// Zwischen startWatch und stopWatch liest ein eigener Thread die Zeilen (ReadLine mit ReadTimeout,
    /// weil SerialPort.DataReceived unter Mono nicht zuverlässig kommt) und ruft in diesem Thread den Handler auf.
    /// </summary>
    internal class JurySerialGeraet
    {
        private SerialPort port;
        private WTBEingabeHandler handler;
        // der aktuelle Lesethread; ein Thread, der nicht mehr der aktuelle ist, beendet sich
        private volatile Thread leseThread;
        private WriteToWTBErrolog ERR = new WriteToWTBErrolog(WTBDelegates.WriteToErrorLog);

        public JurySerialGeraet(string comportName)
        {
            port = new SerialPort(comportName, 9600, Parity.None, 8, StopBits.One);
            port.NewLine = "\n";
            port.ReadTimeout = 200;
        }

        /// <summary>
        /// öffnet die Schnittstelle und liefert ab jetzt die Eingaben an den Handler
        /// </summary>
        public void startWatch(WTBEingabeHandler handler)
        {
            this.handler = handler;
            if (leseThread != null)
            {
                return;
            }
            if (!port.IsOpen)
            {
                port.Open();
            }
            leseThread = new Thread(lesen);
            leseThread.IsBackground = true;
            leseThread.Start();
        }

        /// <summary>
        /// beendet das Lesen und schließt die Schnittstelle
        /// </summary>
        public void stopWatch()
        {
            Thread t = leseThread;
            if (t == null)
            {
                return;
            }
            leseThread = null;
            // ReadLine kehrt nach ReadTimeout zurück; steckt der Thread im Handler (Invoke auf den
            // aufrufenden Thread), wird nicht länger gewartet, er beendet sich danach selbst
            t.Join(2 * port.ReadTimeout);
            port.Close();
        }

        private void lesen()
        {
            while (leseThread == Thread.CurrentThread)
            {
                try
                {
                    WTBEingabeEvent ev = auswerten(port.ReadLine());
                    if (ev != null && leseThread == Thread.CurrentThread)
                    {
                        try
                        {
                            handler(ev);
                        }
                        catch (Exception e)
                        {
                            // eine Eingabe, die die Jurierung nicht annimmt (z.B. Platz über der Zahl der Juroren):
                            // protokollieren und weiterlesen; nur eine geschlossene oder gestörte Schnittstelle beendet das Lesen
                            ERR("Eingabe Platz " + (ev.PlatzIndex + 1) + ", Wert " + ev.Wert + " nicht übernommen\n" + e.ToString(), e, false);
                        }
                    }
                }
                catch (TimeoutException)
                {
                }
                catch (Exception e)
                {
                    if (leseThread == Thread.CurrentThread)
                    {
                        ERR("Fehler beim Lesen der Eingabegeräte\n" + e.ToString(), e, false);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// eine vom Gerät gelesene Zeile "Platz,Wert" (ohne LF) auswerten; null, wenn die Zeile nicht passt
        /// </summary>
        internal static WTBEingabeEvent auswerten(string zeile)
        {
            string[] teile = zeile.TrimEnd('\r').Split(',');
            int platz, wert;
            if (teile.Length != 2 || !int.TryParse(teile[0], out platz) || !int.TryParse(teile[1], out wert)
                || platz < 1 || wert < 1 || wert > 10)
            {
                return null;
            }
            return new WTBEingabeEvent(platz - 1, wert);
        }
    }
}
