/*
 * Obstacle variant of FieldDetail that adds an image ID to the inherited Position and reports
 * Obstacle as its discriminator. It is registered as a merged child type with both fields. Because
 * the class declaration lists IRecordAccessor again, its explicit Get and Set take the place of
 * the base class's for this type.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using Belsavio;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
    public class FieldDetailObstacle : FieldDetail, IRecordAccessor
    {
        public override FieldDetailType Discriminator => FieldDetailType.Obstacle;
        
        /// <summary>
        /// 障害物待受画像ID
        /// </summary>
        public Int32 ImageId {
            get;
            set;
        }
        
        public FieldDetailObstacle()
        {
        }
        
        public FieldDetailObstacle(
            PositionIndex position,
            Int32 imageId)
        {
            // Position is assigned as passed, with no DeepClone call, unlike the cloning done by
            // other records here.
            Position = position;
            ImageId = imageId;
        }
        
        /// <summary>
        /// A null source throws NullReferenceException.
        /// </summary>
        public FieldDetailObstacle(FieldDetailObstacle x) : this(
            x.Position,
            x.ImageId)
        {
        }
        
        static FieldDetailObstacle()
        {
            TypeRepository.Register(typeof(FieldDetailObstacle), new MergedChildTypeInfo(typeof(FieldDetailObstacle),
                new[]
                {
                    new RecordFieldInfo(typeof(PositionIndex), "position", 0),
                    new RecordFieldInfo(typeof(Int32), "image_id", 1),
                }, -999872444, New, 10));
        }
        
        private static FieldDetailObstacle New()
        {
            return new FieldDetailObstacle();
        }
        
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Position;
                case 1:
                    return ImageId;
            }
            // Other indexes return null.
            return null;
        }
        
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Position = (PositionIndex)value;
                    break;
                case 1:
                    // Unboxing null throws, because ImageId is a non-nullable Int32.
                    ImageId = (Int32)value;
                    break;
            }
        }
    }
}
