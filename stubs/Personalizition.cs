// Stand-in for the host program (the trading client that loads this adapter): its brand
// personalisation types, with only the members the adapter sets.
using System.Drawing;
using Torvano.Client.Interfaces;

namespace Torvano.Client.Framework.Personalizition
{
    public enum ButtonColorTypes
    {
        MouseLeaveStartColor,
        MouseLeaveEndColor,
        MouseClickStartColor,
        MouseClickEndColor,
        MousePressStartColor,
        MousePressEndColor,
        MouseEnterStartColor,
        MouseEnterEndColor
    }

    public class LoginResponseWindowStrategy : ILoginResponseWindowStrategy
    {
        public bool IsShowComissions { get; set; }
        public bool IsShowDisclaimer { get; set; }
    }

    public class ShowFNTakeProfitStrategy : IShowFNTakeProfitStrategy
    {
        public bool IsShowFNTakeProfit { get; set; }
    }

    public class GoldStrategy : IGoldStrategy
    {
        public int DictionaryCategory { get; set; }
        public string MenuTitle { get; set; }
        public string SubMenuTitle { get; set; }
        public string PopupTitle { get; set; }
        public Image NotifColImage { get; set; }
    }
}
