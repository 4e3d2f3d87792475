/*
 * A mutable value type that bundles filter fields: ids, a clipping switch with its value, and a
 * flag.
 */
namespace MelleNor.data
{
    public struct PunkteFilter
    {
        public string landid;
        public long bezid,grpid,autid;
        public bool clipping;
        public int clippvalue;
        public bool nurannahmen;
    }
}
