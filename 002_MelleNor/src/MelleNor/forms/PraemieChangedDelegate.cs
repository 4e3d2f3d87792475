/*
 * Declares a void callback type that receives a single long value, named bildid.
 */
namespace MelleNor.forms
{
    public delegate void PraemieChanged(long bildid);
}
