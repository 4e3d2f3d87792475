/*
 * An application exception that keeps its message in its own field and returns it from Message.
 */
using System;

namespace EvvaTor
{
  public class TALDENOAutorNotinDBException : ApplicationException 
  {
    private string message = string.Empty;
   
    public TALDENOAutorNotinDBException(string msg):base (msg) 
    {
      this.message = msg;
    }

    public override string Message
    {
      get
      {
        return this.message;
      }
    }
  }
}
