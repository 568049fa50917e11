/*
 * Carries a single integer, registered with TypeRepository as treasure_id at ordinal 0. The
 * explicit Get and Set read and write it by that index, and a registered factory supplies an
 * instance whose id is 0.
 */
using System;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
using Belsavio;

//這個類別是由程式產生的，任何更動都會被洗掉
namespace Belsavio.DataModels{
    public class OpenTreasureBoxRequest : IRecordAccessor {
        static OpenTreasureBoxRequest(){
            TypeRepository.Register(typeof(OpenTreasureBoxRequest),
                new ComplexTypeInfo(typeof(OpenTreasureBoxRequest), new RecordFieldInfo[]{
                    new RecordFieldInfo(typeof(int ),"treasure_id",0)
                },-1069497775, ()=>new OpenTreasureBoxRequest(), null));
        }
        
        

        /// <summary>
        /// 領取禮物 IDs Url: treasures/{id}
        /// </summary>
        public Int32 TreasureId { get; set; }

        public OpenTreasureBoxRequest (){
        }
        /// <summary>
        /// A value type, so there is no null check. The parameterless constructor leaves TreasureId
        /// at 0.
        /// </summary>
        public OpenTreasureBoxRequest (Int32 treasureId){
            this.TreasureId = treasureId;
        }
        public OpenTreasureBoxRequest (OpenTreasureBoxRequest x) : this (x.TreasureId){
        }
        private static OpenTreasureBoxRequest New(){
            return new OpenTreasureBoxRequest();
        }
        object IRecordAccessor.Get(int index){
            switch(index){
                case 0:
                    // The int is boxed into a new object on each call. Other indexes return null.
                    return this.TreasureId;
            }
            return null;
        }
        void IRecordAccessor.Set(int index, object value){
            switch(index){
                case 0:
                    // Unboxing throws NullReferenceException for a null value and
                    // InvalidCastException for any other boxed type, a boxed long included.
                    this.TreasureId = (global::System.Int32 )value;
                    break;
            }
        }
    }
}
