/*
 * Gives read access to one parameter's recoverable figures held in the repository. Every property
 * queries the repository with the fixed code on each access, so no value is cached here.
 */
using System;

namespace Belsavio.DataModels
{
    /// <summary>
    ///  回復する獲得値。
    /// </summary>
    /// <remarks>時間の経過に伴い回復する値で、上限を超えて回復しません。<br />
    /// ただし、上限を超えている場合は、回復は発生せず、現在値以上へ程増えることもありません。
    /// </remarks>
    public class RecoverableGainedValue
    {
        private readonly ParameterCode              _code;
        private readonly ICurrentRepository _repository;

        internal RecoverableGainedValue(ICurrentRepository repository, ParameterCode code) 
        {
            _code = code;
            _repository = repository;
        }

        public long Current => _repository.GetCurrentIncrement(_code);
        public int HourlyIncrement => _repository.GetHourlyIncrement(_code);
        public int Capacity => _repository.GetCapacity(_code);
        public TimeSpan RecoveryTime => _repository.GetRecoveryTime(_code);
        /// <summary>
        /// Reads Current and Capacity separately; a value above capacity also counts as full.
        /// </summary>
        public bool IsFull => Current >= Capacity;
    }
}
