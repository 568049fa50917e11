using System;
using System.Collections.Generic;
#if UNITY_5_3_OR_NEWER
using RestApi.Common;
#endif

namespace WelneLio.Common
{
  public class ApplicationExceptionInfo
  {
    public GeneratedCommon.Api.ApplicationErrorType Type { get; }
    public string Message { get; }
    public string OriginalMessage { get; }
    public string StackTrace { get; }

    private ApplicationExceptionInfo(GeneratedCommon.Api.ApplicationErrorType type, string message, string originalMessage, string stacktrace)
    {
      Type = type;
      Message = message;
      OriginalMessage = originalMessage;
      StackTrace = stacktrace;
    }

    public static IEnumerable<ApplicationExceptionInfo> Create(Exception ex, Func<Exception, GeneratedCommon.Api.ApplicationError> getCustomMessage)
    {
      foreach (var x in Decompose(ex))
      {
        if (x.Item1 is GeneratedCommon.Api.ApplicationException appEx)
        {
          yield return new ApplicationExceptionInfo(appEx.Type, appEx.Message, x.Item2, x.Item3);
        }
        else
        {
          var custom = getCustomMessage(x.Item1);
          if (custom != null)
          {
            if (custom.Type != default(GeneratedCommon.Api.ApplicationErrorType))
            {
              yield return new ApplicationExceptionInfo(custom.Type, custom.Message, x.Item2, x.Item3);
            }
          }
        }
      }
    }

    private static IEnumerable<(Exception, string parentMessage, string parentStackTrace)> Decompose(Exception ex, string parentMessage = null, string parentStackTrace = null)
    {
      var message = $"{ex.Message}\r\n" + parentMessage;
      var stackTrace = $"* {ex.GetType().Name}\r\n{ex.StackTrace.Demystify()}\r\n" + parentStackTrace;

      if (ex is AggregateException aggEx)
      {
        foreach (var inner in aggEx.InnerExceptions)
        {
          foreach (var r in Decompose(inner, message, stackTrace))
          {
            yield return r;
          }
        }   
      }
      else if (ex.InnerException is Exception inner)
      {
        foreach (var r in Decompose(inner, message, stackTrace))
        {
          yield return (ex, r.Item2, r.Item3);
        }
      }
      else
      {
        yield return (ex, message, stackTrace);
      }
    }
  }
}
