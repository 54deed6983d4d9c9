/*
 * Supplies one client branding's texts, images, colours, feature switches and strategy objects
 * through IResourceAdapter. Texts and images come from resources embedded in this assembly, found
 * by GetFile, which puts the assembly's simple name in front of a dotted resource path. Text
 * blocks can be overridden in memory before they are read. Foreign error codes are parsed once
 * from the "ErrorCodes" block into a lazily built dictionary, and later overrides merge into it.
 * Most other members return fixed values, so this adapter's behaviour is changed by editing its
 * literals.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Torvano.Client.Framework.Personalizition;
using Torvano.Client.Framework.Utils;
using Torvano.Client.Interfaces;
using Color = System.Drawing.Color;
using Icon = System.Drawing.Icon;

namespace Torvano.Client.Resources.Priradex
{
    public partial class ResourcesAdapter : IResourceAdapter
    {
        /// <summary>
        /// Keyed by text-block type; GetTextBlock checks it before the embedded file, so an entry
        /// here completely hides the resource of the same type.
        /// </summary>
        private readonly Dictionary<string, string> m_TextBlocks = new Dictionary<string, string>(); 
        /// <summary>
        /// A second call with the same type replaces the earlier text. An "ErrorCodes" override
        /// only reaches the error-code lookups if it is made before their first use, because that
        /// dictionary is built once.
        /// </summary>
        public void OverrideTextBlock(string type, string textBlock)
        {
            m_TextBlocks[type] = textBlock;
        }


        public bool AllowDerivativesInEquitiesBook()
        {
            return false;
        }

        /// <summary>
        /// Reads entry 13 of the CASH category from the shared ConstTexts table on each call.
        /// </summary>
        public string GetCashRemainderText()
        {
            return ConstTexts.Instance.GetTextFor((int)TextTypes.CASH, 13);
        }

        /// <summary>
        /// Ignores the code and returns an empty string for every input.
        /// </summary>
        public string GetOpenEquityErrorCode(int errorCode)
        {
            return string.Empty;
        }
        public bool HasForiegnCustomDetails(int code)
        {
            return false;
        }

        /// <summary>
        /// From here through HasBondPayment, each query returns a fixed value that depends on no
        /// state or argument.
        /// </summary>
        public bool IsUpdateClickChargeDetails()
        {
            return false;
        }

        public bool HasExternalLinksInMenu()
        {
            return true;
        }

        public bool ShowInUSDCheckbox()
        {
            return false;
        }

        public bool ExtraDataInAccountView()
        {
            return false;
        }

        public bool HasTreeMap()
        {
            return false;
        }

        /// <summary>
        /// Returns a new two-element array on each call, in the order shown.
        /// </summary>
        public IEnumerable<string> GetAccountFilters()
        {
            return new[] { "Account", "Name"};
        }

        public bool HasDefaultLayout()
        {
            return false;
        }

        public bool IsProtfolioManadatory()
        {
            return true;
        }

        public bool IsNewEquitySupported()
        {
            return false;
        }

        public bool ShowSideBarTree()
        {
            return true;
        }

        public bool HasAdvancedTrade()
        {
            return true;
        }

        public bool HasTrade()
        {
            return true;
        }

        public bool HasAlgoTrade()
        {
            return false;
        }

        public bool HasPanic()
        {
            return false;
        }

        public bool HasCopyExcelCode()
        {
            return true;
        }

        public bool HasExcelMenuItems()
        {
            return true;
        }

        public bool HasPersonalTablesMenuItem()
        {
            return true;
        }

        public bool HasPasNoaMenuItem()
        {
            return true;
        }

        public bool HasCompareIndicesMenuItem()
        {
            return true;
        }

        public bool HasLaunchBarSetupMenuItem()
        {
            return true;
        }

        public bool HasMultiIndicesGraphMenuItem()
        {
            return true;
        }

        public bool HasMarketMenu()
        {
            return true;
        }

        public bool HasForeignMenu()
        {
            return true;
        }

        public bool HasAccountMenu()
        {
            return true;
        }

        public bool HasHelpMenu()
        {
            return true;
        }

        public bool HasTradeTables()
        {
            return true;
        }

        public bool HasOrderGraphs()
        {
            return true;
        }

        public bool HasStrategyCenter()
        {
            return true;
        }

        public bool HasStocskExchangeDayTrader()
        {
            return true;
        }

        public bool HasFuturesExchangeDayTrader()
        {
            return true;
        }

        public bool HasClickTradeEquities()
        {
            return true;
        }

        public bool HasClickTradeDerivatives()
        {
            return true;
        }

        public bool HasChat()
        {
            return true;
        }

        public bool HasAdvancedStockTrading()
        {
            return true;
        }

        public bool HasOrderBasket()
        {
            return true;
        }

        public bool HasIceberg()
        {
            return true;
        }

        public bool HasLiteLaunchBar()
        {
            return false;
        }

        public bool HasStandardCalc()
        {
            return false;
        }

        public bool HasMiniSystemConfig()
        {
            return false;
        }

        public bool HasWizard()
        {
            return true;
        }

        public bool HasActiveTrader()
        {
            return true;
        }

        public bool RelocateTechAnalysis()
        {
            return false;
        }

        public bool RelocateOnlineBalance()
        {
            return false;
        }

        public bool HasBondPayment()
        {
            return true;
        }
        /// <summary>
        /// Builds a new strategy object on each call, so no instance is shared between callers.
        /// </summary>
        public ILoginResponseWindowStrategy GetLoginResponseWindowStrategy()
        {
            return new LoginResponseWindowStrategy
                       {
                           IsShowComissions = false,
                           IsShowDisclaimer = true
                       };
        }
        public IShowFNTakeProfitStrategy GetShowFNTakeProfit()
        {
            return new ShowFNTakeProfitStrategy
                       {
                           IsShowFNTakeProfit = true
                       };
        }

        /// <summary>
        /// Enum.GetValues returns every member of the enum ordered by underlying value, so a member
        /// added to MyAccountMainFormTabs appears in the result with no change to this method.
        /// </summary>
        public IEnumerable<MyAccountMainFormTabs> GetMyAccountTabs()
        {
            return (MyAccountMainFormTabs[])Enum.GetValues(typeof(MyAccountMainFormTabs));
        }

        /// <summary>
        /// An in-memory override is used first; otherwise the embedded file
        /// "Texts.&lt;type&gt;.txt" is read, which for type "ErrorCodes" is "&lt;assembly
        /// name&gt;.Texts.ErrorCodes.txt". The file is read in full on each call and nothing from
        /// it is cached.
        /// </summary>
        public string GetTextBlock(string type)
        {
            if (m_TextBlocks.ContainsKey(type))
                return m_TextBlocks[type];
            using (StreamReader reader = new StreamReader(GetFile("Texts."+type+".txt")))
                return reader.ReadToEnd();
        }

        public string GetTextField(string type, int langaugeCode)
        {
            const int iHebrew = 1;
            // Language code 1 selects the DiffText file; any other code selects DiffText.ENG.
            string fileName = langaugeCode == iHebrew ? "Texts.DiffText.txt" : "Texts.DiffText.ENG.txt";
            using (StreamReader reader = new StreamReader(GetFile(fileName)))
            {
                // Lines are scanned in file order and the first line whose key matches wins, so a
                // duplicate key further down is never reached.
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    // Empty lines and lines beginning with "#" are skipped as comments.
                    if (!string.IsNullOrEmpty(line) && !line.Substring(0, 1).Equals("#"))
                    {
                        // RemoveEmptyEntries collapses repeated pipes: "Title||Welcome|x" gives
                        // ["Title", "Welcome", "x"], so type "Title" returns "Welcome" and
                        // anything after the second field is ignored.
                        string[] parts = line.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts[0] == type)
                            return parts[1];
                    }
                }
                // Returned when no line's key equals type.
                return string.Empty;
            }
        }

        /// <summary>
        /// The resource name is the assembly's simple name, a dot, then the dotted path such as
        /// "Trade.one_but.gif". GetManifestResourceStream returns null when no resource has that
        /// name. The caller owns the returned stream.
        /// </summary>
        public Stream GetFile(string FileName)
        {
            string basePath = Assembly.GetExecutingAssembly().GetName().Name;
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(basePath + "." + FileName);
        }

        public Color[] GetTabBottomButtonSelectedColors()
        {
            return new[] { Color.FromArgb(36, 171, 222), Color.FromArgb(7, 16, 57) };
        }

        public Color[] GetTabButtonSelectedColors()
        {
            return new[] { Color.FromArgb(36, 171, 222), Color.FromArgb(7, 16, 57) };
        }

        public Dictionary<ButtonColorTypes, Color> GetButtonColors()
        {

            return new Dictionary<ButtonColorTypes, Color>()
                       {
                           {ButtonColorTypes.MouseLeaveStartColor, Color.FromArgb(199,211,221)},
                           {ButtonColorTypes.MouseLeaveEndColor, Color.FromArgb(70,116,183)},
                           {ButtonColorTypes.MouseClickStartColor, Color.FromArgb(65,143,251)},
                           {ButtonColorTypes.MouseClickEndColor, Color.FromArgb(65,143,200)},
                           {ButtonColorTypes.MousePressStartColor, Color.FromArgb(199,211,221)},
                           {ButtonColorTypes.MousePressEndColor, Color.FromArgb(103,148,209)},
                           {ButtonColorTypes.MouseEnterStartColor, Color.FromArgb(141,163,184)},
                           {ButtonColorTypes.MouseEnterEndColor, Color.FromArgb(74,94,127)}
          
                       };
        }

        /// <summary>
        /// The stream is left open because Image.FromStream needs it to stay open for as long as
        /// the image is used.
        /// </summary>
        public Image GetImage(string imageName)
        {

            return Image.FromStream(GetFile(imageName));
        }

        public Icon GetIcon(string imageName)
        {

            // The icon reads the whole stream when it is made, so the stream is closed here.
            using (Stream stream = GetFile(imageName))
                return new Icon(stream);
        }

        /// <summary>
        /// Creates a new strategy and a new image on each call; the three titles use the same text
        /// key in three ConstTexts categories.
        /// </summary>
        public IGoldStrategy GetGoldStrategy()
        {
            return new GoldStrategy
                       {
                           DictionaryCategory = 959,
                           MenuTitle = ConstTexts.Instance.GetTextFor((int)TextTypes.MENU, 959),
                           SubMenuTitle = ConstTexts.Instance.GetTextFor((int)TextTypes.HIGHTLITE_HEB, 959),
                           PopupTitle = ConstTexts.Instance.GetTextFor((int)TextTypes.POP_UP, 959),
                           NotifColImage = GetImage("Trade.one_but.gif")
                       };
        }

        public Color[] GetMainBackgroundGradientColors()
        {
            return new Color[] { Color.FromArgb(7, 16, 57), Color.FromArgb(36, 171, 222) };
        }

        public Color[] GetMainToolstripGradientColors()
        {
            return new[] { Color.FromArgb(12, 41, 100), Color.FromArgb(12, 41, 100) };
        }


        /// <summary>
        /// Compares exact runtime types, so only plain Label controls are forced to white; a
        /// LinkLabel or any other Label subclass keeps its own ForeColor.
        /// </summary>
        public Color getForeColorByControlType(Control control)
        {
            if (control.GetType() == typeof(Label))
                return Color.White;
            else
                return control.ForeColor;
        }

        /// <summary>
        /// Null until the first error-code query or override; then filled once from the
        /// "ErrorCodes" text block and reused.
        /// </summary>
        private Dictionary<int, string> m_ErrorCodes;

        public bool HasForiegnCustomErrorCode(int errorCode)
        {
            if (m_ErrorCodes == null) LoadErrorCodes();
            return m_ErrorCodes.ContainsKey(errorCode);
        }

        /// <summary>
        /// Uses the dictionary indexer, so an unknown code throws KeyNotFoundException; check with
        /// HasForiegnCustomErrorCode first.
        /// </summary>
        public string GetForiegnCustomErrorCode(int errorCode)
        {
            if (m_ErrorCodes == null) LoadErrorCodes();
            return m_ErrorCodes[errorCode];
        }

        private void LoadErrorCodes()
        {
            m_ErrorCodes = ParseErrorCodesBlock(GetTextBlock("ErrorCodes"));
        }

        /// <summary>
        /// Pipes and line breaks are treated alike and empty tokens are dropped, so the tokens
        /// alternate code, text. Example: "101|Bad price\r\n102|No funds" gives tokens 101, "Bad
        /// price", 102, "No funds" and the map {101: "Bad price", 102: "No funds"}. A message
        /// therefore cannot contain a pipe or line break, a repeated code keeps its last text, and
        /// a non-numeric code makes int.Parse throw FormatException.
        /// </summary>
        private static Dictionary<int, string> ParseErrorCodesBlock(string textBlock)
        {
            Dictionary<int,string> dic = new Dictionary<int, string>();
            string[] split = textBlock.Split(new[] { "|", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < split.Length; i += 2)
            {
                dic[int.Parse(split[i])] = split[i + 1];
            }
            return dic;
        }

        public bool IsLanguageSupported(int langCode)
        {
            return true;
        }

        public bool IsDisplayBalance(string recordType, string groupType)
        {
            return true;
        }

        /// <summary>
        /// Passes this adapter to the form, which loads its splash image through GetImage.
        /// </summary>
        public IAbount GetFormAbout(string userCode, Assembly mainAssembly, Func<char, char> equtiesStateHandler, Func<char, char> optionsStateHandler)
        {
            return new frmAbout(userCode, mainAssembly, this, equtiesStateHandler, optionsStateHandler);
        }

        public bool IsDateForLmtSupported(string source)
        {
            return false;
        }

        /// <summary>
        /// The embedded codes are loaded first so the override merges into them: codes in textBlock
        /// replace or add entries, and codes it leaves out keep their embedded text.
        /// </summary>
        public void OverrideForiegnCustomErrorCodes(string textBlock)
        {
            if (m_ErrorCodes == null)
                LoadErrorCodes();
            var codes = ParseErrorCodesBlock(textBlock);
            foreach (int code in codes.Keys)
            {
                m_ErrorCodes[code] = codes[code];
            }
        }
    }
}
