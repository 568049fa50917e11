/*
 * Builds one string from the ToString text of an exception and of each exception in its
 * InnerException chain, one after another, without descending into aggregate inner lists.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Text;

namespace WelneLio.Common
{
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:未使用のパラメーターを削除します")]
  public static class ExceptionExtensions
  {
    public static string ToStringRecursive(this Exception exception)
    {
      var sb = new StringBuilder();
      for (Exception e = exception; e != null; e = e.InnerException)
      {
        sb.AppendLine(e.ToString());
      }
      return sb.ToString();
    }
  }
}
