/*
 * Tests the shared CNDictionary singleton: lookups, adding entries as text lines or CNWord
 * objects, saving to and reloading from a file, and building a dictionary file from a tagged
 * corpus with CNDictionaryMgr. Each test that changes the singleton undoes the change in a finally
 * block, so later tests see the same data.
 */
using System.IO;
using CLAS;
using Xunit;

namespace CLAS.Tests
{
    public class DictionaryTests
    {
        [Fact]
        public void DictionaryLoadsFromBesideTheLibraryAndTakesNewWords()
        {
            CNDictionary dictionary = CNDictionary.Instance;
            Assert.True(dictionary.Contain("北京大学"));
            Assert.Equal(7, dictionary.GetWordMaxLength());

            try
            {
                dictionary.Add("数据挖掘 n 3");
                Assert.Equal("n", dictionary.dict["数据挖掘"].CnWordPOS);
                // A line with no frequency, for a word already present, leaves the stored
                // frequency of 3 in place.
                dictionary.Add("数据挖掘 n");
                Assert.Equal(3, dictionary.dict["数据挖掘"].CnWordFreq);

                // A word longer than all others, added as a CNWord, is matched by both segmenters.
                dictionary.Add(new CNWord("中华人民共和国国务院", "nt", 10));
                // The new word has 10 characters against the earlier maximum of 7, so for both
                // segmenters to find it whole, Add must raise the maximum match length.
                Assert.Equal(new[] { "中华人民共和国国务院" }, new CNSegment().Segment("中华人民共和国国务院"));
                Assert.Equal(new[] { "中华人民共和国国务院" }, new CNSegment(new RMMCNSegment()).Segment("中华人民共和国国务院"));
            }
            finally
            {
                dictionary.dict.Remove("数据挖掘");
                dictionary.dict.Remove("中华人民共和国国务院");
            }
        }

        [Fact]
        public void DictionarySavesAndLoadsBack()
        {
            CNDictionary dictionary = CNDictionary.Instance;
            string savedPath = dictionary.StrPath;
            string folder = Directory.CreateTempSubdirectory().FullName;
            try
            {
                dictionary.StrPath = Path.Combine(folder, "dictionary.txt");
                // The temporary folder is empty, so loading from the new path returns false, and
                // the entries already in memory remain for SaveDict to write out.
                Assert.False(dictionary.LoadDict());
                Assert.True(dictionary.SaveDict());
                Assert.Contains("研究生 n 50", File.ReadAllLines(dictionary.StrPath));

                dictionary.dict.Remove("研究生");
                Assert.True(dictionary.LoadDict());
                Assert.Equal(50, dictionary.dict["研究生"].CnWordFreq);
            }
            finally
            {
                dictionary.StrPath = savedPath;
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void GenerateDictCountsWordsOfATaggedCorpus()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            try
            {
                string corpus = Path.Combine(folder, "corpus.txt");
                string dict = Path.Combine(folder, "dict.txt");
                File.WriteAllLines(corpus, new[] {
                    "19980101-01-001-001/m  [中国/ns  人民/n  银行/n]nt  发展/vn  经济/n",
                    "19980101-01-001-002/m  发展/v  农业/n  。/w" });

                Assert.True(new CNDictionaryMgr().GenerateDict(corpus, dict));
                string[] lines = File.ReadAllLines(dict);
                Assert.Contains("中国 ns 1", lines);
                Assert.Contains("银行 n 1", lines);
                Assert.Contains("发展 v 2", lines);
                Assert.Contains("。 w 1", lines);
                // The nine lines are the seven distinct words plus the two leading number tokens.
                // 发展, tagged vn once and v once, is counted once as 发展 v 2, and the brackets
                // around the compound are stripped.
                Assert.Equal(9, lines.Length);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
