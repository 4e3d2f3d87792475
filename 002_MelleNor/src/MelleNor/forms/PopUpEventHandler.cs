/*
 * Declares a handler type that pairs a sender object with a TALDENOControlEvent argument.
 */
using System.Windows.Forms;

namespace MelleNor.data
{
    public delegate void TALDENOControlEventHandler(object sender, TALDENOControlEvent e);
}
