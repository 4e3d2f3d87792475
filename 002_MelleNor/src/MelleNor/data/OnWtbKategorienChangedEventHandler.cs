/*
 * Declares a void handler type that receives only the sending object, with no event arguments.
 */
namespace MelleNor.data
{
    public delegate void OnWtbKategorienChangedEventHandler(object sender);
}
