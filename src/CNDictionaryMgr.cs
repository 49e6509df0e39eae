/*
 * Builds a dictionary file from a word-tagged corpus. GenerateDict reads the corpus line by line,
 * ProcessLine pulls each word/POS token out of a line and counts it in a private map, and the map
 * is then written as "word POS freq" lines, the format CNDictionary.Add(string) reads. This map is
 * separate from the CNDictionary singleton, which sees the result only once its file is loaded
 * again.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;
using System.Text.RegularExpressions;

namespace CLAS
{
    // 词典管理类，主要用于生成和维护用于中文分词的词典，目前基于1998年的人民日报语料进行组织
    public class CNDictionaryMgr
    {
        // 词典，存储词典内所有词的信息
        private SortedDictionary<string, CNWord> dict = new SortedDictionary<string, CNWord>();

        /// <summary>
        /// 根据语料生成词典
        /// </summary>
        /// <param name="strCorpusFile"></param>
        /// <param name="strDictFile"></param>
        /// <returns></returns>
        public bool GenerateDict(string strCorpusFile, string strDictFile)
        {
            // The output file is opened before any line is read, so it is created or truncated
            // even if reading then fails.
            try
            {
                using StreamReader sr = new StreamReader(strCorpusFile, Encoding.Default);
                using StreamWriter sw = new StreamWriter(strDictFile);

                string line = sr.ReadLine();
                // Cleared on each call so counts from an earlier corpus do not carry over.
                dict.Clear();

                while (line != null)
                {
                    ProcessLine(line);

                    line = sr.ReadLine();
                }

                foreach(KeyValuePair<string, CNWord> kvp in dict)
                {
                    sw.WriteLine(kvp.Value.CnWord + " " + kvp.Value.CnWordPOS + " " + kvp.Value.CnWordFreq.ToString());
                }
            }
            catch (Exception)
            {
                throw;
            }

            // Failures surface as exceptions.
            return true;
        }


        /// <summary>
        /// 处理1998年人民日报语料中的每一行，将该行的词和词性加入词典
        /// </summary>
        /// <param name="strLine"></param>
        private void ProcessLine(string strLine)
        {
            // Matches non-space text, a slash and one to three letters; in "[中国/ns 政府/n]nt" this
            // yields "[中国/ns" and "政府/n", and the trailing "]nt" is not matched.
            string strPattern = @"\S+/[A-Za-z]{1,3}";

            Regex regex = new Regex(strPattern, RegexOptions.IgnoreCase);
            MatchCollection matchCol = regex.Matches(strLine);



            for (int i = 0; i < matchCol.Count; i++)
            {
                string str = matchCol[i].Value;
                str = Regex.Replace(str, @"^\[", "");   //去掉开头的'['

                // 得到词和它的词性
                string[] valuePair = str.Split('/');
                // 确保词和词性都得到了
                if (valuePair.Length == 2)
                {
                    // A first sighting counts 1, and each repeat adds 1 and takes the POS of the
                    // latest occurrence, so "人民/n" seen three times ends at frequency 3; a word
                    // that itself contains '/' splits into more than two parts and is skipped.
                    if (!dict.ContainsKey(valuePair[0]))
                    {
                        dict.Add(valuePair[0], new CNWord(valuePair[0], valuePair[1],1));
                    }
                    else
                    {
                        dict[valuePair[0]] = new CNWord(valuePair[0], valuePair[1], dict[valuePair[0]].CnWordFreq + 1);
                    }
                }
            }
        }
    }
}
