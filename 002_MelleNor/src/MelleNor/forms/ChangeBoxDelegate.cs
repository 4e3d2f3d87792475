/*
 * Declares an internal void callback type that takes two integers, an index and a value.
 */
namespace MelleNor.forms
{
    internal delegate void ChangeBoxDelegate(int index, int value);
}
