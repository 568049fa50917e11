/*
 * Holds the state the Others group opens in; instances come only from ToTop or ToSystemGift,
 * because the constructor and the State setter are private.
 */
namespace Belsavio.Pages.Others
{
  public class OthersGroupModelSetting
  {
    private OthersGroupModelSetting()
    {

    }
    public OthersState State { get; private set; }

    public static OthersGroupModelSetting ToTop()
    {
      return new OthersGroupModelSetting
      {
        State = OthersState.Top,
      };
    }
    public static OthersGroupModelSetting ToSystemGift()
    {
      return new OthersGroupModelSetting
      {
        State = OthersState.SystemGift,
      };
    }
  }
}
