/*
 * A combo box that lists source-to-HTML conversions and hands out the chosen interpreter. The
 * constructor fills three maps that share the display label as key: state factory, interpreter
 * name and file extensions. InitializeComponent calls GetItems, which creates one
 * StringOutTextInterpreter per label and wraps it in an item. GetItems also fills
 * ExtInterpreterMap from each extension to that interpreter. Lookups by extension only work after
 * GetItems has run, since the map is empty until then.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using Com.Zensalix.SourceConverter.App.Conf;
using Com.Zensalix.SourceConverter.Core.Processor;
using Com.Zensalix.SourceConverter.Core.State;
using Com.Zensalix.SourceConverter.Core.Token;
using Com.Zensalix.SourceConverter.Core.Interpreter;
using Com.Zensalix.SourceConverter.Core.State.Text;
using Com.Zensalix.SourceConverter.Core.Interpreter.Plain;
using Com.Zensalix.SourceConverter.Core.Interpreter.CSharp;
using Com.Zensalix.SourceConverter.Core.Interpreter.CPP;
using Com.Zensalix.SourceConverter.Core.Interpreter.Java;
using Com.Zensalix.SourceConverter.Core.Interpreter.JavaScript;
using Com.Zensalix.SourceConverter.Core.Interpreter.VB;
using Com.Zensalix.SourceConverter.Core.Interpreter.Sql;
using Com.Zensalix.SourceConverter.Core.Interpreter.Xml;
using Com.Zensalix.SourceConverter.Core.Interpreter.Jsp;
using System.IO;

namespace Com.Zensalix.SourceConverter.App.Controls
{
    /// <summary>
    /// 解釈器を選択します。
    /// </summary>
    public class InterpreterSelector : ComboBox, IInterpreterProvider
    {
        /// <summary>
        /// 各解釈器のマッピングを取得、設定します。
        /// </summary>
        public IDictionary FactoryMap
        {
            get { return m_factoryMap; }
            set { m_factoryMap = value; }
        }
        /// <summary>
        /// A Hashtable's key enumeration does not follow insertion order, so the item order in the
        /// combo box is not the order of the Add calls in the constructor.
        /// </summary>
        private IDictionary m_factoryMap = new Hashtable();

        /// <summary>
        /// 各解釈器の表示名を取得、設定します。
        /// </summary>
        public IDictionary DisplayNameMap
        {
            // Holds the name passed to each interpreter, which is also the key of its special
            // configuration.
            get { return m_displayNameMap; }
            set { m_displayNameMap = value; }
        }
        private IDictionary m_displayNameMap = new Hashtable();

        /// <summary>
        /// 解釈器ごとの変換対象の拡張子マッピングを取得、設定します。
        /// </summary>
        public IDictionary ExtMap
        {
            get { return m_extMap; }
            set { m_extMap = value; }
        }
        /// <summary>
        /// Each value must be a string[] of lowercase extensions with a leading dot. GetItems casts
        /// it to that type, and the lookup lowercases the file extension before matching.
        /// </summary>
        private IDictionary m_extMap = new Hashtable();

        /// <summary>
        /// 解釈器と拡張子のマッピングを取得、設定します。
        /// </summary>
        protected IDictionary ExtInterpreterMap
        {
            get { return m_extInterpreterMap; }
            set { m_extInterpreterMap = value; }
        }
        /// <summary>
        /// Filled only in GetItems; if two labels list the same extension, the label enumerated
        /// later replaces the earlier mapping.
        /// </summary>
        private IDictionary m_extInterpreterMap = new Hashtable();

        /// <summary>
        /// <see cref="ComboBox"/>のインスタンスを初期化します。
        /// </summary>
        public InterpreterSelector()
        {
            // Each label needs entries in all three maps because GetItems reads all three for
            // every FactoryMap key. FactoryMap.Add and DisplayNameMap.Add throw on a repeated
            // label, while ExtMap uses the indexer.
            FactoryMap.Add("プレーンテキスト → HTML", new PlainStateFactory());
            DisplayNameMap.Add("プレーンテキスト → HTML", "Plain");
            ExtMap["プレーンテキスト → HTML"] = new string[] { ".txt", ".bat", ".log" };

            FactoryMap.Add("C# → HTML", new CSharpStateFactory());
            DisplayNameMap.Add("C# → HTML", "CSharpToHtml");
            ExtMap["C# → HTML"] = new string[] { ".cs" };

            FactoryMap.Add("C/C++ → HTML", new CPPStateFactory());
            DisplayNameMap.Add("C/C++ → HTML", "CPPToHtml");
            ExtMap["C/C++ → HTML"] = new string[] { ".c", ".cpp", ".cxx", ".h", ".cc" };

            FactoryMap.Add("Java → HTML", new JavaStateFactory());
            DisplayNameMap.Add("Java → HTML", "JavaToHtml");
            ExtMap["Java → HTML"] = new string[] { ".java" };

            FactoryMap.Add("JavaScript → HTML", new JavaScriptStateFactory());
            DisplayNameMap.Add("JavaScript → HTML", "JavaScriptToHtml");
            ExtMap["JavaScript → HTML"] = new string[] { ".js" };

            FactoryMap.Add("VisualBasic → HTML", new VBStateFactory());
            DisplayNameMap.Add("VisualBasic → HTML", "VisualBasicToHtml");
            ExtMap["VisualBasic → HTML"] = new string[] { ".vb", ".cls", ".bas", ".frm" };


            FactoryMap.Add("SQL → HTML", new SqlStateFactory());
            DisplayNameMap.Add("SQL → HTML", "SqlToHtml");
            ExtMap["SQL → HTML"] = new string[] { ".sql" };

            FactoryMap.Add("XML/HTML → HTML", new XmlStateFactory());
            DisplayNameMap.Add("XML/HTML → HTML", "XmlToHtml");
            ExtMap["XML/HTML → HTML"] = new string[] { ".xml", ".html", ".htm", ".dicon", ".config" };

            FactoryMap.Add("JSP/ASP/PHP → HTML", new JspStateFactory());
            DisplayNameMap.Add("JSP/ASP/PHP → HTML", "JspToHtml");
            ExtMap["JSP/ASP/PHP → HTML"] = new string[] { ".jsp", ".phtml", ".php", ".aspx" };

            // Twenty covers every entry added above without a scroll bar in the drop-down list.
            MaxDropDownItems = 20;
        }

        /// <summary>
        /// 選択されている解釈器を取得します。
        /// </summary>
        /// <typeparam name="T">出力される型</typeparam>
        /// <returns>選択されている解釈器</returns>
        public IInterpreter<T> GetSelectedInterpreter<T>()
        {
            // Items are created as InterpreterItem<string>, so calling this with any T other than
            // string throws InvalidCastException once an item is selected.
            InterpreterItem<T> item = (InterpreterItem<T>)SelectedItem;
            // SelectedItem is null when nothing is selected, for example before
            // InitializeComponent has added items.
            if(item != null)
                return item.Interpreter;
            return null;
        }


        /// <summary>
        /// 引数で指定された拡張子を変換できる解釈器を取得、設定します。
        /// </summary>
        /// <typeparam name="T">出力される型</typeparam>
        /// <param name="ext">拡張子</param>
        /// <returns>解釈器</returns>
        public IInterpreter<T> GetSelectedInterpreter<T>(string ext)
        {
            // FileInfo is used only to pull the extension from a path or file name. For example,
            // "C:\src\Main.CS" gives ".CS", lowered to ".cs", which finds the C# interpreter.
            FileInfo fi = new FileInfo(ext);
            // An unknown or missing extension gives null from the Hashtable; the null is returned
            // and no item matches it, so the current selection is unchanged.
            IInterpreter<T> interp = (IInterpreter<T>)ExtInterpreterMap[fi.Extension.ToLower()];
            // Selecting here keeps the combo box in step with the interpreter chosen from the
            // file, so later calls to the parameterless overload return the same one.
            this.SetSelectedInterpreter<T>(interp);
            return interp;
        }
        
        /// <summary>
        /// 引数で指定した解釈器を選択状態にします。
        /// </summary>
        /// <typeparam name="T">出力される型</typeparam>
        /// <param name="interpreter">解釈器</param>
        public void SetSelectedInterpreter<T>(IInterpreter<T> interpreter)
        {
            // Matching is by reference, so only interpreter instances created in GetItems can be
            // selected.
            foreach (InterpreterItem<T> item in Items)
            {
                if (item.Interpreter == interpreter)
                {
                    // Each interpreter belongs to one item, so the loop stops at the first match.
                    SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// <see cref="InterpreterSelector"/>のインスタンスを初期化します。
        /// </summary>
        [Obsolete("For DI")]
        public virtual void InitializeComponent()
        {
            Items.AddRange(GetItems());
            if(Items.Count > 0)
                SelectedIndex = 0;
        }

        /// <summary>
        /// 解釈器選択コンボボックスのアイテムを取得します。
        /// </summary>
        protected virtual object[] GetItems()
        {
            // Besides returning the items, this fills ExtInterpreterMap as a side effect.
            ArrayList items = new ArrayList();

            StringOutTextInterpreter interpreter;
            foreach (string key in FactoryMap.Keys)
            {
                // The name from DisplayNameMap is passed to the interpreter, and the factory from
                // FactoryMap must implement ITextStateFactory or the cast throws.
                interpreter = new StringOutTextInterpreter(DisplayNameMap[key].ToString());
                interpreter.StateFactory = (ITextStateFactory)FactoryMap[key];

                // The label is stored as DisplayName and shown through ToString, while the
                // interpreter is what callers get back.
                items.Add(new InterpreterItem<string>(key, interpreter));

                // An extension listed under several labels ends up mapped to whichever label is
                // processed last.
                foreach (string ext in (string[])ExtMap[key])
                    ExtInterpreterMap[ext] = interpreter;
            }

            return items.ToArray();
        }

        /// <summary>
        /// 解釈器選択コンボボックスのアイテムです。
        /// </summary>
        /// <typeparam name="T">出力型</typeparam>
        protected class InterpreterItem<T>
        {

            /// <summary>
            /// 解釈器を取得します。
            /// </summary>
            public readonly IInterpreter<T> Interpreter;

            /// <summary>
            /// 表示名を取得します。
            /// </summary>
            public readonly string DisplayName;

            /// <summary>
            /// コンストラクタです。
            /// </summary>
            /// <param name="dispName">表示名</param>
            /// <param name="interp">解釈器</param>
            public InterpreterItem(string dispName, IInterpreter<T> interp)
            {
                // Both fields are readonly, so an item keeps the same interpreter for its
                // lifetime, which the reference comparison in SetSelectedInterpreter relies on.
                Interpreter = interp;
                DisplayName = dispName;
            }

            /// <summary>
            /// このアイテムの文字列を取得します。
            /// </summary>
            /// <returns>表示名</returns>
            public override string ToString()
            {
                // The combo box shows each item's ToString when no DisplayMember is set, so the
                // label from the constructor maps is what users see.
                return DisplayName;
            }
        }
    }
}
