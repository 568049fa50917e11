/*
 * Wraps a single ApplicationError as a one-field record. TypeRepository learns it as
 * application_error at index 0, which is the only index Get and Set handle.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class ErrorContainer : IRecordAccessor
    {
        /// <summary>
        /// エラー
        /// </summary>
        public ApplicationError ApplicationError {
            get;
            set;
        }
        
        public ErrorContainer()
        {
        }
        
        public ErrorContainer(
            ApplicationError applicationError)
        {
            // Stores a DeepClone of the error, or leaves the property null when none is given.
            if (applicationError != null)
                this.ApplicationError = applicationError.DeepClone();
        }
        
        /// <summary>
        /// A null source throws NullReferenceException before the main constructor runs.
        /// </summary>
        public ErrorContainer(ErrorContainer x) : this(
            x.ApplicationError)
        {
        }
        
        static ErrorContainer()
        {
            TypeRepository.Register(typeof(ErrorContainer), new ComplexTypeInfo(typeof(ErrorContainer),
                new[]
                {
                    new RecordFieldInfo(typeof(ApplicationError), "application_error", 0),
                }, -307065926, New));
        }
        
        private static ErrorContainer New()
        {
            return new ErrorContainer();
        }
        
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return ApplicationError;
            }
            return null;
        }
        
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // Any other index is ignored. A value of another type throws
                    // InvalidCastException.
                    this.ApplicationError = (ApplicationError)value;
                    break;
            }
        }
    }
}
