/*
 * Segments text by backward maximum matching. RoughSegment consumes the text from its end, taking
 * the longest dictionary word that ends at the current boundary, or a single character, and
 * reverses the collected pieces into reading order. segment applies the same merging as
 * FMMCNSegment: it types each piece with Utility.GetWordType and glues runs of digits, letters and
 * spaces, numbers followed by 年/月/日, thousands groups and dotted numbers onto the previous token.
 * RoughSegment is private here, so a subclass cannot swap the cutting.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CLAS
{
    public class RMMCNSegment : AbsCNSegment
    {
        /// <summary>
        /// 将字符串根据字典划分成一个个被认为是词的片段。
        /// 被认为是词的片段可能不在字典中。
        /// </summary>
        /// <param name="strSentence"></param>
        /// <returns></returns>
        private List<string> RoughSegment(string strSentence)
        {
            if (null == strSentence || strSentence == "")
            {
                return null;
            }

            List<string> wordList = new List<string>();
            int wordMaxLength = CNDictionary.Instance.GetWordMaxLength();
            int startLength = wordMaxLength;
            // sentenceLength counts the characters not yet consumed; they always form a prefix,
            // because pieces are taken from the end.
            int sentenceLength = strSentence.Length;
            int currentLength = sentenceLength;
            // The window is the last startLength characters of that prefix; a negative start means
            // the window is longer than what is left, and the check below clamps it to 0.
            int startIdx = sentenceLength - startLength;
            while (sentenceLength > 0)
            {
                // Limits the window to what remains when the prefix is shorter than the longest
                // word.
                if (currentLength < startLength)
                {
                    startLength = currentLength;
                }

                if (startIdx < 0)
                {
                    startIdx = 0;
                }

                string strWord = strSentence.Substring(startIdx, startLength);
                // With 中华 and 华人 in the dictionary and a longest word of 2, "中华人" gives 华人 first
                // and then 中, whereas forward matching gives 中华 and 人.
                if (CNDictionary.Instance.Contain(strWord) || startLength == 1)
                {
                    wordList.Add(strWord);

                    sentenceLength -= startLength;
                    currentLength = sentenceLength;
                    startLength = wordMaxLength;
                    // After a hit, the boundary moves left by the piece's length and the full
                    // window is tried again.
                    startIdx = sentenceLength - startLength;
                }
                else
                {
                    startLength--;
                    // After a miss, the window shrinks by one and its start moves right by one, so
                    // it still ends at the boundary; a one-character window always hits, so the
                    // loop ends.
                    startIdx = sentenceLength - startLength;
                    // Keeps the clamp above from growing the window back on the next pass.
                    currentLength = startLength;
                }
            }

            // Pieces were collected end first; reversing restores reading order.
            wordList.Reverse();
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

            // -1 means no token yet; otherwise this is the slot that merges extend.
            int currentIndex = -1;

            // 对所有被认为是词的片段进一步分词，得出最后的分词结果
            for (int idx = 0; idx < roughSegResults.Count; idx++)
            {
                // 片段是否为中文词
                switch (Utility.GetWordType(roughSegResults[idx]))
                {
                    // 年, 月 or 日 after a plain integer token joins it, so "5" then "日" gives "5日";
                    // a token holding '.' or ',' is left alone.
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
                            // When the token before that one is a date, the two are joined and the
                            // later slot is dropped, so "12年" then "3月" become "12年3月".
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
                    // A run of letter pieces becomes one token, so "A","B" become "AB".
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
                    case WordType.Digital:
                        // Digit pieces extend a number token, so "4","2" become "42"; because
                        // "10,000" and "3.5" also type as Digital, a following digit piece is
                        // appended to them too.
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
                        // Only '.', ',' and the full-width '，' may sit inside numbers; other
                        // punctuation becomes its own token.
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
                                    // Takes the separator and the next three pieces, e.g. "10" +
                                    // "," + "0","0","0" becomes "10,000", then skips those pieces.
                                    // Only after a number at currentIndex.
                                    segmentResults[currentIndex] += roughSegResults[idx] + roughSegResults[idx + 1] + roughSegResults[idx + 2] + roughSegResults[idx + 3];
                                    // The for loop adds one more, so the next piece read is the
                                    // one after the third digit piece; "1,000" still types as
                                    // Digital, so a further ",000" joins as well.
                                    idx += 3;
                                }
                                // 对于IP地址的处理
                                else if (idx < (roughSegResults.Count - 1) && currentIndex >= 0 && roughSegResults[idx] == "." && Utility.GetWordType(roughSegResults[idx + 1]) == WordType.Digital)
                                {
                                    // The last token's type is not checked: a dot followed by
                                    // digits always joins it and takes all the consecutive digit
                                    // pieces, so "3",".","1","4" gives "3.14", and each later dot
                                    // repeats this.
                                    segmentResults[currentIndex] += ".";
                                    // Appends the digit pieces after the dot, up to the last
                                    // piece.
                                    while (idx < (roughSegResults.Count - 1) && Utility.GetWordType(roughSegResults[idx + 1]) == WordType.Digital)
                                    {
                                        segmentResults[currentIndex] += roughSegResults[idx + 1];
                                        idx++;
                                    }
                                }
                                else
                                {
                                    // A comma before digits that is not a three-digit group, as in
                                    // "1,23", stays its own token.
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
                        // Adjacent whitespace pieces form one token; each added piece contributes
                        // one ASCII space, which keeps the length equal to the text covered.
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
                        // Pieces of no known type, such as '+', stay single tokens.
                        segmentResults.Add(roughSegResults[idx]);
                        currentIndex++;
                        break;
                }
            }

            return segmentResults;
        }
    }
}
