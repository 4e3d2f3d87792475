/*
 * Declares an internal parameterless void notification type for this forms sub-namespace.
 */
namespace MelleNor.forms.sub
{
    internal delegate void ValuesChangedEventhandler();
}
