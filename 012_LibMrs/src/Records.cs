/*
 * Small value types for MRS records. PayloadType is a 16-bit payload type whose low byte is the
 * operation code. Span points at unmanaged bytes that are valid only during a callback and can be
 * copied out with GetByteArray. RecordEvent bundles everything a received record carries, and
 * MrsErrorException turns library errors into exceptions using the error's enum name.
 */
using System;

namespace LibMrs
{
    public readonly struct PayloadType
    {
        public ushort Value { get; }

        public PayloadType(ushort value) => Value = value;

        /// <summary>
        /// Takes the low byte only; for example, Value 0x0105 gives an operation code of 0x05.
        /// </summary>
        public byte OperationCode => (byte)Value;
    }

    public struct PayloadTypeFactory
    {
        /// <summary>
        /// The high byte is zero, so OperationCode returns the same operationCode that was passed
        /// in.
        /// </summary>
        public PayloadType Create(byte operationCode) => new PayloadType(operationCode);
    }

    /// <summary>
    /// Unmanaged memory, valid only during the callback that passes it.
    /// </summary>
    public readonly struct Span
    {
        public IntPtr Pointer { get; }
        public int Length { get; }

        public Span(IntPtr pointer, int length)
        {
            Pointer = pointer;
            Length = length;
        }

        /// <summary>
        /// Copies the bytes into a new managed array so they outlive the callback; a Length of zero
        /// gives an empty array.
        /// </summary>
        public unsafe byte[] GetByteArray() => new ReadOnlySpan<byte>((void*)Pointer, Length).ToArray();
    }

    public readonly struct ManagedSpan
    {
        public byte[] Buffer { get; }
        public int Offset { get; }
        public int Length { get; }

        public ManagedSpan(byte[] buffer, int offset, int length)
        {
            Buffer = buffer;
            Offset = offset;
            Length = length;
        }
    }

    /// <summary>
    /// Payload is the unmanaged Span, so a handler that keeps the data must copy it before
    /// returning.
    /// </summary>
    public readonly record struct RecordEvent<TConnectionData>(
        Connection<TConnectionData> Sender, uint SequenceNumber, MrsRecordOption Options, PayloadType Type, Span Payload);

    public class MrsErrorException : Exception
    {
        public MrsErrorException(string message) : base(message) { }

        public MrsErrorException(MrsError error) : base(error.ToString()) { }

        public MrsErrorException(MrsConnectionError error) : base(error.ToString()) { }
    }
}
