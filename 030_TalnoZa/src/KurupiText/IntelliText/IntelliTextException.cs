/*
 * An IntelliText exception type with no message or data of its own.
 */
using System; 

namespace TalnoZa.KurupiText.IntelliText
{
   public class IntelliTextException : Exception
   {
      public IntelliTextException() {}
   }
}
