using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Lucene.Net.Analysis;

namespace CLAS
{
    public class ChineseTokenizer : Tokenizer
    {
        private string segmentText = "";
        private List<string> segmentResults = new List<string>();
        private int offSet = 0;
        private int currentPosition = -1;
        private int length = 0;
        private int start = 0;

        public ChineseTokenizer(TextReader textReader)
            : base(textReader)
        {
            input = textReader;

            // The whole input is read and segmented up front; tokens are then served from the
            // list.
            segmentText = textReader.ReadToEnd();

            CNSegment segmentor = new CNSegment();
            segmentResults = segmentor.Segment(segmentText);
        }

        /// <summary>
        /// 获取分词结果中下一个词，这是必需的方法接口
        /// </summary>
        /// <returns></returns>
        public override global::Lucene.Net.Analysis.Token Next()
        {
            try
            {
                // Offsets assume tokens are contiguous: each start is the previous end, so text is
                // never skipped.
                currentPosition++;
                if (currentPosition < segmentResults.Count)
                {
                    length = segmentResults[currentPosition].Length;
                    start = offSet;
                    offSet += length;

                    return new Token(segmentResults[currentPosition], start, start + length);
                }
                // Null tells Lucene the stream is exhausted, including when segmentation returned
                // null.
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
