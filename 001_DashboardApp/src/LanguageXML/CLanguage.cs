using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

/// <summary>
/// 言語ファイル処理の結果コード
/// </summary>
public enum RESULT_CODES
{
    NO_ERROR,
    ERROR_FILE_NOT_FOUND,
    ERROR_FILE_READ
}

namespace LanguageXML
{
    /// <summary>
    /// 言語ファイル(XML)から表示文字列を取得するクラス。
    /// The file holds one &lt;Culture name="..."&gt; element per culture, each with
    /// &lt;Text key="..."&gt; elements.
    /// </summary>
    public class CLanguage
    {
        private const string DEFAULT_CULTURE = "en-US";

        private Dictionary<string, string> m_texts = new Dictionary<string, string>();
        private string m_strCulture = DEFAULT_CULTURE;

        /// <summary>
        /// Reads the texts of the current UI culture when the file has it, else those of en-US.
        /// </summary>
        public RESULT_CODES Open(string strPath)
        {
            if (!File.Exists(strPath))
            {
                return RESULT_CODES.ERROR_FILE_NOT_FOUND;
            }

            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(strPath);
                string strCulture = CultureInfo.CurrentUICulture.Name;
                XmlNode cultureNode = document.SelectSingleNode("/Language/Culture[@name='" + strCulture + "']");
                if (cultureNode == null)
                {
                    strCulture = DEFAULT_CULTURE;
                    cultureNode = document.SelectSingleNode("/Language/Culture[@name='" + strCulture + "']");
                }

                m_texts.Clear();
                m_strCulture = strCulture;
                if (cultureNode != null)
                {
                    foreach (XmlElement textNode in cultureNode.SelectNodes("Text"))
                    {
                        m_texts[textNode.GetAttribute("key")] = textNode.InnerText;
                    }
                }
            }
            catch (Exception)
            {
                return RESULT_CODES.ERROR_FILE_READ;
            }

            return RESULT_CODES.NO_ERROR;
        }

        /// <summary>
        /// A key that the file lacks, or any key before a successful Open, gives an empty string.
        /// </summary>
        public string GetLangText(string strKey)
        {
            string strText;
            return m_texts.TryGetValue(strKey, out strText) ? strText : "";
        }

        public string GetCultureText()
        {
            return m_strCulture;
        }

        public void Close()
        {
            m_texts.Clear();
        }
    }
}
