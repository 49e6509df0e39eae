/*
 * Holds the word list the segmenters look words up in: one shared instance, created on first use
 * of Instance, reads a text file of "word POS freq" lines from the Dictionary folder beside the
 * running assembly. Each word loaded or added can raise wordMaxLength, which sets the longest
 * window the matching segmenters try. SaveDict writes the entries back in the same space-separated
 * format, so a saved file loads again through Add(string).
 */
using System;
using System.Collections.Generic;

using System.IO;

namespace CLAS
{
    /// <summary>
    /// 汉语词典
    /// </summary>
    [Serializable]
    public class CNDictionary
    {
        // 存储词典文件的路径（字符文本）
        private string strPath;

        // 词典，存储词典内所有词的信息
        public SortedDictionary<string, CNWord> dict = new SortedDictionary<string, CNWord>();

        // 词典内最大词的长度（用于分词算法）
        private int wordMaxLength = 0;

        /// <summary>
        /// Relative to the assembly directory; the constructor joins it into strPath once, and
        /// LoadDict and SaveDict use only strPath.
        /// </summary>
        private string strDictFile = Path.Combine("Dictionary", "dictionary.txt");

        public string StrPath
        {
            get { return strPath; }
            set { strPath = value; }
        }

        public string StrDictFile
        {
            get { return strDictFile; }
            set { strDictFile = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CNDictionary()
        {
            strPath = Path.Combine(Utility.GetPath(), strDictFile);
            // Loading happens during construction, so the first Instance access reads the file; a
            // missing file leaves an empty dict with wordMaxLength 0 and raises no error.
            LoadDict();
        }

        /// <summary>
        /// 载入词典
        /// </summary>
        /// <returns></returns>
        public bool LoadDict()
        {
            // Any exception, such as a frequency that is not an integer, returns false, and the
            // lines read before it stay in dict.
            try
            {
                if (File.Exists(strPath))
                {
                    using StreamReader sr = new StreamReader(strPath);
                    string line = sr.ReadLine();

                    // Reading over a filled dict replaces entries for words seen again and keeps
                    // the rest, because Add(string) assigns by key.
                    while (line != null)
                    {
                        Add(line);
                        line = sr.ReadLine();
                    }
                }
                else
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 往词典中添加词
        /// </summary>
        /// <param name="strWordInfo">由词和词的特征组成的字符串，其中词和特征用空格分开</param>
        public void Add(string strWordInfo)
        {
            // Splits on single spaces, so "word n 12" gives three parts; lines with any other part
            // count, such as doubled spaces or a missing frequency, are skipped.
            string[] valuePair = strWordInfo.Split(' ');
            if (valuePair.Length == 3)
            {
                int intFreq = Convert.ToInt32(valuePair[2]);
                // Assignment replaces an existing entry, so a later line for the same word wins.
                dict[valuePair[0]] = new CNWord(valuePair[0], valuePair[1], intFreq);
                // 保留词典内最大词的长度（用于分词算法）
                if (valuePair[0].Length > wordMaxLength)
                {
                    wordMaxLength = valuePair[0].Length;
                }
            }
        }

        /// <summary>
        /// 往词典中添加词
        /// </summary>
        /// <param name="wordInfo">一个词，及其相关信息所组成的对象</param>
        public void Add(CNWord wordInfo)
        {
            // 如果还没有该词，则添加一个
            if (!dict.ContainsKey(wordInfo.ToString()))
            {
                // Unlike Add(string), an existing word is kept and the new object is ignored.
                dict[wordInfo.ToString()] = wordInfo;
                if (wordInfo.ToString().Length > wordMaxLength)
                {
                    wordMaxLength = wordInfo.ToString().Length;
                }
            }
        }

        /// <summary>
        /// 单件
        /// </summary>
        private static CNDictionary instance = null;
        /// <summary>
        /// Created lazily on first access and then shared by every segmenter, tokenizer and
        /// LoadDict call.
        /// </summary>
        public static CNDictionary Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CNDictionary();
                }

                return instance;
            }
        }

        /// <summary>
        /// 获取词典内最长词的长度（字符数）
        /// </summary>
        /// <returns></returns>
        public int GetWordMaxLength()
        {
            return wordMaxLength;
        }

        /// <summary>
        /// 词典中是否包含词strWord?
        /// </summary>
        /// <param name="strWord"></param>
        /// <returns></returns>
        public bool Contain(string strWord)
        {
            return dict.ContainsKey(strWord);
        }

        /// <summary>
        /// 将词典写入本地
        /// </summary>
        /// <returns></returns>
        public bool SaveDict()
        {
            try
            {
                using StreamWriter sw = new StreamWriter(strPath);

                // SortedDictionary enumerates in key order, so the file is written sorted by word.
                foreach (KeyValuePair<string, CNWord> kvp in dict)
                {
                    sw.WriteLine(kvp.Value.CnWord + " " + kvp.Value.CnWordPOS + " " + kvp.Value.CnWordFreq.ToString());
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
