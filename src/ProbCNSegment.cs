using System;
using System.Collections.Generic;

namespace CLAS
{
    /// <summary>
    /// Maximum-probability segmentation: of all cuts of the text into dictionary words (a single
    /// character is always allowed, with frequency 1 when not in the dictionary), takes the one
    /// with the highest product of CnWordFreq / total frequency; numbers, dates, letters, spaces
    /// and other pieces are then merged as in FMMCNSegment.
    /// </summary>
    public class ProbCNSegment : FMMCNSegment
    {
        protected override List<string> RoughSegment(string strSentence)
        {
            if (null == strSentence || strSentence == "")
            {
                return null;
            }

            long totalFreq = 0;
            foreach (CNWord word in CNDictionary.Instance.dict.Values)
            {
                totalFreq += Math.Max(word.CnWordFreq, 1);
            }
            double logTotal = Math.Log(Math.Max(totalFreq, 1));

            // best[i]: the highest log probability of a cut of the first i characters; prev[i]:
            // where the last word of that cut starts.
            int wordMaxLength = Math.Max(CNDictionary.Instance.GetWordMaxLength(), 1);
            double[] best = new double[strSentence.Length + 1];
            int[] prev = new int[strSentence.Length + 1];
            for (int end = 1; end <= strSentence.Length; end++)
            {
                best[end] = double.NegativeInfinity;
                for (int length = 1; length <= Math.Min(wordMaxLength, end); length++)
                {
                    string strWord = strSentence.Substring(end - length, length);
                    CNWord word;
                    if (!CNDictionary.Instance.dict.TryGetValue(strWord, out word) && length > 1)
                    {
                        continue;
                    }

                    double prob = best[end - length] + Math.Log(word == null ? 1 : Math.Max(word.CnWordFreq, 1)) - logTotal;
                    if (prob > best[end])
                    {
                        best[end] = prob;
                        prev[end] = end - length;
                    }
                }
            }

            List<string> wordList = new List<string>();
            for (int end = strSentence.Length; end > 0; end = prev[end])
            {
                wordList.Add(strSentence.Substring(prev[end], end - prev[end]));
            }

            wordList.Reverse();
            return wordList;
        }
    }
}
