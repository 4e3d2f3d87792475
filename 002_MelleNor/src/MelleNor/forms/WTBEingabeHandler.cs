using TALDENOWettbewerb.data;

namespace MelleNor.data
{
    public delegate void WTBEingabeHandler(WTBEingabeEvent e);
}
