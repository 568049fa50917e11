// This file is read-only. Don't overwrite.
using System.Collections.Generic;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using System.Collections;
using System.Resources;

namespace Belsavio.DataModels
{
	public class SetGameOptionRequest : IRecordAccessor
	{
		public SocialOption Option { get; set; }

		public SetGameOptionRequest()
		{
		}

		/// <summary>
		/// Stores option.DeepClone() rather than option itself. A null option leaves Option null.
		/// </summary>
		public SetGameOptionRequest(SocialOption option)
		{
			if (option != null) this.Option = option.DeepClone();
		}

        
		/// <summary>
		/// Goes through the constructor above, so the copy holds x.Option.DeepClone(); x itself
		/// must not be null.
		/// </summary>
		public SetGameOptionRequest(SetGameOptionRequest x) :
			this(x.Option)
		{
            
		}

        /// <summary>
        /// Registers one field, "option", of type SocialOption at index 0, with New as the factory.
        /// </summary>
        static SetGameOptionRequest()
        {
            TypeRepository.Register(typeof(SetGameOptionRequest),
    new ComplexTypeInfo(typeof(SetGameOptionRequest),
        new RecordFieldInfo[] { new RecordFieldInfo(typeof(SocialOption),
            "option",
            0) },
    -208337165, New, null));
        }
    
        private static SetGameOptionRequest New(){
            return new SetGameOptionRequest();
        }
    
	    #region  IRecordAccessor
        /// <summary>
        /// Index 0 returns Option, which may be null. Any other index also returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index){
                case 0:
                    return this.Option;
            }
            return null;
        }
        /// <summary>
        /// Reference cast: a null value sets Option to null, while a value of any other type throws
        /// InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index){
                case 0:
                    this.Option = (SocialOption)value;
                break;
            }
        }
        #endregion
    
	}

	public class SetGameOptionResponse : IRecordAccessor , ISyncDifferenceResponse
	{
		public SyncDifference<SocialOption> SocialOption { get; set; }

		public SetGameOptionResponse()
		{
		}

		/// <summary>
		/// Same null guard as the request: a null argument leaves SocialOption null, otherwise its
		/// DeepClone() is stored.
		/// </summary>
		public SetGameOptionResponse(SyncDifference<SocialOption> socialOption)
		{
			if (socialOption != null) this.SocialOption = socialOption.DeepClone();
		}

        
		public SetGameOptionResponse(SetGameOptionResponse x) :
			this(x.SocialOption)
		{
            
		}

        /// <summary>
        /// Registers one field, "social_option", typed SyncDifference&lt;SocialOption&gt;, at index
        /// 0.
        /// </summary>
        static SetGameOptionResponse()
        {
            TypeRepository.Register(typeof(SetGameOptionResponse),
    new ComplexTypeInfo(typeof(SetGameOptionResponse),
        new RecordFieldInfo[] { new RecordFieldInfo(typeof(SyncDifference<SocialOption>),
            "social_option",
            0) },
    1549550236, New, null));
        }
    
        private static SetGameOptionResponse New(){
            return new SetGameOptionResponse();
        }
    
	    #region  IRecordAccessor
        object IRecordAccessor.Get(int index)
        {
            switch(index){
                case 0:
                    return this.SocialOption;
            }
            return null;
        }
        /// <summary>
        /// Index 0 casts value to SyncDifference&lt;SocialOption&gt;; null is accepted and other
        /// indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index){
                case 0:
                    this.SocialOption = (SyncDifference<SocialOption>)value;
                break;
            }
        }
        #endregion
    
	    #region  ISyncDifferenceResponse
        /// <summary>
        /// Yields at most one item, keyed "SocialOption", and nothing when the property is null.
        /// Being an iterator, the null check runs each time the sequence is enumerated, not when
        /// Items is read.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (this.SocialOption != null) yield return new SyncDifferenceItem("SocialOption", this.SocialOption);
            }
        }
        #endregion
    
	}
}
