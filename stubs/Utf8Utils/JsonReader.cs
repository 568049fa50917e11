// Stand-in for the Utf8Utils library: a forward-only JSON reader over UTF-8 bytes; strings are returned still escaped.
using Utf8Utils.Text;

namespace Utf8Utils.Json
{
    public enum JsonTokenType
    {
        None, StartObject, EndObject, StartArray, EndArray, PropertyName, String, Number, True, False, Null
    }

    public class JsonReader
    {
        readonly byte[] _data;
        readonly int _end;
        int _pos;
        Utf8ArraySegment _token;

        public JsonReader(Utf8ArraySegment json)
        {
            _data = json.Utf8.Array;
            _pos = json.Utf8.Offset;
            _end = _pos + json.Length;
        }

        public JsonTokenType TokenType { get; private set; }

        public Utf8ArraySegment GetKey() => _token;

        /// <summary>Reads the value after a property name: a string's content, or a literal's text.</summary>
        public Utf8ArraySegment GetValue()
        {
            Read();
            return _token;
        }

        public bool Read()
        {
            SkipSeparators();
            if (_pos >= _end) return false;
            var start = _pos;
            switch (_data[_pos++])
            {
                case (byte)'{': TokenType = JsonTokenType.StartObject; break;
                case (byte)'}': TokenType = JsonTokenType.EndObject; break;
                case (byte)'[': TokenType = JsonTokenType.StartArray; break;
                case (byte)']': TokenType = JsonTokenType.EndArray; break;
                case (byte)'"':
                    while (_pos < _end && _data[_pos] != '"') _pos += _data[_pos] == '\\' ? 2 : 1;
                    _token = new Utf8ArraySegment(_data, start + 1, System.Math.Min(_pos, _end) - start - 1);
                    _pos++;
                    SkipSeparators(false);
                    TokenType = _pos < _end && _data[_pos] == ':' ? JsonTokenType.PropertyName : JsonTokenType.String;
                    break;
                default:
                    while (_pos < _end && "]},: \t\r\n".IndexOf((char)_data[_pos]) < 0) _pos++;
                    _token = new Utf8ArraySegment(_data, start, _pos - start);
                    TokenType = _data[start] == 't' ? JsonTokenType.True
                        : _data[start] == 'f' ? JsonTokenType.False
                        : _data[start] == 'n' ? JsonTokenType.Null : JsonTokenType.Number;
                    break;
            }
            return true;
        }

        void SkipSeparators(bool punctuation = true)
        {
            while (_pos < _end && (" \t\r\n".IndexOf((char)_data[_pos]) >= 0 || punctuation && (_data[_pos] == ',' || _data[_pos] == ':'))) _pos++;
        }
    }
}
