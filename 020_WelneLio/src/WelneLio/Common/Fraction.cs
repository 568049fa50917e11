namespace WelneLio.Common
{
    /// <summary>
    /// Represents a fraction.
    /// </summary>
    /// <typeparam name="T">The type of both a numerator and a denominator.</typeparam>
    public class Fraction<T>
    {
        /// <summary>
        /// Initializes a new instnace of the <see cref="Fraction<>"/> class.
        /// </summary>
        /// <param name="top">The numerator.</param>
        /// <param name="bottom">The denominator.</param>
        public Fraction(T top, T bottom)
        {
            // No check is made on either value. Because ToProgress casts to double before
            // dividing, a zero denominator gives infinity or NaN instead of throwing.
            // Fraction<int>(1, 4) gives 0.25.
            Top = top;
            Bottom = bottom;
        }

        /// <summary>
        /// Gets the numerator.
        /// </summary>
        public T Top { get; }

        /// <summary>
        /// Gets the denominator.
        /// </summary>
        public T Bottom { get; }
    }

    /// <summary>
    /// Provides the extension methods for the <see cref="Fraction<>"/> class.
    /// </summary>
    public static class FractionExtensions
    {
        /// <summary>
        /// Converts a given fraction to a progress.
        /// </summary>
        /// <param name="fraction">The fraction.</param>
        /// <returns>The progress that is divides the numerator by the denominator.</returns>
        /// <remarks>This method is an indication, do not use for a condition.</remarks>
        public static double ToProgress(this Fraction<sbyte> fraction) => (double)fraction.Top / fraction.Bottom;

        /// <summary>
        /// Converts a given fraction to a progress.
        /// </summary>
        /// <param name="fraction">The fraction.</param>
        /// <returns>The progress that is divides the numerator by the denominator.</returns>
        /// <remarks>This method is an indication, do not use for a condition.</remarks>
        public static double ToProgress(this Fraction<byte> fraction) => (double)fraction.Top / fraction.Bottom;

        /// <summary>
        /// Converts a given fraction to a progress.
        /// </summary>
        /// <param name="fraction">The fraction.</param>
        /// <returns>The progress that is divides the numerator by the denominator.</returns>
        /// <remarks>This method is an indication, do not use for a condition.</remarks>
        public static double ToProgress(this Fraction<short> fraction) => (double)fraction.Top / fraction.Bottom;

        /// <summary>
        /// Converts a given fraction to a progress.
        /// </summary>
        /// <param name="fraction">The fraction.</param>
        /// <returns>The progress that is divides the numerator by the denominator.</returns>
        /// <remarks>This method is an indication, do not use for a condition.</remarks>
        public static double ToProgress(this Fraction<ushort> fraction) => (double)fraction.Top / fraction.Bottom;

        /// <summary>
        /// Converts a given fraction to a progress.
        /// </summary>
        /// <param name="fraction">The fraction.</param>
        /// <returns>The progress that is divides the numerator by the denominator.</returns>
        /// <remarks>This method is an indication, do not use for a condition.</remarks>
        public static double ToProgress(this Fraction<int> fraction) => (double)fraction.Top / fraction.Bottom;

        /// <summary>
        /// Converts a given fraction to a progress.
        /// </summary>
        /// <param name="fraction">The fraction.</param>
        /// <returns>The progress that is divides the numerator by the denominator.</returns>
        /// <remarks>This method is an indication, do not use for a condition.</remarks>
        public static double ToProgress(this Fraction<uint> fraction) => (double)fraction.Top / fraction.Bottom;

        /// <summary>
        /// Converts a given fraction to a progress.
        /// </summary>
        /// <param name="fraction">The fraction.</param>
        /// <returns>The progress that is divides the numerator by the denominator.</returns>
        /// <remarks>This method is an indication, do not use for a condition.</remarks>
        public static double ToProgress(this Fraction<long> fraction) => (double)fraction.Top / fraction.Bottom;

        /// <summary>
        /// Converts a given fraction to a progress.
        /// </summary>
        /// <param name="fraction">The fraction.</param>
        /// <returns>The progress that is divides the numerator by the denominator.</returns>
        /// <remarks>This method is an indication, do not use for a condition.</remarks>
        public static double ToProgress(this Fraction<ulong> fraction) => (double)fraction.Top / fraction.Bottom;

        /// <summary>
        /// Converts a given fraction to a progress.
        /// </summary>
        /// <param name="fraction">The fraction.</param>
        /// <returns>The progress that is divides the numerator by the denominator.</returns>
        /// <remarks>This method is an indication, do not use for a condition.</remarks>
        public static double ToProgress(this Fraction<float> fraction) => (double)fraction.Top / fraction.Bottom;

        /// <summary>
        /// Converts a given fraction to a progress.
        /// </summary>
        /// <param name="fraction">The fraction.</param>
        /// <returns>The progress that is divides the numerator by the denominator.</returns>
        /// <remarks>This method is an indication, do not use for a condition.</remarks>
        public static double ToProgress(this Fraction<double> fraction) => fraction.Top / fraction.Bottom;
    }
}
