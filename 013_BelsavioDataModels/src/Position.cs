/*
 * A cell position as a mutable class with integer x and y. The operators build new Position
 * objects for vector sums, scaling and division. The static constructor registers x at index 0 and
 * y at index 1 with TypeRepository, and the record accessors read and write those same two
 * indices, either as boxed objects or as Number.
 */
namespace Belsavio.DataModels {
  /// <summary>
  /// A cell position on the field: x at index 0, y at index 1.
  /// </summary>
  public class Position : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
  {
    public int X { get; set; }
    public int Y { get; set; }
    public Position() { }
    public Position(int x, int y)
    {
      X = x;
      Y = y;
    }
    /// <summary>
    /// Operands are not changed; a null operand throws NullReferenceException. Sums use unchecked
    /// int arithmetic.
    /// </summary>
    public static Position operator +(Position p, Position q) => new Position(p.X + q.X, p.Y + q.Y);
    public static Position operator *(int a, Position p) => new Position(a * p.X, a * p.Y);
    /// <summary>
    /// Integer division truncates toward zero, so (-3, 5) / 2 gives (-1, 2); dividing by 0 throws
    /// DivideByZeroException.
    /// </summary>
    public static Position operator /(Position p, int a) => new Position(p.X / a, p.Y / a);
    static Position()
    {
      // The indices 0 and 1 must match the switch cases of the accessors below.
      global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(Position), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Position), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "x", 0, false), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "y", 1, false)}, 0, () => new Position(), null));
    }
    object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
    {
      // Returns a boxed int, or null for any other index.
      switch (index) {
        case 0: return X;
        case 1: return Y;
      }
      return null;
    }
    global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
    {
      // Any other index gives default(Number).
      switch (index) {
        case 0: return (global::GeneratedCommon.Serialization.Number)X;
        case 1: return (global::GeneratedCommon.Serialization.Number)Y;
      }
      return default(global::GeneratedCommon.Serialization.Number);
    }
    void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
    {
      // Needs a boxed int exactly, or the unboxing throws; unknown indices are ignored.
      switch (index) {
        case 0: X = (int)value; break;
        case 1: Y = (int)value; break;
      }
    }
    void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
    {
      // Converts through Number's explicit conversion to int.
      switch (index) {
        case 0: X = (int)value; break;
        case 1: Y = (int)value; break;
      }
    }
  }
}
