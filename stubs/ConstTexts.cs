// Stand-in for the host program (the trading client that loads this adapter): its text
// dictionary, read from the embedded ConstTexts.txt ("type|code|text" lines).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Torvano.Client.Framework.Utils
{
    public enum TextTypes
    {
        CASH,
        MENU,
        HIGHTLITE_HEB,
        POP_UP
    }

    public class ConstTexts
    {
        public static readonly ConstTexts Instance = new ConstTexts();

        private readonly Dictionary<string, string> m_Texts = new Dictionary<string, string>();

        private ConstTexts()
        {
            using (StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Torvano.Client.ConstTexts.txt")))
            {
                while (!reader.EndOfStream)
                {
                    string[] parts = reader.ReadLine().Split(new[] { '|' }, 3);
                    if (parts.Length == 3)
                        m_Texts[(int)Enum.Parse(typeof(TextTypes), parts[0]) + "|" + parts[1]] = parts[2];
                }
            }
        }

        public string GetTextFor(int type, int code)
        {
            return m_Texts[type + "|" + code];
        }
    }
}
