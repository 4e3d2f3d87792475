/*
 * Exposes one shared static string-to-integer map, which stays null until something assigns it.
 */
using System.Collections.Generic;

internal class LiteralsJury
{
    internal static Dictionary<string, int> Lookup;
}
