// Stand-in for the outside menu-source parser (the MNU alias in src/CustWrap.cs). It reads a
// .mnu/.mns file line by line and calls the callback registered with MenuBuilder.SetCallback once
// for each section header, submenu header, blank line and item, with a ManItemData filled the way
// CustWrap.BuildMenu reads it. It understands only what BuildMenu consumes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Autodesk.AutoCAD.MNUParser
{
    /// <summary>Called once per parsed line; returns the number of errors it found.</summary>
    public delegate int MenuCallback(ManItemData item);

    public static class MenuBuilder
    {
        internal static MenuCallback Callback;

        public static void SetCallback(MenuCallback callback)
        {
            Callback = callback;
        }
    }

    /// <summary>
    /// One parsed line. nNewToken says what the line is (the numbers of CustWrap.MenuSection).
    /// Label, tag and macro are never null; the other strings are null when the line has none.
    /// </summary>
    public class ManItemData
    {
        public int nNewToken;
        public int nFileLine;
        public string pLabel_string = "";
        public string pTag_string = "";
        public string pExec_string = "";
        // pull-down menus
        public bool bSeparator;
        public bool bPopup;
        public bool bEndHeir;
        public int nEnd_count;
        public bool bGrayed;
        public bool bChecked;
        public bool bMnemonic;
        public char Mnemonic;
        // screen submenu header "**name n"
        public int nStartLine;
        // toolbars: kToolType 0 toolbar, 1 button, 2 flyout, 3 control, 4 separator
        public int kToolType;
        public int kOrientation;
        public bool bToolbarOn;
        public int nXCoordinate;
        public int nYCoordinate;
        public int nRow;
        public string pSmlImage;
        public string pLgImage;
        public bool bToolbarOwnIcon;
        public string pToolAlias;
        public int kControlType;
        // image menus
        public string pSldname;
        public string pSldlib;
        // accelerators
        public string pAccelKeys;
        public string pKey;
        public bool bUseVirtual;
        public bool bUseTag;
    }

    public class Parser
    {
        // Token numbers (CustWrap.MenuSection casts nNewToken straight to its enum).
        private const int BUTTONS = 258, AUX = 259, POP = 260, IMAGE = 261, SCREEN = 262, TABLET = 263,
            MENUGROUP = 264, SUB_SECTION_LINE = 266, SUB_SECTION = 267, BLANK_LINE = 269,
            ACCELERATORS = 271, HELPSTRINGS = 272, TOOLBARS = 273, ITEM_STRING = 283;
        private const int NO_SECTION = 0, SKIPPED_SECTION = -1;

        /// <summary>Parsing stops once the error count reaches this number.</summary>
        public static int nMaxErrs = 10;
        private static int errorCount;

        private string fileName;
        private int section = NO_SECTION;
        private bool firstItemOfMenu;

        private static readonly Regex TagRx = new Regex(@"^([A-Za-z_][A-Za-z0-9_]*)\s*(?=\[)");
        private static readonly Regex NumberedRx = new Regex(@"^(BUTTONS|AUX|POP|TABLET)(\d+)$");
        private static readonly Regex ToolbarRx = new Regex(@"^_(\w+)\s*\((.*)\)$", RegexOptions.Singleline);
        private static readonly Regex SlideRx = new Regex(@"^([^(),]+)\(([^,)]*)(?:,(.*))?\)$", RegexOptions.Singleline);
        private static readonly string[] ControlNames = { "layer", "linetype", "optcolor", "lineweight",
            "refblkname", "viewportscale", "view", "plotstyle", "ucs", "dimstyle", "undoskinnybutton",
            "redoskinnybutton", "txtstyle", "tblstyle", "namedview", "workspaces", "mldstyle", "findtext",
            "contentsearch" }; // ControlType 1..19
        private static readonly Dictionary<string, int> ControlAliases = new Dictionary<string, int> {
            { "color", 3 }, { "undo", 11 }, { "redo", 12 }, { "textstyle", 13 }, { "tablestyle", 14 } };
        private static readonly HashSet<string> VirtualKeys = MakeVirtualKeys();

        public static int ErrorCount()
        {
            return errorCount;
        }

        /// <summary>
        /// Parses the file, calling the registered callback. Returns false when the file cannot be
        /// read; access-denied errors propagate so the caller can say so.
        /// </summary>
        public bool OnOpenMenuSource(string path)
        {
            errorCount = 0;
            section = NO_SECTION;
            firstItemOfMenu = false;
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            fileName = Path.GetFileName(path);
            string[] lines;
            try
            {
                lines = File.ReadAllLines(path, Encoding.Default);
            }
            catch (IOException)
            {
                return false;
            }
            for (int i = 0; i < lines.Length; i++)
            {
                if (nMaxErrs > 0 && errorCount >= nMaxErrs)
                {
                    Console.Error.WriteLine("{0}({1}): {2} errors, parsing stopped", fileName, i + 1, errorCount);
                    break;
                }
                ParseLine(lines[i], i + 1);
            }
            return true;
        }

        private void ParseLine(string line, int lineNo)
        {
            string text = line.Trim();
            if (text.StartsWith("***"))
            {
                SectionHeader(text.Substring(3).Trim(), lineNo);
                return;
            }
            if (section == SKIPPED_SECTION || text.StartsWith("//"))
            {
                return;
            }
            if (text.Length == 0)
            {
                Emit(NewData(BLANK_LINE, lineNo));
                return;
            }
            if (text.StartsWith("**"))
            {
                string[] words = text.Substring(2).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                int start = 0;
                bool hasStart = words.Length > 1 && int.TryParse(words[1], NumberStyles.None, CultureInfo.InvariantCulture, out start);
                ManItemData header = NewData(hasStart ? SUB_SECTION_LINE : SUB_SECTION, lineNo);
                header.pLabel_string = words.Length > 0 ? words[0] : "";
                header.nStartLine = start;
                firstItemOfMenu = true;
                Emit(header);
                return;
            }
            Item(line, lineNo);
        }

        private void SectionHeader(string body, int lineNo)
        {
            if (body.StartsWith("MENUGROUP", StringComparison.OrdinalIgnoreCase))
            {
                string rest = body.Substring(9).Trim();
                if (!rest.StartsWith("="))
                {
                    Error(lineNo, "expected ***MENUGROUP=name");
                    return;
                }
                ManItemData group = NewData(MENUGROUP, lineNo);
                group.pLabel_string = rest.Substring(1).Trim();
                if (group.pLabel_string.Length == 0)
                {
                    Error(lineNo, "menu group has no name");
                }
                Emit(group);
                return;
            }
            string[] words = body.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            string name = words.Length > 0 ? words[0].ToUpperInvariant() : "";
            Match numbered = NumberedRx.Match(name);
            int token;
            if (numbered.Success)
            {
                switch (numbered.Groups[1].Value)
                {
                    case "BUTTONS": token = BUTTONS; break;
                    case "AUX": token = AUX; break;
                    case "POP": token = POP; break;
                    default: token = TABLET; break;
                }
            }
            else if (name == "IMAGE") token = IMAGE;
            else if (name == "SCREEN") token = SCREEN;
            else if (name == "TOOLBARS") token = TOOLBARS;
            else if (name == "HELPSTRINGS") token = HELPSTRINGS;
            else if (name == "ACCELERATORS") token = ACCELERATORS;
            else
            {
                Error(lineNo, "unknown section ***" + name + "; its lines are skipped");
                section = SKIPPED_SECTION;
                return;
            }
            section = token;
            firstItemOfMenu = true;
            ManItemData header = NewData(token, lineNo);
            header.pLabel_string = name;
            Emit(header);
        }

        private void Item(string line, int lineNo)
        {
            ManItemData item = NewData(ITEM_STRING, lineNo);
            string text = line.TrimStart();
            Match tag = TagRx.Match(text);
            if (tag.Success)
            {
                item.pTag_string = tag.Groups[1].Value;
                text = text.Substring(tag.Length);
            }
            string label = "";
            bool hasLabel = text.StartsWith("[");
            if (hasLabel)
            {
                int close = section == HELPSTRINGS ? text.LastIndexOf(']') : FindLabelEnd(text);
                if (close < 0)
                {
                    Error(lineNo, "label has no closing ]");
                    return;
                }
                label = text.Substring(1, close - 1);
                item.pExec_string = text.Substring(close + 1);
            }
            else
            {
                // A line without a label is all macro; spaces in a macro mean Enter, so it is kept as is.
                item.pExec_string = line;
            }
            item.pLabel_string = label;
            switch (section)
            {
                case POP:
                    PopLabel(item, label);
                    break;
                case TOOLBARS:
                    if (!ToolbarLabel(item, label, lineNo))
                    {
                        return;
                    }
                    break;
                case IMAGE:
                    if (!firstItemOfMenu)
                    {
                        SlideLabel(item, label);
                    }
                    break;
                case ACCELERATORS:
                    AcceleratorLabel(item, label);
                    item.bUseTag = item.pTag_string.Length > 0 && item.pExec_string.Trim().Length == 0;
                    break;
            }
            firstItemOfMenu = false;
            Emit(item);
        }

        /// <summary>Index of the "]" that closes the label: the first one outside double quotes,
        /// or the first one at all when quotes do not pair up.</summary>
        private static int FindLabelEnd(string text)
        {
            bool quoted = false;
            for (int i = 1; i < text.Length; i++)
            {
                if (text[i] == '"') quoted = !quoted;
                else if (text[i] == ']' && !quoted) return i;
            }
            return text.IndexOf(']', 1);
        }

        /// <summary>Pull-down label: leading "->", "<-" (each counted), "~", "!." and "--", then "&x".</summary>
        private static void PopLabel(ManItemData item, string label)
        {
            string s = label.Trim();
            while (true)
            {
                if (s.StartsWith("->")) { item.bPopup = true; s = s.Substring(2); }
                else if (s.StartsWith("<-")) { item.nEnd_count++; s = s.Substring(2); }
                else if (s.StartsWith("~")) { item.bGrayed = true; s = s.Substring(1); }
                else if (s.StartsWith("!.")) { item.bChecked = true; s = s.Substring(2); }
                else break;
            }
            item.bEndHeir = item.nEnd_count > 0;
            if (s.Trim() == "--")
            {
                item.bSeparator = true;
                s = "";
            }
            for (int i = 0; i < s.Length - 1; i++)
            {
                if (s[i] != '&') continue;
                if (s[i + 1] == '&') { i++; continue; }  // "&&" is a literal ampersand
                item.Mnemonic = s[i + 1];
                item.bMnemonic = true;
                s = s.Remove(i, 1);
                break;
            }
            item.pLabel_string = s;
        }

        /// <summary>Toolbar line: "--", _Toolbar, _Button, _Flyout or _Control with arguments.</summary>
        private bool ToolbarLabel(ManItemData item, string label, int lineNo)
        {
            string s = label.Trim();
            if (s == "--")
            {
                item.kToolType = 4;
                item.pLabel_string = "";
                return true;
            }
            Match m = ToolbarRx.Match(s);
            if (!m.Success)
            {
                Error(lineNo, "a toolbar line must be [--], [_Toolbar(...)], [_Button(...)], [_Flyout(...)] or [_Control(...)]");
                return false;
            }
            List<string> args = SplitOutsideQuotes(m.Groups[2].Value, ',');
            for (int i = 0; i < args.Count; i++)
            {
                args[i] = Unquote(args[i]);
            }
            string kind = m.Groups[1].Value.ToLowerInvariant();
            item.pLabel_string = Arg(args, 0) ?? "";
            switch (kind)
            {
                case "toolbar":
                    item.kToolType = 0;
                    item.kOrientation = Array.IndexOf(new[] { "floating", "top", "bottom", "left", "right" }, Keyword(Arg(args, 1) ?? "_Floating")) + 1;
                    string shown = Keyword(Arg(args, 2) ?? "_Hide");
                    item.bToolbarOn = shown == "show";
                    if (item.kOrientation == 0 || (shown != "show" && shown != "hide")
                        || !ToInt(Arg(args, 3) ?? "0", out item.nXCoordinate)
                        || !ToInt(Arg(args, 4) ?? "0", out item.nYCoordinate)
                        || !ToInt(Arg(args, 5) ?? "1", out item.nRow))
                    {
                        Error(lineNo, "_Toolbar(\"name\", _Floating|_Top|_Bottom|_Left|_Right, _Show|_Hide, x, y, rows) expected");
                        return false;
                    }
                    return true;
                case "button":
                    item.kToolType = 1;
                    item.pSmlImage = Arg(args, 1);
                    item.pLgImage = Arg(args, 2);
                    return true;
                case "flyout":
                    item.kToolType = 2;
                    item.pSmlImage = Arg(args, 1);
                    item.pLgImage = Arg(args, 2);
                    string icon = Keyword(Arg(args, 3) ?? "_OtherIcon");
                    item.bToolbarOwnIcon = icon == "ownicon";
                    item.pToolAlias = Arg(args, 4);
                    if ((icon != "ownicon" && icon != "othericon") || item.pToolAlias == null)
                    {
                        Error(lineNo, "_Flyout(\"name\", small, large, _OwnIcon|_OtherIcon, group.toolbar) expected");
                        return false;
                    }
                    return true;
                case "control":
                    item.kToolType = 3;
                    item.pLabel_string = "";
                    item.kControlType = ControlTypeOf(Arg(args, 0));
                    if (item.kControlType == 0)
                    {
                        Error(lineNo, "unknown toolbar control " + Arg(args, 0));
                        return false;
                    }
                    return true;
                default:
                    Error(lineNo, "unknown toolbar item _" + m.Groups[1].Value);
                    return false;
            }
        }

        private static int ControlTypeOf(string name)
        {
            if (name == null) return 0;
            int number;
            if (ToInt(name, out number)) return number > 0 ? number : 0;
            string key = Keyword(name);
            if (key.EndsWith("control") && key.Length > 7) key = key.Substring(0, key.Length - 7);
            int index = Array.IndexOf(ControlNames, key);
            if (index >= 0) return index + 1;
            int alias;
            return ControlAliases.TryGetValue(key, out alias) ? alias : 0;
        }

        /// <summary>Image item: "lib(slide,label)", "lib(slide)", "slide,label" or "slide";
        /// a leading space means a text label without a slide.</summary>
        private static void SlideLabel(ManItemData item, string label)
        {
            if (label.StartsWith(" ") || label.Trim().Length == 0)
            {
                item.pLabel_string = label.Trim();
                return;
            }
            string slide = label.Trim();
            Match lib = SlideRx.Match(slide);
            if (lib.Success)
            {
                item.pSldlib = lib.Groups[1].Value.Trim();
                slide = lib.Groups[2].Value + (lib.Groups[3].Success ? "," + lib.Groups[3].Value : "");
            }
            int comma = slide.IndexOf(',');
            item.pSldname = (comma < 0 ? slide : slide.Substring(0, comma)).Trim();
            item.pLabel_string = comma < 0 ? "" : slide.Substring(comma + 1).Trim();
        }

        /// <summary>Shortcut: modifiers CONTROL/CTRL, SHIFT, ALT and one quoted key joined by "+".
        /// pAccelKeys lists the modifiers as "SHIFT+CTRL+ALT" (in that order); pKey is a single
        /// character or a virtual key name (bUseVirtual). pKey stays null when the key is unreadable.</summary>
        private static void AcceleratorLabel(ManItemData item, string label)
        {
            bool shift = false, ctrl = false, alt = false;
            string key = null;
            foreach (string part in SplitOutsideQuotes(label, '+'))
            {
                string p = part.Trim();
                if (p.Length >= 2 && p[0] == '"' && p[p.Length - 1] == '"')
                {
                    if (key != null) return;
                    key = p.Substring(1, p.Length - 2).ToUpperInvariant();
                    continue;
                }
                switch (p.ToUpperInvariant())
                {
                    case "CONTROL": case "CTRL": ctrl = true; break;
                    case "SHIFT": shift = true; break;
                    case "ALT": alt = true; break;
                    default: return;
                }
            }
            var mods = new List<string>();
            if (shift) mods.Add("SHIFT");
            if (ctrl) mods.Add("CTRL");
            if (alt) mods.Add("ALT");
            item.pAccelKeys = string.Join("+", mods.ToArray());
            if (key == null || (key.Length != 1 && !VirtualKeys.Contains(key)))
            {
                return;
            }
            item.pKey = key;
            item.bUseVirtual = key.Length > 1;
        }

        private static HashSet<string> MakeVirtualKeys()
        {
            var keys = new HashSet<string> { "INSERT", "DELETE", "HOME", "END", "PAGEUP", "PAGEDOWN",
                "UP", "DOWN", "LEFT", "RIGHT", "ESCAPE" };
            for (int i = 1; i <= 12; i++) keys.Add("F" + i);
            for (int i = 0; i <= 9; i++) keys.Add("NUMPAD" + i);
            return keys;
        }

        private static List<string> SplitOutsideQuotes(string text, char separator)
        {
            var parts = new List<string>();
            var current = new StringBuilder();
            bool quoted = false;
            foreach (char c in text)
            {
                if (c == '"') quoted = !quoted;
                if (c == separator && !quoted)
                {
                    parts.Add(current.ToString());
                    current.Length = 0;
                }
                else
                {
                    current.Append(c);
                }
            }
            parts.Add(current.ToString());
            return parts;
        }

        private static string Unquote(string text)
        {
            string s = text.Trim();
            if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
            {
                s = s.Substring(1, s.Length - 2);
            }
            return s;
        }

        /// <summary>The argument at index, or null when it is missing or empty.</summary>
        private static string Arg(List<string> args, int index)
        {
            return index < args.Count && args[index].Length > 0 ? args[index] : null;
        }

        private static string Keyword(string word)
        {
            return word.Trim().TrimStart('_').ToLowerInvariant();
        }

        private static bool ToInt(string text, out int value)
        {
            return int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        private static ManItemData NewData(int token, int lineNo)
        {
            var data = new ManItemData();
            data.nNewToken = token;
            data.nFileLine = lineNo;
            return data;
        }

        /// <summary>Hands a line to the callback; the errors it returns add to the count.</summary>
        private static void Emit(ManItemData data)
        {
            MenuCallback callback = MenuBuilder.Callback;
            if (callback != null)
            {
                int errors = callback(data);
                if (errors > 0)
                {
                    errorCount += errors;
                }
            }
        }

        private void Error(int lineNo, string message)
        {
            errorCount++;
            Console.Error.WriteLine("{0}({1}): {2}", fileName, lineNo, message);
        }
    }
}
