/*
 * Segments text by forward maximum matching against the CNDictionary singleton, then merges the
 * raw pieces into tokens. RoughSegment walks left to right, taking at each position the longest
 * dictionary word that fits, or a single character. segment then types each piece with
 * Utility.GetWordType and either appends it as a new token or glues it onto the last one. Runs of
 * digits, letters and spaces, numbers followed by 年/月/日, thousands groups and dotted numbers
 * therefore come out whole. RoughSegment is virtual, so a subclass can replace the cutting and
 * keep the merging.
 */
using System;
using System.Collections.Generic;

namespace CLAS
{
    public class FMMCNSegment : AbsCNSegment
    {
        /// <summary>
        /// 将字符串根据字典划分成一个个被认为是词的片段。
        /// 被认为是词的片段可能不在字典中。
        /// </summary>
        /// <param name="strSentence"></param>
        /// <returns></returns>
        protected virtual List<string> RoughSegment(string strSentence)
        {
            if (null == strSentence || strSentence == "")
            {
                return null;
            }

            List<string> wordList = new List<string>();
            // The window starts at the length of the dictionary's longest word, so no longer
            // dictionary word can be missed.
            int wordMaxLength = CNDictionary.Instance.GetWordMaxLength();
            int startLength = wordMaxLength;
            int startIdx = 0;
            int sentenceLength = strSentence.Length;
            while (sentenceLength > 0)
            {
                // Near the end the window shrinks to what is left, which keeps Substring in range.
                if (sentenceLength < startLength)
                {
                    startLength = sentenceLength;
                }

                string strWord = strSentence.Substring(startIdx, startLength);
                // A one-character window always succeeds, so every step consumes text and the loop
                // ends; with 中华 and 华人 in the dictionary and a longest word of 2, "中华人" gives 中华
                // then 人.
                if (CNDictionary.Instance.Contain(strWord) || startLength == 1)
                {
                    wordList.Add(strWord);

                    startIdx += startLength;
                    sentenceLength -= startLength;
                    startLength = wordMaxLength;
                }
                else
                {
                    // On a miss, try one character shorter from the same start.
                    startLength--;
                }
            }

            return wordList;
        }

        public override List<string> segment(string strSentence)
        {
            if (null == strSentence || strSentence == "")
            {
                return null;
            }

            List<string> segmentResults = new List<string>();
            List<string> roughSegResults = RoughSegment(strSentence);

            // Index of the last token in segmentResults, or -1 before the first; every merge
            // writes to this slot.
            int currentIndex = -1;

            // 对所有被认为是词的片段进一步分词，得出最后的分词结果
            for (int idx = 0; idx < roughSegResults.Count; idx++)
            {
                // 片段是否为中文词
                switch (Utility.GetWordType(roughSegResults[idx]))
                {
                    // Digits before 年, 月 or 日 join them, so "3" then "月" gives "3月"; a number
                    // holding '.' or ',' is not joined.
                    case WordType.CnWord:
                        // 处理数字后跟‘年月日’单词的情况（合并数字和后续的单词)
                        // 如果数字后面跟的单词是"月"、"日"、"年"，那么合并成如 “1994年”、“1月”、“1日”这样的单词
                        // 而不是分成“1994”、“年”，或“1”、“月”
                        if ((roughSegResults[idx] == "年" || roughSegResults[idx] == "月" || roughSegResults[idx] == "日")
                            && currentIndex >= 0
                            && Utility.GetWordType(segmentResults[currentIndex]) == WordType.Digital
                            && (segmentResults[currentIndex].IndexOf(".") < 0 && segmentResults[currentIndex].IndexOf(",") < 0)
                            )
                        {
                            segmentResults[currentIndex] += roughSegResults[idx];
                            // If the token before is already a date, the new part joins it and its
                            // own slot is removed, so "12年" followed by "3月" ends as the single
                            // token "12年3月".
                            if (currentIndex > 0 && Utility.GetWordType(segmentResults[currentIndex - 1]) == WordType.Date)
                            {
                                segmentResults[currentIndex - 1] += segmentResults[currentIndex];
                                segmentResults.RemoveAt(currentIndex);
                                currentIndex--;
                            }
                        }
                        else
                        {
                            segmentResults.Add(roughSegResults[idx]);
                            currentIndex++;
                        }
                        break;
                    // Letter pieces extend the last token only while that token is letters only,
                    // so "a","b","c" become "abc".
                    case WordType.EnLetter:
                        if (currentIndex == -1 || Utility.GetWordType(segmentResults[currentIndex]) != WordType.EnLetter)
                        {
                            segmentResults.Add(roughSegResults[idx]);
                            currentIndex++;
                        }
                        else if (Utility.GetWordType(segmentResults[currentIndex]) == WordType.EnLetter)
                        {
                            // 必须是连续的英文单词才合并为一个英文单词，否则分开为单独的词
                            // 如：请演算3X+1和8Y中的X和Y，这里的XY应该分成两个单词，不能合并为一个
                            segmentResults[currentIndex] += roughSegResults[idx];
                        }
                        break;
                    // Digit pieces join a last token that types as a number, including one that
                    // already holds a thousands group or a decimal part, so "1","2" become "12".
                    case WordType.Digital:
                        if (currentIndex == -1 || Utility.GetWordType(segmentResults[currentIndex]) != WordType.Digital)
                        {
                            segmentResults.Add(roughSegResults[idx]);
                            currentIndex++;
                        }
                        else if (Utility.GetWordType(segmentResults[currentIndex]) == WordType.Digital)
                        {
                            segmentResults[currentIndex] += roughSegResults[idx];
                        }
                        else
                        {
                            segmentResults.Add(roughSegResults[idx]);
                            currentIndex++;
                        }
                        break;
                    case WordType.Punctuation:
                        // Only '.', ',' and '，' can join numbers; any other punctuation piece
                        // becomes its own token.
                        if (roughSegResults[idx] == "." || roughSegResults[idx] == "," || roughSegResults[idx] == "，")
                        {
                            // 如果是数字中间的，加入到数字中，作为千分位，或小数点
                            if (idx != roughSegResults.Count - 1 && Utility.GetWordType(roughSegResults[idx + 1]) == WordType.Digital)
                            {
                                // 形如： 10， 000，其中， 为千分位符，应该和左右的数字合并为一项
                                if (idx < (roughSegResults.Count - 3)
                                    && (roughSegResults[idx] == "," || roughSegResults[idx] == "，")
                                    && currentIndex >= 0 && Utility.GetWordType(segmentResults[currentIndex]) == WordType.Digital
                                    && Utility.GetWordType(roughSegResults[idx + 1] + roughSegResults[idx + 2] + roughSegResults[idx + 3]) == WordType.Digital)
                                {
                                    // Joins thousand-separated groups, e.g. "10" "," "0" "0" "0"
                                    // gives "10,000"; only after a number at currentIndex.
                                    segmentResults[currentIndex] += roughSegResults[idx] + roughSegResults[idx + 1] + roughSegResults[idx + 2] + roughSegResults[idx + 3];
                                    // The for loop's idx++ then moves past the three consumed
                                    // pieces; the result still types as Digital, so "1,000"
                                    // followed by ",000" grows to "1,000,000".
                                    idx += 3;
                                }
                                // 对于IP地址的处理
                                else if (idx < (roughSegResults.Count - 1) && currentIndex >= 0 && roughSegResults[idx] == "." && Utility.GetWordType(roughSegResults[idx + 1]) == WordType.Digital)
                                {
                                    // A '.' followed by digits joins the last token whatever its
                                    // type, together with every following digit piece, so
                                    // "3",".","1","4" gives "3.14", and "1",".","2",".","3" gives
                                    // "1.2.3" as each later dot repeats this.
                                    segmentResults[currentIndex] += ".";
                                    // Appends the digit pieces after the dot, up to the last
                                    // piece.
                                    while (idx < (roughSegResults.Count - 1) && Utility.GetWordType(roughSegResults[idx + 1]) == WordType.Digital)
                                    {
                                        segmentResults[currentIndex] += roughSegResults[idx + 1];
                                        // idx stops on the last consumed piece, so the loop's
                                        // increment lands on the next unread one.
                                        idx++;
                                    }
                                }
                                else
                                {
                                    // A comma before digits that fails the thousands test, as in
                                    // "1,23", stays a separate token.
                                    segmentResults.Add(roughSegResults[idx]);
                                    currentIndex++;
                                }
                            }
                            else
                            {
                                segmentResults.Add(roughSegResults[idx]);
                                currentIndex++;
                            }
                        }
                        else
                        {
                            segmentResults.Add(roughSegResults[idx]);
                            currentIndex++;
                        }
                        break;
                    case WordType.Space:
                        // Consecutive whitespace pieces collapse into one token, each extra piece
                        // adding one ASCII space, so the token's length still equals the
                        // characters it covers.
                        if (currentIndex != -1 && Utility.GetWordType(segmentResults[currentIndex]) == WordType.Space)
                        {
                            segmentResults[currentIndex] += " ";
                        }
                        else
                        {
                            segmentResults.Add(roughSegResults[idx]);
                            currentIndex++;
                        }
                        break;
                    case WordType.Other:
                        segmentResults.Add(roughSegResults[idx]);
                        currentIndex++;
                        break;
                }
            }

            return segmentResults;
        }
    }
}
