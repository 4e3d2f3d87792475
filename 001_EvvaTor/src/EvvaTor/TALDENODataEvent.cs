/*
 * Carries a Land, Bezirk, Gruppe and Autor selection to a handler. The public cancel field lets
 * the handler stop a pending change, and AutorSelectCombo reads it after the call.
 */
using System;

namespace EvvaTor
{
    public  class TALDENODataEvent: EventArgs
    {
        public TALDENOLand Land;
        public TALDENOBezirk Bezirk;
        public TALDENOGruppe Gruppe;
        public TALDENOAutor Autor;
        /// <summary>
        /// Neither constructor sets cancel, so it stays false unless a handler changes it.
        /// </summary>
        public bool cancel;

        public TALDENODataEvent(TALDENOLand land, TALDENOBezirk bezirk, TALDENOGruppe gruppe)
        {
            this.Land =  land;
            this.Bezirk = bezirk;
            this.Gruppe = gruppe;
            // The three-argument form always leaves Autor null.
            this.Autor = null;
        }

        public TALDENODataEvent(TALDENOLand land, TALDENOBezirk bezirk, TALDENOGruppe gruppe, TALDENOAutor autor)
        {
            this.Land = land;
            this.Bezirk = bezirk;
            this.Gruppe = gruppe;
            this.Autor = autor;
        }
    }
}
