/*
 * Tests the three segmenters through CNSegment on overlapping words and on mixed text of digits,
 * letters, spaces and punctuation. It also tests the word classes that Utility.GetWordType
 * assigns.
 */
using System.Collections.Generic;
using CLAS;
using Xunit;

// The dictionary is one shared singleton, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CLAS.Tests
{
    public class SegmentTests
    {
        private static AbsCNSegment Segmenter(string name)
        {
            // Any name other than forward or reverse selects the probability segmenter.
            return name == "forward" ? new FMMCNSegment() : name == "reverse" ? new RMMCNSegment() : new ProbCNSegment();
        }

        [Fact]
        public void ForwardAndReverseMatchingCutOverlappingWordsDifferently()
        {
            // Forward matching takes the longest dictionary word from the left, 研究生, which leaves
            // 命 alone. Reverse matching works from the right: 起源, then 生命, then 研究.
            Assert.Equal(new[] { "研究生", "命", "起源" }, new CNSegment().Segment("研究生命起源"));
            Assert.Equal(new[] { "研究", "生命", "起源" }, new CNSegment(new RMMCNSegment()).Segment("研究生命起源"));
        }

        [Fact]
        public void ProbabilitySegmentationTakesTheMostProbableCut()
        {
            Assert.Equal(new[] { "研究", "生命", "起源" }, new CNSegment(new ProbCNSegment()).Segment("研究生命起源"));
            // An empty input yields null rather than an empty array.
            Assert.Null(new CNSegment(new ProbCNSegment()).Segment(""));
        }

        [Theory]
        [InlineData("forward")]
        [InlineData("reverse")]
        [InlineData("prob")]
        public void PiecesAreMergedAndNoneIsDropped(string name)
        {
            CNSegment segment = new CNSegment(Segmenter(name));
            Assert.Equal(new[] { "中国", "！", "3", "X", "+", "1", "，", "价格", "是", "3.5" }, segment.Segment("中国！3X+1，价格是3.5"));
            // Dotted and comma-grouped numbers stay whole, the two spaces form one piece, and
            // 1994年5月 is kept as a single piece.
            Assert.Equal(new[] { "版本", "1.2.3", "  ", "10,000", "元", "1994年5月" }, segment.Segment("版本1.2.3  10,000元1994年5月"));
            // A separator or point with no number before it stays a piece of its own.
            Assert.Equal(new[] { ".", "5", "中国", "，", "500", "人" }, segment.Segment(".5中国，500人"));
            Assert.Equal(new[] { "，", "000", "元" }, segment.Segment("，000元"));
        }

        [Fact]
        public void WordTypeFollowsTheOrderOfChecks()
        {
            Assert.Equal(WordType.Date, Utility.GetWordType("1994年"));
            Assert.Equal(WordType.Digital, Utility.GetWordType("10,000"));
            Assert.Equal(WordType.EnLetter, Utility.GetWordType("Lucene"));
            Assert.Equal(WordType.Punctuation, Utility.GetWordType("。"));
            Assert.Equal(WordType.Space, Utility.GetWordType(" "));
            Assert.Equal(WordType.CnWord, Utility.GetWordType("中国"));
            // A month word without digits is classed CnWord, and the full-width ！ falls to Other
            // while 。 is Punctuation.
            Assert.Equal(WordType.CnWord, Utility.GetWordType("五月份"));
            Assert.Equal(WordType.Other, Utility.GetWordType("！"));
        }
    }
}
