/*
 * Turns .NET stack trace text into a compact listing. GetStackTraceInfo splits the text with
 * GetLines and records where each frame's method, file and line number sit as offsets into the
 * line. Demystify then walks those frames, folding runs of System.Linq, System.Reactive,
 * System.Runtime or System.Threading frames into one marker line. It strips angle-bracket groups
 * from method names with DemystifyMethod and shortens each method and file against the previous
 * frame's with Abbreviate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace WelneLio.Common
{
  public static class StackTraceFormatter
  {
    /// <summary>
    /// The start and length of a substring inside one trace line, narrowed to short; the default
    /// value (length 0) means the part is absent.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal readonly struct Span
    {
      public readonly short Start;
      public readonly short Length;
      public Span(int start, int length)
      {
        Start = (short)start;
        Length = (short)length;
      }
      public static Span Between(int start, int lastExclusive)
        => new Span(start, lastExclusive - start);
    }

    /// <summary>
    /// Holds one raw trace line and the spans of its method, file and line-number parts; the
    /// accessors cut those substrings out on demand.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal readonly struct StackTraceLine
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private readonly string _line;
      private readonly Span _method;
      private readonly Span _file;
      private readonly Span _lineNumber;

      public string Line => _line;

      public StackTraceLine(string line)
      {
        _line = line;
        _method = default;
        _file = default;
        _lineNumber = default;
      }

      public StackTraceLine(string line, Span method, Span file)
      {
        _line = line;
        _method = method;
        _file = file;
        _lineNumber = default;
      }

      public StackTraceLine(string line, Span method, Span file, Span lineNumber)
      {
        _line = line;
        _method = method;
        _file = file;
        _lineNumber = lineNumber;
      }

      [SuppressMessage("Style", "IDE0060:未使用のパラメーターを削除します")]
      public override string ToString()
        => $"{Method} / {File} / {LineNumber}";

      public bool IsStackFrame => _method.Length != 0;

      public string Method => Line.Substring(_method.Start, _method.Length);
      public string File => Line.Substring(_file.Start, _file.Length);
      /// <summary>
      /// This is parsed only when a line-number span exists; int.Parse throws if that text is not a
      /// plain integer.
      /// </summary>
      public int? LineNumber => _lineNumber.Length != 0
        ? (int?)int.Parse(Line.Substring(_lineNumber.Start, _lineNumber.Length))
        : null;
    }

    public static string Demystify(this Exception ex) => Demystify(GetStackTraceInfo(ex.StackTrace));
    public static string Demystify(this string stackTrace) => Demystify(GetStackTraceInfo(stackTrace));
    public static void Demystify(this string stackTrace, StringBuilder sb) => Demystify(GetStackTraceInfo(stackTrace), sb);

    private static string Demystify(this IEnumerable<StackTraceLine> lines)
    {
      var sb = new StringBuilder();
      Demystify(lines, sb);
      return sb.ToString();
    }
    /// <summary>
    /// prevAwaiter, prevClass and prevFile carry the previous output line's state, so repeated
    /// markers are suppressed and names are shortened relative to the frame above.
    /// </summary>
    private static void Demystify(this IEnumerable<StackTraceLine> lines, StringBuilder sb)
    {
      string? prevAwaiter = null;
      string? prevClass = null;
      string? prevFile = null;

      foreach (var line in lines)
      {
        // A frame whose method starts with a listed prefix is not printed; a run of such frames
        // with the same prefix yields a single line such as "--- System.Runtime ---".
        if (_SpecialNamespaces.FirstOrDefault(x => line.Method.StartsWith(x)) is string awaiter)
        {
          if (prevAwaiter != awaiter)
          {
            sb.Append("--- ");
            sb.Append(awaiter);
            sb.Append(" ---");
            sb.AppendLine();
            prevAwaiter = awaiter;
          }
          continue;
        }

        sb.Append("  at ");
        var method = DemystifyMethod(line.Method);
        sb.Append(Abbreviate(prevClass, method, '.'));
        if (!string.IsNullOrEmpty(line.File))
        {
          sb.Append(" in ");
          sb.Append(Abbreviate(prevFile, line.File, '\\'));
        }
        if (line.LineNumber != null)
        {
          sb.Append(" :");
          sb.Append(line.LineNumber.GetValueOrDefault());
        }
        sb.AppendLine();
        // Clearing the marker after a normal frame makes a later run with the same prefix print
        // its marker again.
        prevAwaiter = null;
        prevClass = method;
        prevFile = line.File;
      }
    }

    /// <summary>
    /// Replaces the leading part that s shares with prev, up to the last common delimiter, with
    /// "-n-". Example: for prev "A.B.C(x)" and s "A.B.D(y)", the match runs through index 3, so
    /// index becomes 4 and the result is "-4-D(y)". A null prev, or no shared delimiter, returns s
    /// unchanged; identical strings give "-length-".
    /// </summary>
    internal static string Abbreviate(string? prev, string s, char delimiter)
    {
      var index = -1;
      if (prev != null)
      {
        int i = 0;
        while (i < s.Length && i < prev.Length)
        {
          if (s[i] != prev[i]) break;
          if (s[i] == delimiter) index = i;
          i++;
        }
        if (i == prev.Length && i == s.Length) index = i;
        else index++;
      }
      return index <= 0 ? s : $"-{index}-{s.Substring(index)}";
    }
    /// <summary>
    /// Keeps the name inside each angle-bracket group and drops the suffix up to the next '.' or
    /// '('. Example: "Foo.&lt;Bar&gt;d__5.MoveNext()" becomes "Foo.Bar.MoveNext()". An empty group
    /// such as "&lt;&gt;c." vanishes with its separator because len stays 0.
    /// </summary>
    internal static string DemystifyMethod(string method)
    {
      StringBuilder builder = new StringBuilder();
      int state = 0;
      int len = 0;
      foreach (var ch in method)
      {
        switch (state)
        {
          case 0:
            if (ch == '<') state = 1;
            else builder.Append(ch);
            break;
          case 1:
            if (ch == '>') state = 2;
            else
            {
              len++;
              builder.Append(ch);
            }
            break;
          case 2:
            if (ch == '.' || ch == '(')
            {
              if (len != 0) builder.Append(ch);
              len = 0;
              state = 0;
            }
            break;
        }
      }
      return builder.ToString();
    }

    private static readonly IEnumerable<string> _SpecialNamespaces = new[] { "System.Linq", "System.Reactive", "System.Runtime", "System.Threading" };

    /// <summary>
    /// Null or empty input yields no lines. The localized marker set is used when the text contains
    /// "場所"; otherwise the English " at ", " in " and ":line " markers apply.
    /// </summary>
    internal static IEnumerable<StackTraceLine> GetStackTraceInfo(string s)
    {
      if (string.IsNullOrEmpty(s)) yield break;

      (string atPatt, string inPatt, string lPatt) = s.Contains("場所") ? (" 場所 ", " 場所 ", ":行 ") : (" at ", " in ", ":line ");

      foreach (var line in GetLines(s))
      {
        // Separator lines starting with "---" are dropped, because Demystify writes its own
        // markers.
        if (line.StartsWith("---")) continue;

        var atPos = line.IndexOf(atPatt);
        if (atPos < 0)
        {
          yield return new StackTraceLine(line);
          continue;
        }

        var atEnd = atPos + atPatt.Length;
        var inPos = line.IndexOf(inPatt, atEnd);
        var inBegin = inPos + inPatt.Length;
        var lPos = line.IndexOf(lPatt, inBegin);
        // The method runs from the at marker to the in marker, or to the line end; the file runs
        // from the in marker to the line marker, or to the line end, and stays empty if there is
        // no in marker.
        var method = inPos < 0 ? line.Length : inPos;
        var methodSpan = Span.Between(atEnd, method);
        var file = lPos < 0 ? line.Length : lPos;
        var fileSpan = inPos < 0
          ? default
          : Span.Between(inBegin, file);

        if (lPos < 0)
        {
          yield return new StackTraceLine(line, methodSpan, fileSpan);
          continue;
        }

        var lEnd = lPos + lPatt.Length;

        yield return new StackTraceLine(line, methodSpan, fileSpan, Span.Between(lEnd, line.Length));
      }
    }

    /// <summary>
    /// Splits on CR, LF or CRLF and treats a run of break characters as one, so "a\r\n\r\nb" yields
    /// "a" and "b"; a trailing remainder is returned only if it is non-empty.
    /// </summary>
    internal static IEnumerable<string> GetLines(string s)
    {
      // Scan string
      int pos = 0;
      for (int i = 0; i < s.Length; i++)
      {
        var ch = s[i];

        // CR, LF and CR+LF are considered new lines
        if (ch == '\n' || ch == '\r')
        {
          yield return s.Substring(pos, i - pos);

          // Skip consecutive line breaks
          while (++i < s.Length && ((ch = s[i]) == '\n' || ch == '\r')) ;

          pos = i;
        }
      }

      // Last line is only returned if not empty
      if (s.Length != pos)
        yield return s.Substring(pos, s.Length - pos);
    }
  }
}
