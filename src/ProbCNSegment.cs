using System.Collections.Generic;

namespace CLAS
{
    /// <summary>
    /// Placeholder strategy: always returns an empty list.
    /// </summary>
    public class ProbCNSegment : AbsCNSegment
    {
        public override List<string> segment(string strSentence)
        {
            List<string> results = new List<string>();

            return results;
        }
    }
}
