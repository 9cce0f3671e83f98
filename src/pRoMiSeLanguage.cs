namespace pRoMiSeLanguage {
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    public class Language_Data {
        public string Lang { get; set; }
    }

    public class pRoMiSeLanguage {
        // The texts of a form in a language, in file order; -1 for sectionId or textId means any.
        public static List<Language_Data> ListLangInfo(int formId, int sectionId, int textId, int langId, string filePath) {
            return XDocument.Load(filePath).Root.Elements("Text")
                .Where(e => (int)e.Attribute("Form") == formId && (int)e.Attribute("Lang") == langId
                    && (sectionId == -1 || (int)e.Attribute("Section") == sectionId)
                    && (textId == -1 || (int)e.Attribute("Id") == textId))
                .Select(e => new Language_Data { Lang = e.Value }).ToList();
        }
    }
}
