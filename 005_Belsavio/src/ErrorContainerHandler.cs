/*
 * Builds an ApplicationErrorHandler for JSON payloads. A payload whose first key is
 * application_error counts as an error: it is deserialized as an ErrorContainer, and its
 * ApplicationError becomes the exception. The retry-confirmation callback is passed through
 * unchanged.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using GeneratedCommon.Api;
using GeneratedCommon.Serialization;
using GeneratedCommon.Serialization.Json;
using Belsavio.DataModels;

namespace Belsavio
{
    public class ErrorContainerHandler
    {
        static readonly ISerializerFactory Serializer = JsonSerializerFactory.Instance;
        const string _errorKey = "application_error";
        static readonly byte[] _errorKeyBinary = Encoding.UTF8.GetBytes(_errorKey);

        public static ApplicationErrorHandler GetHandler(Func<ConfirmRetryArg, Task<bool>> confirmRetryAsync)
        {
            return new ApplicationErrorHandler(
                x => HasError(x),
                x => Serializer.DeserializeFromBytes<ErrorContainer>(x).ApplicationError.ToException(),
                confirmRetryAsync);
        }

        internal static bool HasError(byte[] data)
        {
            // For {"application_error":...} the leading { and " are skipped and the next 17 bytes
            // match the key. Newlines and tabs are not skipped, and empty or shorter data returns
            // false.
            var keyData = data
                .SkipWhile(x => x == '{' || x == ' ' || x == '\"')
                .Take(_errorKeyBinary.Length);
            return keyData.SequenceEqual(_errorKeyBinary);
        }
    }
}
