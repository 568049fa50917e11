using WelneLio;
using System;
using Belsavio.DataModels;

namespace Belsavio.Pages.Field
{
    public struct OperationCreationOption
    {
        OperationCreationType _type;

        int _id;

        RallyAttackInfo _rallyAttackInfo;

        OperationCreationOption(OperationCreationType type, int id, RallyAttackInfo rallyAttackInfo)
        {
            this._type = type;
            this._id = id;
            this._rallyAttackInfo = rallyAttackInfo;
        }

        public static OperationCreationOption March()
        {
            return new OperationCreationOption();
        }

        public static OperationCreationOption RallyPromotion(int rallyAttackDurationMasterId)
        {
            return new OperationCreationOption(OperationCreationType.RallyPromotion, rallyAttackDurationMasterId, null);
        }

        public static OperationCreationOption RallyMarshall(RallyAttackInfo rallyAttackInfo)
        {
            return new OperationCreationOption(OperationCreationType.RallyMarshall, 0, rallyAttackInfo);
        }

        public OperationCreationType Type
        {
            get { return this._type; }
        }

        public int RallyAttackDurationMasterId
        {
            get { return this._id; }
        }

        public RallyAttackInfo RallyAttackInfo
        {
            get { return this._rallyAttackInfo; }
        }
    }
}
