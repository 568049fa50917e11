/*
 * Carries one integer array field, registered with TypeRepository as gift_ids at ordinal 0. The
 * explicit Get and Set read and write it by that index, and a registered factory supplies an empty
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
using Belsavio;

//這個類別是由程式產生的，任何更動都會被洗掉
namespace Belsavio.DataModels{
    public class OpenSystemGiftsRequest : IRecordAccessor {
        static OpenSystemGiftsRequest(){
            TypeRepository.Register(typeof(OpenSystemGiftsRequest),
                new ComplexTypeInfo(typeof(OpenSystemGiftsRequest), new RecordFieldInfo[]{
                    new RecordFieldInfo(typeof(int[]),"gift_ids",0)
                },-397243665, ()=>new OpenSystemGiftsRequest(), null));
        }
        
        

        /// <summary>
        /// 領取禮物 IDs Url: gifts/{id}
        /// </summary>
        public Int32[] GiftIds { get; set; }

        public OpenSystemGiftsRequest (){
        }
        public OpenSystemGiftsRequest (IEnumerable<Int32> giftIds){
            // ToArray always allocates a new array, so later changes to the caller's sequence do
            // not reach GiftIds. A null argument leaves GiftIds null. The copy constructor reuses
            // this path and so gets its own array.
            if (giftIds != null) this.GiftIds = giftIds.ToArray();
        }
        public OpenSystemGiftsRequest (OpenSystemGiftsRequest x) : this (x.GiftIds){
        }
        private static OpenSystemGiftsRequest New(){
            return new OpenSystemGiftsRequest();
        }
        object IRecordAccessor.Get(int index){
            switch(index){
                case 0:
                    return this.GiftIds;
            }
            // Indexes other than 0 return null.
            return null;
        }
        void IRecordAccessor.Set(int index, object value){
            switch(index){
                case 0:
                    // A value that is not an int array throws InvalidCastException, while null is
                    // stored. Other indexes are silently ignored.
                    this.GiftIds = (global::System.Int32[] )value;
                    break;
            }
        }
    }
}
