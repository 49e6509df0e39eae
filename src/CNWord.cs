namespace CLAS
{
    /// <summary>
    /// 词 - 词性 - 词频 对象
    /// </summary>
    public class CNWord
    {
        // 词
        private string cnWord;

        // 词性
        private string  cnWordPOS;

        // 词频
        private int cnWordFreq;


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strWord">词</param>
        /// <param name="strPOS">词性</param>
        /// <param name="intFreq">词频</param>
        public CNWord(string strWord, string strPOS, int intFreq)
        {
            cnWord = strWord;
            cnWordPOS = strPOS;
            cnWordFreq = intFreq;
        }

        // 获取或设置 词
        public string CnWord
        {
            get { return cnWord; }
            set { cnWord = value; }
        }

        // 获取或设置词性
        public string CnWordPOS
        {
            get { return cnWordPOS; }
            set { cnWordPOS = value; }
        }

        // 获取或设置词频
        public int CnWordFreq
        {
            get { return cnWordFreq; }
            set { cnWordFreq = value; }
        }

        /// <summary>
        /// 将该对象足以标识自己的信息转化为字符串返回
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return cnWord;
        }
    }
}
