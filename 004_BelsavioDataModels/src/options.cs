// This file is read-only. Don't overwrite.
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using System.Resources;

namespace Belsavio.DataModels
{
	public static class SocialOptionExtensions
	{
		/// <summary>
		/// Compares only IsEnable, so it returns true exactly when the two flags differ. A null
		/// target throws NullReferenceException when its IsEnable is read.
		/// </summary>
		public static bool IsChange(this SocialOption opt, SocialOption target)
		{
			return opt.IsEnable != target.IsEnable;
		}
	}

	public class SocialOption : IRecordAccessor
	{
		public bool IsEnable { get; set; }

		public SocialOption()
		{
		}

		public SocialOption(bool isEnable)
		{
			this.IsEnable = isEnable;
		}

        
		/// <summary>
		/// Copies IsEnable from x, so x must not be null.
		/// </summary>
		public SocialOption(SocialOption x) :
			this(x.IsEnable)
		{
            
		}

        /// <summary>
        /// Registers this type's record layout with TypeRepository. The layout is one bool field
        /// named "is_enable" at index 0, with New supplied as the factory.
        /// </summary>
        static SocialOption()
        {
            TypeRepository.Register(typeof(SocialOption),
    new ComplexTypeInfo(typeof(SocialOption),
        new RecordFieldInfo[] { new RecordFieldInfo(typeof(bool),
            "is_enable",
            0) },
    -2016701875, New, null));
        }
    
        /// <summary>
        /// Factory handed to the registration above; it returns an instance with IsEnable false.
        /// </summary>
        private static SocialOption New(){
            return new SocialOption();
        }
    
	    #region  IRecordAccessor
        object IRecordAccessor.Get(int index)
        {
            // Index 0 matches the registered "is_enable" field. Any other index returns null.
            switch(index){
                case 0:
                    return this.IsEnable;
            }
            return null;
        }
        void IRecordAccessor.Set(int index, object value)
        {
            // Index 0 unboxes value to bool: a null value throws NullReferenceException and a
            // non-bool value throws InvalidCastException. Other indices are ignored.
            switch(index){
                case 0:
                    this.IsEnable = (bool)value;
                break;
            }
        }
        #endregion
    
	}
}
