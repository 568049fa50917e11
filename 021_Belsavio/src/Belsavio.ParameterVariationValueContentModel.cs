/*
 * Holds one parameter's code with its values before and after a change, read by
 * ParameterVariationValueContent.
 */
using Belsavio.DataModels;

namespace Belsavio
{
  public class ParameterVariationValueContentModel
  {
    public ParameterVariationValueContentModel(ParameterCode code, long preValue, long postValue)
    {
      this.Code = code;
      this.PreValue = preValue;
      this.PostValue = postValue;
    }

    public ParameterCode Code { get; private set; }

    public long PreValue { get; private set; }

    public long PostValue { get; private set; }
  }
}
