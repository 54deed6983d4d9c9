// Stand-in for the host program (the trading client that loads this adapter): the interfaces
// through which it reads the adapter, with only the members the adapter uses.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Torvano.Client.Framework.Personalizition;

namespace Torvano.Client.Interfaces
{
    public interface IResourceAdapter
    {
        void OverrideTextBlock(string type, string textBlock);
        bool AllowDerivativesInEquitiesBook();
        string GetCashRemainderText();
        string GetOpenEquityErrorCode(int errorCode);
        bool HasForiegnCustomDetails(int code);
        bool IsUpdateClickChargeDetails();
        bool HasExternalLinksInMenu();
        bool ShowInUSDCheckbox();
        bool ExtraDataInAccountView();
        bool HasTreeMap();
        IEnumerable<string> GetAccountFilters();
        bool HasDefaultLayout();
        bool IsProtfolioManadatory();
        bool IsNewEquitySupported();
        bool ShowSideBarTree();
        bool HasAdvancedTrade();
        bool HasTrade();
        bool HasAlgoTrade();
        bool HasPanic();
        bool HasCopyExcelCode();
        bool HasExcelMenuItems();
        bool HasPersonalTablesMenuItem();
        bool HasPasNoaMenuItem();
        bool HasCompareIndicesMenuItem();
        bool HasLaunchBarSetupMenuItem();
        bool HasMultiIndicesGraphMenuItem();
        bool HasMarketMenu();
        bool HasForeignMenu();
        bool HasAccountMenu();
        bool HasHelpMenu();
        bool HasTradeTables();
        bool HasOrderGraphs();
        bool HasStrategyCenter();
        bool HasStocskExchangeDayTrader();
        bool HasFuturesExchangeDayTrader();
        bool HasClickTradeEquities();
        bool HasClickTradeDerivatives();
        bool HasChat();
        bool HasAdvancedStockTrading();
        bool HasOrderBasket();
        bool HasIceberg();
        bool HasLiteLaunchBar();
        bool HasStandardCalc();
        bool HasMiniSystemConfig();
        bool HasWizard();
        bool HasActiveTrader();
        bool RelocateTechAnalysis();
        bool RelocateOnlineBalance();
        bool HasBondPayment();
        ILoginResponseWindowStrategy GetLoginResponseWindowStrategy();
        IShowFNTakeProfitStrategy GetShowFNTakeProfit();
        IEnumerable<MyAccountMainFormTabs> GetMyAccountTabs();
        string GetTextBlock(string type);
        string GetTextField(string type, int langaugeCode);
        Stream GetFile(string FileName);
        Color[] GetTabBottomButtonSelectedColors();
        Color[] GetTabButtonSelectedColors();
        Dictionary<ButtonColorTypes, Color> GetButtonColors();
        Image GetImage(string imageName);
        Icon GetIcon(string imageName);
        IGoldStrategy GetGoldStrategy();
        Color[] GetMainBackgroundGradientColors();
        Color[] GetMainToolstripGradientColors();
        Color getForeColorByControlType(Control control);
        bool HasForiegnCustomErrorCode(int errorCode);
        string GetForiegnCustomErrorCode(int errorCode);
        bool IsLanguageSupported(int langCode);
        bool IsDisplayBalance(string recordType, string groupType);
        IAbount GetFormAbout(string userCode, Assembly mainAssembly, Func<char, char> equtiesStateHandler, Func<char, char> optionsStateHandler);
        bool IsDateForLmtSupported(string source);
        void OverrideForiegnCustomErrorCodes(string textBlock);
    }

    public interface IAbount
    {
        DialogResult ShowDialog();
        event FormClosingEventHandler FormClosing;
        void AboutGlobalMouseEvent(MouseButtons buttonsDown, MouseButtons buttonsup, Point xy, IntPtr senderhandle);
        bool AbountGlobalKeyPressed(Keys key, bool isdown, bool mod_shift, bool mod_ctrl, bool mod_alt);
    }

    public interface ILoginResponseWindowStrategy
    {
        bool IsShowComissions { get; }
        bool IsShowDisclaimer { get; }
    }

    public interface IShowFNTakeProfitStrategy
    {
        bool IsShowFNTakeProfit { get; }
    }

    public interface IGoldStrategy
    {
        int DictionaryCategory { get; }
        string MenuTitle { get; }
        string SubMenuTitle { get; }
        string PopupTitle { get; }
        Image NotifColImage { get; }
    }

    public enum MyAccountMainFormTabs
    {
        Balance,
        Orders,
        Transactions,
        Commissions
    }
}
