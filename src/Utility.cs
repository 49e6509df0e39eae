/*
 * Shared helpers. GetPath gives the directory of the running assembly, which CNDictionary uses to
 * locate its file. GetWordType sorts a piece into a WordType by testing regular expressions in a
 * fixed order. The segmenters call GetWordType on raw pieces and on merged tokens to decide what
 * may join what.
 */
namespace CLAS
{
    /// <summary>
    /// 词的类别
    /// </summary>
    public enum WordType
    {
        Digital = 5,
        Punctuation = 10,
        CnWord = 15,
        EnLetter = 20,
        Space = 25,
        Date = 30,
        Other = 50
    };

    /// <summary>
    /// 公共工具类
    /// </summary>
    public class Utility
    {
        // 匹配中文词
        private const string cnWordPtn = @"^[\u4e00-\u9fa5]+$";

        // 匹配字母
        private const string enLetterPtn = @"^[a-zA-Zａ-ｚＡ-Ｚ]+$";

        // 匹配数字
        private const string digitalPtn = @"(^[0-9０-９]+$)|(^[0-9０-９]+\.[0-9０-９]+$)|(^[0-9０-９]{1,3}([,|，][0-9０-９]{3})+$)";

        // 匹配标点符号
        private const string punctuationPtn = @"^[.|,|，|。|【|】]$";

        // 匹配空格
        private const string spacePtn = @"^\s+$";

        // 匹配日期
        private const string datePtn = @"^(^(\d{4}|\d{2})(\-|\/|\.)\d{1,2}\3\d{1,2}$)|^(\d{4}|\d{2})年\d{1,2}月\d{1,2}日$|^(\d{4}|\d{2})年\d{1,2}月$|^(\d{4}|\d{2})年$|^\d{1,2}月\d{1,2}日$|^\d{1,2}月$|^[〇|一|二|三|四|五|六|七|八|九|十]{2,4}年$|^[〇|一|二|三|四|五|六|七|八|九|十]{1,2}月$|^[〇|一|二|三|四|五|六|七|八|九|十]{1,3}日$";

        /// <summary>
        /// 获取当前路径
        /// </summary>
        /// <returns></returns>
        public static string GetPath()
        {
            // The absolute directory of this library's own assembly, on any platform.
            return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// 判断某个词是什么类型，如数字，字母，中文词，还是标点符号
        /// </summary>
        /// <param name="strWord"></param>
        /// <returns></returns>
        public static WordType GetWordType(string strWord)
        {
            // Order settles overlaps: date is tested first, so "一月", which also fits the
            // Chinese-word pattern, is typed Date, and "5日" is Date rather than Other.
            if ((new System.Text.RegularExpressions.Regex(datePtn)).IsMatch(strWord))
            {
                return WordType.Date;
            }
            else if ((new System.Text.RegularExpressions.Regex(digitalPtn)).IsMatch(strWord))
            {
                // Plain integers, decimals such as "3.14", and groups with an ASCII or full-width
                // comma such as "1,000" count as Digital, with half-width or full-width digits;
                // "1,00" does not count.
                return WordType.Digital;
            }
            else if ((new System.Text.RegularExpressions.Regex(enLetterPtn)).IsMatch(strWord))
            {
                return WordType.EnLetter;
            }
            else if ((new System.Text.RegularExpressions.Regex(punctuationPtn)).IsMatch(strWord))
            {
                return WordType.Punctuation;
            }
            else if ((new System.Text.RegularExpressions.Regex(spacePtn)).IsMatch(strWord))
            {
                return WordType.Space;
            }
            else if ((new System.Text.RegularExpressions.Regex(cnWordPtn)).IsMatch(strWord))
            {
                // Only pieces made wholly of ideographs in U+4E00–U+9FA5 reach CnWord; mixed
                // pieces such as "中a" fall through to Other.
                return WordType.CnWord;
            }
            else
            {
                return WordType.Other;
            }
        }
    }
}
