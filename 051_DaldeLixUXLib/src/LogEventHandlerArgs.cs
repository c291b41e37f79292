/*
 * Event data carrying one message string, set in the constructor and settable afterward.
 */
using System;

namespace DaldeLix.UXLib
{
   public class LogEventHandlerArgs : EventArgs
   {
      public string Msg { get; set; }
      public LogEventHandlerArgs(string msg)
      {
         Msg = msg;
      }
   }
}
