/*
 * Base for segmenters: subclasses implement segment, and LoadDict reloads the shared CNDictionary
 * singleton's file.
 */
using System.Collections.Generic;

namespace CLAS
{
    public abstract class AbsCNSegment
    {
        public abstract List<string> segment(string strSentence);

        public AbsCNSegment()
        {

        }

        public bool LoadDict()
        {
            return CNDictionary.Instance.LoadDict();
        }
    }
}
