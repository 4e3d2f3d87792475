/*
 * Declares a parameterless void callback type that can serve as a handler signature.
 */
namespace MelleNor.data
{
    public delegate void BildanzeigeClosedHandler();
}
