/*
 * Tests of what ResourcesAdapter gives the host through IResourceAdapter: feature switches, text
 * blocks and fields, embedded files and images, foreign error codes, colours and strategy objects.
 * xUnit builds a new instance of the test class for each test, so every test gets a fresh adapter
 * from the field initializer. The overriding calls in one test therefore do not reach the adapter
 * of another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Torvano.Client.Framework.Personalizition;
using Torvano.Client.Interfaces;
using Torvano.Client.Resources.Priradex;
using Xunit;

namespace Priradex.Tests
{
    public class AdapterTests
    {
        private readonly IResourceAdapter m_Adapter = new ResourcesAdapter();

        [Fact]
        public void BrandSwitchesAndAccountFilters()
        {
            Assert.True(m_Adapter.HasTrade());
            Assert.False(m_Adapter.HasAlgoTrade());
            Assert.True(m_Adapter.IsProtfolioManadatory());
            Assert.False(m_Adapter.RelocateTechAnalysis());
            Assert.False(m_Adapter.AllowDerivativesInEquitiesBook());
            // Assert.Equal compares sequences item by item, so the filters must come in this
            // order.
            Assert.Equal(new[] { "Account", "Name" }, m_Adapter.GetAccountFilters());
        }

        [Fact]
        public void TextBlockIsEmbeddedUnlessOverriddenAndMissingOneThrows()
        {
            // The embedded ErrorCodes block begins with the line for code 5. An override replaces
            // the whole block, and an unknown block name throws ArgumentNullException rather than
            // a lookup error.
            Assert.StartsWith("5|Order rejected by the exchange", m_Adapter.GetTextBlock("ErrorCodes"));
            m_Adapter.OverrideTextBlock("ErrorCodes", "1|Overridden");
            Assert.Equal("1|Overridden", m_Adapter.GetTextBlock("ErrorCodes"));
            Assert.Throws<ArgumentNullException>(() => m_Adapter.GetTextBlock("NoSuchBlock"));
        }

        [Fact]
        public void TextFieldSwitchesLanguageAndSkipsCommentLines()
        {
            // Language code 1 gives the Hebrew text and 2 the English one. A key starting with '#'
            // names a comment line and, like an unknown key, gives an empty string instead of
            // throwing.
            Assert.Equal("יתרה", m_Adapter.GetTextField("Balance", 1));
            Assert.Equal("Balance", m_Adapter.GetTextField("Balance", 2));
            Assert.Equal(string.Empty, m_Adapter.GetTextField("#key", 1));
            Assert.Equal(string.Empty, m_Adapter.GetTextField("NoSuchKey", 2));
        }

        [Fact]
        public void FilesAndImagesComeFromTheAssembly()
        {
            // Names are given without the assembly's namespace prefix. A missing resource gives
            // null, not an exception.
            using (StreamReader reader = new StreamReader(m_Adapter.GetFile("Texts.DiffText.ENG.txt")))
                Assert.Contains("Cash|Cash", reader.ReadToEnd());
            Assert.Null(m_Adapter.GetFile("Splash.none.jpg"));
            Assert.Equal(new Size(407, 260), m_Adapter.GetImage("Splash.back.jpg").Size);
        }

        [Fact]
        public void ErrorCodesLoadFromTheBlockAndOverridesMerge()
        {
            // Code 7 is in the embedded block and 99 is not. Has answers false for a missing code,
            // but Get throws.
            Assert.True(m_Adapter.HasForiegnCustomErrorCode(7));
            Assert.Equal("Order arrived after the session closed", m_Adapter.GetForiegnCustomErrorCode(7));
            Assert.False(m_Adapter.HasForiegnCustomErrorCode(99));
            Assert.Throws<KeyNotFoundException>(() => m_Adapter.GetForiegnCustomErrorCode(99));

            // Lines of "code|text" are merged into the loaded codes: 7 is replaced, 99 is added
            // and 12 keeps its text from the block.
            m_Adapter.OverrideForiegnCustomErrorCodes("7|Late\r\n99|New");
            Assert.Equal("Late", m_Adapter.GetForiegnCustomErrorCode(7));
            Assert.Equal("New", m_Adapter.GetForiegnCustomErrorCode(99));
            Assert.Equal("Insufficient margin", m_Adapter.GetForiegnCustomErrorCode(12));
        }

        [Fact]
        public void ErrorCodesComeFromAnOverriddenBlockSetBeforeFirstUse()
        {
            // The block is replaced before any error-code lookup, so the codes are read from
            // "40|Own" alone: 40 is found and the embedded code 5 is not.
            m_Adapter.OverrideTextBlock("ErrorCodes", "40|Own");
            Assert.Equal("Own", m_Adapter.GetForiegnCustomErrorCode(40));
            Assert.False(m_Adapter.HasForiegnCustomErrorCode(5));
        }

        [Fact]
        public void BrandColours()
        {
            Dictionary<ButtonColorTypes, Color> buttons = m_Adapter.GetButtonColors();
            // One colour for each of the eight ButtonColorTypes values.
            Assert.Equal(8, buttons.Count);
            Assert.Equal(Color.FromArgb(65, 143, 251), buttons[ButtonColorTypes.MouseClickStartColor]);
            Assert.Equal(Color.FromArgb(36, 171, 222), m_Adapter.GetTabButtonSelectedColors()[0]);
            Assert.Equal(Color.FromArgb(7, 16, 57), m_Adapter.GetTabBottomButtonSelectedColors()[1]);
            Assert.Equal(Color.FromArgb(7, 16, 57), m_Adapter.GetMainBackgroundGradientColors()[0]);
            Assert.Equal(Color.FromArgb(12, 41, 100), m_Adapter.GetMainToolstripGradientColors()[1]);
        }

        [Fact]
        public void OnlyAPlainLabelIsForcedToWhite()
        {
            // LinkLabel derives from Label but keeps its own colour, so only a control whose exact
            // type is Label is forced to white.
            Assert.Equal(Color.White, m_Adapter.getForeColorByControlType(new Label { ForeColor = Color.Red }));
            Assert.Equal(Color.Red, m_Adapter.getForeColorByControlType(new LinkLabel { ForeColor = Color.Red }));
            Assert.Equal(Color.Red, m_Adapter.getForeColorByControlType(new TextBox { ForeColor = Color.Red }));
        }

        [Fact]
        public void StrategiesAndDictionaryTexts()
        {
            Assert.True(m_Adapter.GetLoginResponseWindowStrategy().IsShowDisclaimer);
            Assert.False(m_Adapter.GetLoginResponseWindowStrategy().IsShowComissions);
            Assert.True(m_Adapter.GetShowFNTakeProfit().IsShowFNTakeProfit);
            IGoldStrategy gold = m_Adapter.GetGoldStrategy();
            // The gold menu texts are expected under dictionary category 959, with the submenu
            // title in Hebrew and a 16 by 16 image.
            Assert.Equal(959, gold.DictionaryCategory);
            Assert.Equal(new[] { "Gold", "זהב", "Gold orders" }, new[] { gold.MenuTitle, gold.SubMenuTitle, gold.PopupTitle });
            Assert.Equal(new Size(16, 16), gold.NotifColImage.Size);
            Assert.Equal("Cash remainder", m_Adapter.GetCashRemainderText());
        }

        [Fact]
        public void MyAccountTabsAreEveryHostTab()
        {
            // Enum.GetValues lists the values in ascending order, so all four tabs must come back
            // in declaration order.
            Assert.Equal(Enum.GetValues(typeof(MyAccountMainFormTabs)).Cast<MyAccountMainFormTabs>(), m_Adapter.GetMyAccountTabs());
        }
    }
}
