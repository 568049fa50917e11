/*
 * Carries one integer array field, registered with TypeRepository as ids at ordinal 0. The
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
    public class OpenAllianceGiftsRequest : IRecordAccessor {
        static OpenAllianceGiftsRequest(){
            TypeRepository.Register(typeof(OpenAllianceGiftsRequest),
                new ComplexTypeInfo(typeof(OpenAllianceGiftsRequest), new RecordFieldInfo[]{
                    new RecordFieldInfo(typeof(int[]),"ids",0)
                },-1277103539, ()=>new OpenAllianceGiftsRequest(), null));
        }
        
        

        /// <summary>
        /// 領取禮物 IDs Id: gifts/{id}
        /// </summary>
        public Int32[] Ids { get; set; }

        public OpenAllianceGiftsRequest (){
        }
        public OpenAllianceGiftsRequest (IEnumerable<Int32> ids){
            // ToArray always builds a new array, so the request never shares the caller's array,
            // and a null argument leaves Ids null. The copy constructor goes through this path, so
            // its array is independent of the one in x.
            if (ids != null) this.Ids = ids.ToArray();
        }
        public OpenAllianceGiftsRequest (OpenAllianceGiftsRequest x) : this (x.Ids){
        }
        private static OpenAllianceGiftsRequest New(){
            return new OpenAllianceGiftsRequest();
        }
        object IRecordAccessor.Get(int index){
            switch(index){
                case 0:
                    return this.Ids;
            }
            // Indexes other than 0 return null rather than throwing.
            return null;
        }
        void IRecordAccessor.Set(int index, object value){
            switch(index){
                case 0:
                    // A value that is not an int array throws InvalidCastException, while null is
                    // stored as is. Set ignores other indexes.
                    this.Ids = (global::System.Int32[] )value;
                    break;
            }
        }
    }
}
