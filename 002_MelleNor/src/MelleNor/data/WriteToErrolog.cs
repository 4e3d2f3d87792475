/*
 * Declares a callback type that takes a message, an exception and a user-display flag.
 */
using System;

namespace MelleNor.data
{
    public delegate void WriteToErrolog(string msg, Exception ex, bool showForUser);
}
