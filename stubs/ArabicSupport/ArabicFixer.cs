// Small stand-in for the ArabicSupport library (not served by any registry), written from its one caller.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        // Number of presentation forms of U+0621..U+063A, then U+0641..U+064A, laid out from U+FE80.
        const string FormCounts = "12222424244444222244444444" + "4444444224";
        const string LamAlefs = "\u0622\u0623\u0625\u0627";
        const string Mirrored = "()[]{}<>";
        static readonly Dictionary<char, (int Isolated, int Forms)> Letters = new Dictionary<char, (int, int)>();

        static ArabicFixer()
        {
            int code = 0xFE80;
            for (int i = 0; i < FormCounts.Length; i++)
            {
                int forms = FormCounts[i] - '0';
                Letters[(char)(i < 26 ? 0x0621 + i : 0x0641 + i - 26)] = (code, forms);
                code += forms;
            }
        }

        public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
        {
            if (string.IsNullOrEmpty(str))
                return str;
            var tokens = new List<string>();
            bool arabic = false;
            int skip = -1;
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                arabic |= IsArabic(c);
                if (IsHaraka(c))
                {
                    if (!showTashkeel) continue;
                    if (tokens.Count > 0) tokens[tokens.Count - 1] += c;
                    else tokens.Add(c.ToString());
                    continue;
                }
                if (i == skip)
                    continue;
                char next = Neighbour(str, i, 1);
                bool joinPrev = JoinsPrev(c) && JoinsNext(Neighbour(str, i, -1));
                int alef = c == '\u0644' ? LamAlefs.IndexOf(next) : -1;
                if (alef >= 0)
                {
                    c = (char)(0xFEF5 + 2 * alef + (joinPrev ? 1 : 0));
                    skip = str.IndexOf(next, i + 1);
                }
                else if (Letters.TryGetValue(c, out var letter))
                {
                    bool joinNext = letter.Forms == 4 && JoinsPrev(next);
                    c = (char)(letter.Isolated + (joinPrev ? (joinNext ? 3 : 1) : (joinNext ? 2 : 0)));
                }
                else if (useHinduNumbers && c >= '0' && c <= '9')
                {
                    c = (char)(c - '0' + 0x0660);
                }
                tokens.Add(c.ToString());
            }
            if (!arabic)
                return string.Concat(tokens);

            // Right to left: reverse letter clusters, but keep runs of Latin letters and digits in order.
            tokens.Reverse();
            var sb = new StringBuilder();
            for (int i = 0; i < tokens.Count;)
            {
                int j = i;
                while (j < tokens.Count && InLtrRun(tokens, j)) j++;
                if (j > i)
                {
                    for (int k = j - 1; k >= i; k--) sb.Append(tokens[k]);
                    i = j;
                    continue;
                }
                int m = Mirrored.IndexOf(tokens[i][0]);
                sb.Append(m >= 0 ? Mirrored[m ^ 1] + tokens[i].Substring(1) : tokens[i]);
                i++;
            }
            return sb.ToString();
        }

        static bool IsHaraka(char c) => c >= '\u064B' && c <= '\u0652';

        static bool IsArabic(char c) =>
            (c >= '\u0600' && c <= '\u06FF') || (c >= '\uFB50' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFF');

        static bool JoinsPrev(char c) => c == '\u0640' || (Letters.TryGetValue(c, out var l) && l.Forms >= 2);

        static bool JoinsNext(char c) => c == '\u0640' || (Letters.TryGetValue(c, out var l) && l.Forms == 4);

        static char Neighbour(string s, int i, int step)
        {
            for (i += step; i >= 0 && i < s.Length; i += step)
                if (!IsHaraka(s[i])) return s[i];
            return '\0';
        }

        static bool IsLtr(char c) =>
            (c >= '0' && c <= '9') || (c >= '\u0660' && c <= '\u0669') || (char.IsLetter(c) && !IsArabic(c));

        // Spaces and separators between two left-to-right characters belong to their run.
        static bool InLtrRun(List<string> t, int i) =>
            IsLtr(t[i][0]) || (" .,:".IndexOf(t[i][0]) >= 0 && i > 0 && i + 1 < t.Count && IsLtr(t[i - 1][0]) && IsLtr(t[i + 1][0]));
    }
}
