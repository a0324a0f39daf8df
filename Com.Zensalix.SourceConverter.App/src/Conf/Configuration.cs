/*
 * Reads conf.xml from the conf folder beside the entry assembly. From it, this builds the default
 * HTML token processor, the view settings and the option settings. If loading or any of those
 * constructors throws, the catch keeps whatever was already assigned and fills any missing view or
 * option settings with empty defaults. Each other *.xml file in the same folder then becomes a
 * named special token processor in SpecialProcessorMap, keyed by its root "name" attribute or else
 * its file name. The shared instance is taken from AppMain's DI container, not created directly by
 * callers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Com.Zensalix.Common.Util;
using Com.Zensalix.SourceConverter.App.Controls;
using Com.Zensalix.SourceConverter.Core.Processor;


namespace Com.Zensalix.SourceConverter.App.Conf
{
    public class Configuration
    {
        /// <summary>
        /// 環境ディレクトリパス
        /// </summary>
        public static readonly string ConfigDirectoryPath = string.Format("{0}conf", Path.DirectorySeparatorChar);

        /// <summary>
        /// 環境ファイルパス
        /// </summary>
        public static readonly string ConfigFilePath = string.Format("{0}{1}conf.xml", ConfigDirectoryPath, Path.DirectorySeparatorChar);

        /// <summary>
        /// 環境ファイル名
        /// </summary>
        protected const string ConfigFileName = "conf.xml";

        /// <summary>
        /// 戻りファイルのエンコード
        /// </summary>
        private Encoding m_fileEncoding = Encoding.Default;

        /// <summary>
        /// 戻りファイルのエンコード
        /// </summary>
        public Encoding FileEncoding
        {
            get { return m_fileEncoding; }
            set { m_fileEncoding = value; }
        }

        /// <summary>
        /// 現在の環境構成設定を取得します。
        /// </summary>
        public static Configuration CurrentConfiguration
        {
            // Resolves the instance registered in AppMain's container, so settings changed on it
            // are seen by every caller.
            get { return (Configuration)AppMain.Container.GetComponent(typeof(Configuration)); }
        }

        /// <summary>
        /// デフォルトのトークンプロセッサを取得、設定します。
        /// </summary>
        public TextTokenProcessor DefaultTokenProcessor
        {
            get { return m_defaultTokenProcessor; }
            set { m_defaultTokenProcessor = value; }
        }
        private TextTokenProcessor m_defaultTokenProcessor = null;

        /// <summary>
        /// 特殊なトークンプロセッサのマッピングを取得、設定します。
        /// </summary>
        public IDictionary<string, TextTokenProcessor> SpecialProcessorMap
        {
            get { return m_specialProcessorMap; }
            set { m_specialProcessorMap = value; }
        }
        private IDictionary<string, TextTokenProcessor> m_specialProcessorMap = new Dictionary<string, TextTokenProcessor>();

        /// <summary>
        /// 表示の構成設定を取得、設定します。
        /// </summary>
        public ViewConfiguration ViewConfiguration
        {
            get { return m_viewConfiguration; }
            set{ m_viewConfiguration = value;}
        }
        private ViewConfiguration m_viewConfiguration;

        /// <summary>
        /// オプションの構成設定を取得、設定します。
        /// </summary>
        public OptionConfiguration OptionConfiguration
        {
            get { return m_optionConfiguration; }
            set { m_optionConfiguration = value; }
        }
        private OptionConfiguration m_optionConfiguration;


        /// <summary>
        /// DIコンテナから生成可能なようにします。
        /// </summary>
        [Obsolete("For DI")]
        public Configuration()
            : this(Utils.EntryAssemblyDirectory + ConfigFilePath)
        {

        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        [Obsolete("For DI")]
        public Configuration(string confPath)
        {
            try
            {
                XmlDocument confDoc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched during Load.
                confDoc.XmlResolver = null;
                confDoc.Load(confPath);

                // The default processor is built from the whole document; if this throws,
                // DefaultTokenProcessor stays null and the view and option settings fall back to
                // defaults.
                DefaultTokenProcessor = new HtmlTextTokenProcessor(confDoc);

                // DocumentElement["view"] gives the first child element named view, or null, and a
                // null element leaves every view setting at its default.
                ViewConfiguration = new ViewConfiguration(confDoc.DocumentElement["view"]);
                OptionConfiguration = new OptionConfiguration(confDoc.DocumentElement["option"]);
            }
            catch
            {
                // A failure in the OptionConfiguration constructor, such as an unparsable boolean,
                // leaves the already loaded ViewConfiguration in place and replaces only the
                // options with defaults.
                if (ViewConfiguration == null)
                    ViewConfiguration = new ViewConfiguration();
                if (OptionConfiguration == null)
                    OptionConfiguration = new OptionConfiguration();
            }

            // Runs whether or not conf.xml loaded, so special processors are registered even when
            // the main file is missing.
            ReadSpecialConfig();
        }

        /// <summary>
        /// 特別な構成設定を読み込みます。
        /// </summary>
        protected void ReadSpecialConfig()
        {
            DirectoryInfo confDir = new DirectoryInfo(Utils.EntryAssemblyDirectory + ConfigDirectoryPath);

            // DirectoryInfo.GetFiles throws if the conf folder does not exist, and that exception
            // leaves the constructor uncaught.
            foreach (FileInfo xmlFile in confDir.GetFiles("*.xml"))
            {
                // The comparison is exact and case-sensitive, so "Conf.xml" would be read as a
                // special configuration.
                if (xmlFile.Name == ConfigFileName)
                    continue;

                XmlDocument confDoc = new XmlDocument();
                confDoc.XmlResolver = null;
                // Load sits outside the try, so a malformed special file throws out of the
                // constructor instead of being skipped.
                confDoc.Load(xmlFile.FullName);

                string name = GetSpecialConfigName(confDoc.DocumentElement);
                if (name == null)
                    name = xmlFile.Name;

                try
                {
                    // Dictionary.Add throws ArgumentException for a name already present; the
                    // message and name are written to the console and the first entry is kept.
                    SpecialProcessorMap.Add(name, new HtmlTextTokenProcessor(confDoc));
                }
                catch (ArgumentException ex)
                {
                    //エラー時のメッセージ表示制御用
                    Console.WriteLine(ex.Message + " (" + name + ")");
                }
            }
        }

        /// <summary>
        /// 特別な構成設定の名前を取得します。
        /// </summary>
        /// <param name="elm">取得対象</param>
        /// <returns>特別な構成設定の名前</returns>
        protected string GetSpecialConfigName(XmlElement elm)
        {
            // Returns the attribute value as written, so an empty name attribute yields an empty
            // key rather than falling back to the file name.
            XmlAttribute nameAttr = elm.Attributes["name"];
            if (nameAttr != null)
                return nameAttr.Value;

            return null;
        }
    }

}
