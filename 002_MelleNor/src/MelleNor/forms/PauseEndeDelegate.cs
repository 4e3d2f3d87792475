/*
 * Declares an internal parameterless void callback type, visible only within this assembly.
 */
namespace MelleNor.forms
{
    internal delegate void PauseEndeDelegate();
}
